/*
 * Shows a free offerwall tile with a fixed font size of 32, a fixed icon and a price label built
 * from the real currency name, and calls the supplied callback on click. Init saves the top text's
 * anchored position and then lifts it to y = 6; Dispose puts it back. Init therefore has to run
 * before Dispose, or the position is reset to (0, 0).
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Locale;
using Elravan.Resources;
using Evtedor.Gui.Data;

namespace Evtedor.Gui.Controllers.Elements
{
	public class PremiumElementOfferwall : PremiumElementBase
	{
	    private Action _offerwallClicked;
		private readonly Evtedor.Gui.Controllers.Elements.Market.PremiumElement _premiumElement;
	    private RectTransform _topRectTransform;
        Vector2 _oldTopRectPosition;
		
		internal PremiumElementOfferwall(Evtedor.Gui.Controllers.Elements.Market.PremiumElement premiumElement, ref Action offerwallClicked, Image itemIcon, Text bottomText, UnityEngine.Font bottomFont, int bottomFontSize, Text topText, RectTransform topRectTransform, PremiumItemPriceElement priceElement, Action updateStatusIcon, Text saleText) : base(itemIcon, bottomText, topText, priceElement, updateStatusIcon, 32, bottomFont, bottomFontSize, saleText)
		{
		    _offerwallClicked = offerwallClicked;
			_premiumElement = premiumElement;
			PremiumElementData = _premiumElement.Data;
			
			_topRectTransform = topRectTransform;
		}

		public override void Init()
		{
            _itemIcon.enabled = false;
			
		    SetTopText(Locale.TryGet("offerwall_click_to_get"));
		    // Saved before the move so Dispose can undo the shift.
		    _oldTopRectPosition = _topRectTransform.anchoredPosition;
		    _topRectTransform.anchoredPosition = new Vector2(_topRectTransform.anchoredPosition.x, 6);
            SetBottomText(Locale.TryGet("free").ToUpper());
			
            // icon
            OnIconLoaded(ResourceStorage.Instance.Get<Sprite>("offerwall_icon").Asset);

            UpdateStatusIcon();

            // price
            _priceElement.InitCommon("Offerwall", Locale.GetPluralForm("real", string.Empty, 1).ToUpper());
		}

		public override void OnClick()
		{
		    _offerwallClicked();
		}

	    public override void Dispose()
	    {
	        _topRectTransform.anchoredPosition = _oldTopRectPosition;
	    }
	}
}
