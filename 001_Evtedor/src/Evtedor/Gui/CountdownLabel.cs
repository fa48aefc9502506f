/*
 * Shows time remaining until an end time, refreshed every frame once a time provider is set and
 * the locale is ready. The remaining time is clamped at zero and passed through the serialized
 * format string.
 */
namespace Evtedor.Gui
{
    using Elravan.Common;
    using Elravan.Locale;
    using Evtedor.Utils;
    using UnityEngine;
    using UnityEngine.UI;

    class CountdownLabel : MonoBehaviour
    {
        [SerializeField]
        private Text _text;

        private TimeProvider _timeProvider;
        private long _endTime;

        [SerializeField]
        private string _format = "{0}";

        public void Init(TimeProvider timeProvider)
        {
            _timeProvider = timeProvider;
        }

        public void SetEndTime(long endTime)
        {
            _endTime = endTime;
            // Refreshes the text at once instead of waiting for the next frame.
            Update();
        }

        public void SetEndTime(double endTime)
        {
            // The cast drops any fractional part.
            SetEndTime((long)endTime);
        }

        /// <summary>
        /// Once the countdown is running, Update overwrites this text on the next frame.
        /// </summary>
        public void SetText(string text)
        {
            _text.text = text;
        }

        void Update()
        {
            if (_timeProvider == null || !Locale.IsInited) return;

            var time = _endTime - _timeProvider.GetTime();

            if (time < 0)
                time = 0;

            _text.text = string.Format(_format, Converter.MsToFormatedString(time, false, false, false));
        }
    }
}
