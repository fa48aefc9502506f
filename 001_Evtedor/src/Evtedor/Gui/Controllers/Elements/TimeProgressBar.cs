/*
 * Shows a countdown on the ProgressBar base. StartTick records the total and the already elapsed
 * milliseconds together with the Time.time it started at. Every frame, and on enable, the elapsed
 * time is worked out from Time.time, clamped to [0, total] and set as the bar value. Recalculate
 * turns the remaining time, rounded up to whole seconds, into the label and sets the fill or
 * sliced width. When the application resumes from a pause, the system tick interval is added to
 * the elapsed base.
 */
using Elravan.Locale;
using Elravan.Resources;
using Evtedor.Utils;
using UnityEngine;
using Image = UnityEngine.UI.Image;

namespace Evtedor.Gui.Controllers.Elements
{
    public class TimeProgressBar : ProgressBar, ITimeProgressBar
    {
        [SerializeField] private CanvasGroup _canvasGroup;
        [SerializeField] private SpritesMap _spritesMap;
        [SerializeField] private Image _iconBackgroundSlot;

        private long _initialElapsedTime;
        private float _lastUpdateTime;
        private float _startSyncTime;
        private long _totalTime;
        private int _startPauseTick;

        public void StartTick(long totalTime, long elapsed = 0)
        {
            _totalTime = totalTime;
            _initialElapsedTime = elapsed;
            _startSyncTime = Time.time;
            // The capacity is the total, so the bar value is elapsed milliseconds.
            SetCapacity(totalTime);
            UpdateProgress();
        }

        /// <summary>
        /// The shared logic keeps times as doubles of whole milliseconds.
        /// </summary>
        public void StartTick(double totalTime, double elapsed = 0)
        {
            StartTick((long)totalTime, (long)elapsed);
        }

        private void UpdateProgress()
        {
            // For example, 2000 ms elapsed at start plus 1.5 s since sync gives 3500 ms.
            long totatlElapsed = _initialElapsedTime + (long) ((Time.time - _startSyncTime)*1000f);
            long value = (long) Mathf.Clamp(totatlElapsed, 0f, _totalTime);
            SetValue(value, false);
        }

        public void SetIcon(string iconKey)
        {
            if (_valueImage == null)
            {
                return;
            }

            Sprite imgSprite = _spritesMap.GetSprite(iconKey);
            if (imgSprite != null)
            {
                _valueImage.sprite = _spritesMap.GetSprite(iconKey);
                _valueImage.SetNativeSize();
            }   
            else
            {
                _valueImage.sprite = ResourceStorage.Instance.Get<Sprite>(iconKey).Asset;
            }
        }

        public void ShowBackgroundSlot(bool show)
        {
            _iconBackgroundSlot.enabled = show;
            if (!show)
            {
                _iconBackgroundSlot.transform.localPosition = new Vector2(_iconBackgroundSlot.transform.localPosition.x + _valueImage.gameObject.GetComponent<UnityEngine.UI.LayoutElement>().preferredWidth / 2, _iconBackgroundSlot.transform.localPosition.y);
            }
        }

        protected override void Recalculate(bool immediate)
        {
            // Remaining time is rounded up to whole seconds, so 4200 ms left shows as 5000 ms and
            // the label reaches zero only at the end.
            long time = (long) Mathf.CeilToInt((_capacity - _currentValue)/1000f)*1000;
            if (Locale.IsInited)
            {
                _valueText.text = string.Format(_format, Converter.MsToFormatedString(time));
            }

            // Zero capacity means empty progress, with no division by it.
            if (_capacity == 0)
            {
                _progress = 0;
            }
            else
            {
                _progress = Mathf.Clamp(0f, _currentValue/(float)_capacity, 1);
            }

            if (_progressBar != null)
            {
                if (_progressBar.type == Image.Type.Sliced)
                {
                    _progressBar.rectTransform.sizeDelta = new Vector2(_startRect.width*_progress, _startRect.height);
                }
                else
                {
                    _progressBar.fillAmount = _progress;
                }
            }
        }

        private void Update()
        {
            UpdateProgress();
        }

        private void OnEnable()
        {
            UpdateProgress();
        }

        private void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                // System tick count in milliseconds at the moment of pausing.
                _startPauseTick = System.Environment.TickCount;
            }
            else
            {
                // Pause length in milliseconds, scaled by timeScale, or zero if no pause was
                // recorded; a 3000 ms pause at timeScale 1 adds 3000.
                int timePaused = _startPauseTick == 0 ? 0 : (int)((System.Environment.TickCount - _startPauseTick) * Time.timeScale);
                // Adds the time since the last sync plus the pause to the elapsed base and
                // restarts the sync point, so UpdateProgress counts from now.
                _initialElapsedTime += ((long)((Time.time - _startSyncTime) * 1000f)) + timePaused;
                _startSyncTime = Time.time;
                _startPauseTick = 0;
            }
        }
    }
}
