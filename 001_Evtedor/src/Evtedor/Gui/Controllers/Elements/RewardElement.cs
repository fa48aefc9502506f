/*
 * Shows one reward as an icon, an optional value with its own background, a tooltip and a header.
 * Several Init overloads take the icon either as a ready Sprite or as a resource id that
 * ResourceStorage loads. A loaded resource is kept so OnDestroy can dispose it. Value helpers hide
 * the value and its background when there is no value, and they format single numbers or ranges
 * with an optional prefix.
 */
using System;
using Elravan.Common.Resources;
using Elravan.Locale;
using Elravan.Resources;
using Evtedor.Locales;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class RewardElement : MonoBehaviour
    {
        [SerializeField] private Image _icon;
        [SerializeField] private Text _value;
        [SerializeField] private RectTransform _valueBackground;
        [SerializeField] private ButtonHelpTooltip _buttonHelpTooltip;
        [SerializeField] private RectTransform _headerContainer;
        [SerializeField] private RectTransform _iconBackground;
        [SerializeField] private Color _notAvailableColor;

        /// <summary>
        /// Set only by the overloads that take a sprite id. It is the resource that OnDestroy
        /// disposes.
        /// </summary>
        private IResource<Sprite> _localIconResource;

        public Image RewardIcon { get { return _icon; } }

        /// <summary>
        /// The formatter decides the value text. The native size is applied after the sprite is
        /// set, and the scale after that, so the scale multiplies the sprite's own size.
        /// </summary>
        public void Init(Sprite sprite, int value, float scale, Func<long, string> formatter,
            LocaleString? tooltipKey = null, bool showHeader = false)
        {
            UpdateIcon(sprite);
            _icon.SetNativeSize();
            SetScale(scale);

            if (_value != null)
            {
                _value.text = formatter(value);
            }

            TrySetTooltipKey(tooltipKey);

            if (_headerContainer != null)
            {
                _headerContainer.gameObject.SetActive(showHeader);
            }
        }

        public void SetAsNotAvailableReward()
        {
            // Assumes _value is assigned. Unlike the other value helpers, there is no null check
            // here.
            _value.color = _notAvailableColor;
        }

        public void ShowIconBackground(bool show)
        {
            if (_iconBackground != null)
            {
                _iconBackground.gameObject.SetActive(show);
            }
        }

        private void TrySetTooltipKey(LocaleString? tooltipKey)
        {
            if ((tooltipKey != null) && (_buttonHelpTooltip != null))
            {
                // The tooltip uses the locale string's form for the count 1, whatever the reward
                // amount is.
                _buttonHelpTooltip.Text = tooltipKey.Value.GetPluralForm(1);
            }
        }

        public void EnableTooltip(bool enabled)
        {
            if (_buttonHelpTooltip == null)
                return;
            _buttonHelpTooltip.enabled = enabled;
        }

        public void Init(Sprite sprite, int? value, LocaleString? tooltipKey = null)
        {
            UpdateIcon(sprite);
            TrySetValue(value);
            TrySetTooltipKey(tooltipKey);
        }

        public void Init(string sprite, int? value, LocaleString? tooltipKey = null)
        {
            _localIconResource = ResourceStorage.Instance.Get<Sprite>(sprite);
            // The icon is set through a callback from GetAsset rather than directly, so it appears
            // whenever the resource hands the sprite over.
            _localIconResource.GetAsset(UpdateIcon);
            TrySetValue(value);
            TrySetTooltipKey(tooltipKey);
        }

        public void InitWithRangeValue(string sprite, int? minValue, int? maxValue = null, string prefix = "", LocaleString? tooltipKey = null)
        {
            _localIconResource = ResourceStorage.Instance.Get<Sprite>(sprite);
            _localIconResource.GetAsset(UpdateIcon);

            // A missing maximum, or one equal to the minimum, shows a single value. For example,
            // min 3 with max 3 shows "3", not "3-3".
            if (maxValue == null || maxValue == minValue)
            {
                // The prefix here defaults to "" rather than null, so TrySetValue writes the raw
                // number without SplitNumber.
                TrySetValue(minValue, prefix);
            }
            else
            {
                TrySetRangeValue(minValue, maxValue, prefix);
            }

            TrySetTooltipKey(tooltipKey);
        }

        private void TrySetRangeValue(int? minValue, int? maxValue, string prefix = "")
        {
            if (_value == null)
                return;

            _value.gameObject.SetActive(minValue != null);
            if (_valueBackground != null)
            {
                _valueBackground.gameObject.SetActive(minValue != null);
            }

            // The prefix goes before both ends. For example, prefix "x" with 2 and 5 gives
            // "x2-x5", and a null end appears as an empty piece.
            _value.text = string.Format("{0}{1}-{2}{3}", prefix, minValue, prefix, maxValue);
        }

        private void TrySetValue(int? value, string prefix = null)
        {
            if (_value == null)
                return;

            // A null value hides both the text and its background, but the text is still written,
            // as the formatted 0 when no prefix is given.
            _value.gameObject.SetActive(value != null);
            if (_valueBackground != null)
            {
                _valueBackground.gameObject.SetActive(value != null);
            }

            // Only a null prefix uses SplitNumber, while any non-null prefix, even an empty one,
            // joins the raw number after the prefix.
            _value.text = prefix != null ? string.Format("{0}{1}", prefix, value.GetValueOrDefault()) : Formatter.SplitNumber(value != null ? value.Value : 0);
        }

        public void SetScale(float scale)
        {
            _icon.transform.localScale = Vector3.one * scale;
        }

        public void Init(int value)
        {
            _value.text = Formatter.SplitNumber(value);
        }

        private void UpdateIcon(Sprite sprite)
        {
            _icon.sprite = sprite;
            // preserveAspect keeps the sprite's proportions inside the image rect, for overloads
            // that do not call SetNativeSize.
            _icon.preserveAspect = true;
        }

        public void OnDestroy()
        {
            if (_localIconResource != null)
            {
                _localIconResource.Dispose();
            }
        }
    }
}
