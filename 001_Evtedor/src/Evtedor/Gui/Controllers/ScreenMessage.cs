using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The persistent layer of short texts over every screen: an alert, a warning or a message
    /// (each shown for a while), the connection indicator while the game waits for the server,
    /// and a pinned text refreshed every frame from its provider until hidden.
    /// </summary>
    [Resource("Gui/ScreenMessage")]
    public class ScreenMessage : GuiController
    {
        private const float ShowTime = 3f;

        [SerializeField]
        private Text _alert;
        [SerializeField]
        private Text _warning;
        [SerializeField]
        private Text _message;
        [SerializeField]
        private GameObject _connection;
        [SerializeField]
        private Text _pinnedText;

        private Func<string> _pinnedTextProvider;
        private float _alertHideTime;
        private float _warningHideTime;
        private float _messageHideTime;

        public void ShowAlert(string message)
        {
            _alertHideTime = Show(_alert, message, ShowTime);
        }

        /// <summary>
        /// A delay below zero shows the warning for the usual time.
        /// </summary>
        public void ShowWarning(string message, float delay = -1)
        {
            _warningHideTime = Show(_warning, message, delay < 0 ? ShowTime : delay);
        }

        public void ShowMessage(string message)
        {
            _messageHideTime = Show(_message, message, ShowTime);
        }

        public void ShowConnection(bool connecting)
        {
            _connection.SetActive(connecting);
        }

        public void ShowPinnedTextUpdated(Func<string> textProvider)
        {
            _pinnedTextProvider = textProvider;
            _pinnedText.gameObject.SetActive(true);
            UpdatePinnedText();
        }

        public void HidePinnedText()
        {
            _pinnedTextProvider = null;
            _pinnedText.gameObject.SetActive(false);
        }

        private float Show(Text text, string message, float time)
        {
            text.text = message;
            text.gameObject.SetActive(true);
            return Time.time + time;
        }

        private void UpdatePinnedText()
        {
            var provider = _pinnedTextProvider;
            if (provider == null)
                return;
            var text = provider();
            if (_pinnedTextProvider != null)
                _pinnedText.text = text;
        }

        private void Update()
        {
            Hide(_alert, _alertHideTime);
            Hide(_warning, _warningHideTime);
            Hide(_message, _messageHideTime);
            UpdatePinnedText();
        }

        private static void Hide(Text text, float hideTime)
        {
            if (text.gameObject.activeSelf && Time.time >= hideTime)
                text.gameObject.SetActive(false);
        }
    }
}
