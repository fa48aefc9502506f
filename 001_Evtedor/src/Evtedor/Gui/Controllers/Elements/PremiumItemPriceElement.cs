/*
 * Lays out and fills a premium item's price tag. Each Init variant first applies a named Settings
 * entry, which styles the slot, text and icons. It then shows a plain price, a sale price with the
 * old price, or a countdown. The countdown is a chain of coroutines that rewrites the price text
 * every half second from the time stored in _syncTime. Every Init call resets that timer, so only
 * the latest mode stays active.
 */
using System.Collections;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class PremiumItemPriceElement : MonoBehaviour
    {
        [SerializeField]
        private RectTransform _textOffsetObj;

        [SerializeField]
        private HorizontalLayoutGroup _textHorLayoutObj;
        
        [SerializeField]
        private Image _slot;

        [SerializeField]
        private Text _oldText;

        [SerializeField]
        private Text _text;

		[SerializeField]
		private Text _bottomText;

        [SerializeField]
        private Settings[] _settings;

        /// <summary>
        /// Time.time at which the countdown started; null means no countdown is shown.
        /// </summary>
        private float? _syncTime;

        /// <summary>
        /// One visual style selected by its Id string, set up in the inspector.
        /// </summary>
        [System.Serializable]
        private class Settings
        {
            [SerializeField]
            private float _slotPaddingLeft;

            [SerializeField]
            private float _slotPaddingRight;

            [SerializeField]
            private float _textOffset;
        
            [SerializeField]
            private Sprite _slotSprite;

            [SerializeField]
            private Image _icon;

            [SerializeField]
            private string _id = string.Empty;

            [SerializeField]
            private Color _textColor = Color.white;

            [SerializeField]
            private int _textSize = 20;

            [SerializeField]
            private Font _font;

            /// <summary>
            /// Positive width or height values force an explicit text size; zero or less leaves
            /// sizing to the layout group.
            /// </summary>
            [SerializeField]
            private int _width;

            [SerializeField]
            private int _height;

            public string Id
            {
                get { return _id; }
            }

            public float SlotPaddingLeft
            {
                get { return _slotPaddingLeft; }
            }

            public float SlotPaddingRight
            {
                get { return _slotPaddingRight; }
            }

            public float TextOffset
            {
                get { return _textOffset; }
            }

            public Sprite SlotSprite
            {
                get { return _slotSprite; }
            }

            public Image Icon
            {
                get { return _icon; }
            }

            public Color TextColor
            {
                get { return _textColor; }
            }

            public int TextSize
            {
                get { return _textSize; }
            }

            public Font Font
            {
                get { return _font; }
            }

            public int Width
            {
                get { return _width; }
            }

            public int Height
            {
                get { return _height; }
            }
        }

        public void InitSale(string settingId, string text, string oldText, string bottomText = null)
        {
            InitCommon(settingId, text, bottomText);

            _oldText.gameObject.SetActive(true);
            _oldText.text = oldText;
        }

        public void InitCommon(string settingId, string text, string bottomText = null)
        {
            ApplySettings(settingId);

            _oldText.gameObject.SetActive(false);
            _text.text = text;
            // Passing null stops any countdown left over from an earlier InitTime.
            SetSyncTime(null, 0);
            SetBottomText(bottomText);
        }

		public void InitTime(string settingId, long durationMs, string bottomText = null)
		{
            ApplySettings(settingId);

			if (_oldText != null)
			{
				_oldText.gameObject.SetActive(false);
			}

            // The text is not written here; the first tick of the coroutine fills it.
            SetSyncTime(Time.time, durationMs);
            SetBottomText(bottomText);
        }

        /// <summary>
        /// StopAllCoroutines ends any previous tick chain before a new one starts, so two
        /// countdowns never write the same text.
        /// </summary>
        private void SetSyncTime(float? time, long duration)
        {
            _syncTime = time;
            StopAllCoroutines();
            if (_syncTime != null)
            {
                StartCoroutine(OnTimeUpdate(0, duration));
            }
        }

        private void SetBottomText(string bottomText)
        {
            if (_bottomText == null)
            {
                return;
            }
            _bottomText.gameObject.SetActive(!string.IsNullOrEmpty(bottomText));
            _bottomText.text = bottomText;
        }

        /// <summary>
        /// Walks all entries. Every entry whose Id matches is applied, so with duplicate Ids the
        /// last one wins. Every entry's icon is toggled, active only for the matching Id, so icons
        /// of other styles are hidden.
        /// </summary>
        private void ApplySettings(string settingId)
        {
            foreach (Settings setting in _settings)
            {
                if (setting.Id == settingId)
                {
                    RectTransform slotTransform = (RectTransform)_slot.transform;
                    slotTransform.offsetMin = new Vector2(setting.SlotPaddingLeft, slotTransform.offsetMin.y);
                    // offsetMax is measured from the top-right corner, so right padding is negated
                    // to move the edge inward.
                    slotTransform.offsetMax = new Vector2(-setting.SlotPaddingRight, slotTransform.offsetMax.y);
                    _slot.sprite = setting.SlotSprite;
                    if (setting.SlotSprite == null)
                    {
                        _slot.enabled = false;
                    }
                    else
                    {
                        _slot.enabled = true;
                    }

                    // Falls back to the text's own transform when no separate offset object is
                    // assigned.
                    RectTransform textTransform = _textOffsetObj == null ? (RectTransform)_text.transform : _textOffsetObj;
                    textTransform.offsetMin = new Vector2(setting.TextOffset, textTransform.offsetMin.y);
                    _text.color = setting.TextColor;
                    // Setting the best-fit maximum as well keeps auto-sizing from exceeding the
                    // chosen size.
                    _text.resizeTextMaxSize = _text.fontSize = setting.TextSize;
                    if (setting.Font != null)
                    {
                        _text.font = setting.Font;
                    }
                    if (setting.Width > 0)
                    {
                        // The layout group must stop controlling width, or it would override the
                        // explicit size set next.
                        _textHorLayoutObj.childControlWidth = false;
                        _text.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, setting.Width);
                    }
                    else
                    {
                        _textHorLayoutObj.childControlWidth = true;
                    }

                    if (setting.Height > 0)
                    {
                        _textHorLayoutObj.childControlHeight = false;
                        _text.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, setting.Height);
                    }
                    else
                    {
                        _textHorLayoutObj.childControlHeight = true;
                    }
                }

                if (setting.Icon != null)
                {
                    setting.Icon.gameObject.SetActive(setting.Id == settingId);
                }                
            }
        }

        /// <summary>
        /// Each tick computes the remaining milliseconds and schedules the next tick 0.5 seconds
        /// later. With a duration of 60000 ms, a tick 12.3 seconds after the start formats 60000 -
        /// 12300 = 47700. The chain stops when _syncTime is cleared or the coroutines are stopped.
        /// </summary>
        private IEnumerator OnTimeUpdate(float delay, long duration)
        {
            yield return new WaitForSeconds(delay);

            if (_syncTime.HasValue)
            {
                _text.text = (duration - (long)((Time.time - _syncTime.Value) * 1000)).MsToFormatedString();
                StartCoroutine(OnTimeUpdate(0.5f, duration));
            }
        }
    }
}
