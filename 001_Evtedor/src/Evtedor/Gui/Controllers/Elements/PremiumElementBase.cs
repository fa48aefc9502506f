/*
 * Base for premium market UI elements. Subclasses supply Init and OnClick, while this class keeps
 * the icon, the top, bottom and optional sale texts, the price element, and a status-icon callback
 * given by the owner. Shared helpers apply the configured font sizes before setting text and show
 * a sprite once it has loaded.
 */
using System;
using Evtedor.Gui.Data;
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public abstract class PremiumElementBase
    {
        protected Action UpdateStatusIcon;
        protected MarketElementData PremiumElementData;

        protected PremiumItemPriceElement _priceElement;
        private readonly int _fontSize;
        protected readonly Image _itemIcon;
        protected readonly Text _bottomText;
        protected readonly Text _topText;
        protected readonly Text _saleText;
        protected readonly Font _bottomFont;
        protected readonly int _bottomFontSize;

        public abstract void OnClick();
        public abstract void Init();

        public PremiumElementBase(Image itemIcon, Text bottomText, Text topText, PremiumItemPriceElement priceElement, Action updateStatusIcon, int normalFontSize, Font bottomFont, int bottomFontSize, Text saleText = null)
        {
            _fontSize = normalFontSize;
            _itemIcon = itemIcon;
            _bottomText = bottomText;
            _topText = topText;
            _priceElement = priceElement;
            UpdateStatusIcon = updateStatusIcon;
            _saleText = saleText;
            _bottomFont = bottomFont;
            _bottomFontSize = bottomFontSize;
        }

        /// <summary>
        /// Sets both fontSize and resizeTextMaxSize to the normal size before assigning text, so
        /// best-fit resizing can shrink the text but never grow it past that size.
        /// </summary>
        protected virtual void SetTopText(string text)
        {
            _topText.fontSize = _topText.resizeTextMaxSize = _fontSize;
            _topText.text = text;
        }

        protected virtual void SetBottomText(string text)
        {

            _bottomText.fontSize = _bottomText.resizeTextMaxSize = _bottomFontSize;
            _bottomText.font = _bottomFont;
            _bottomText.text = text;
        }

        /// <summary>
        /// Loader callback. It does nothing when no icon image was given. Otherwise it assigns the
        /// sprite before calling SetNativeSize, which sizes the image to the current sprite.
        /// </summary>
        protected void OnIconLoaded(Sprite sprite)
        {
            if (_itemIcon == null)
            {
                return;
            }

            _itemIcon.sprite = sprite;
            _itemIcon.enabled = true;
            _itemIcon.SetNativeSize();
        }

        public virtual void Dispose()
        {
        }
    }
}
