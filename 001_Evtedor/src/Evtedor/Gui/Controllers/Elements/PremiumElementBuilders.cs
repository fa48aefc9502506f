/*
 * Fills a market tile for the builders model. The title and description come from its def, the
 * price is the instant upgrade cost in real currency, and the picture is the market image. Clicks
 * hand the whole model to the callback supplied at construction.
 */
using System;
using UnityEngine.UI;
using Elravan.Locale;
using Elravan.Resources;
using Evtedor.Models;
using lanvetor;
using lanvetor.evtedor.defData;
using Evtedor.Gui.Data;

namespace Evtedor.Gui.Controllers.Elements
{
	public class PremiumElementBuilders : PremiumElementBase
	{
	    private readonly Action<BuildersBaseModel> _builderClicked;
	    
		public PremiumElementBuilders(MarketElementData data, ref Action<BuildersBaseModel> bulderClicked, int fontSize, Image itemIcon, Text bottomText, UnityEngine.Font bottomFont, int bottomFontSize, Text topText, PremiumItemPriceElement priceElement, Action updateStatusIcon) : base(itemIcon, bottomText, topText, priceElement, updateStatusIcon, fontSize, bottomFont, bottomFontSize, null)
	    {
	        PremiumElementData = data;
	        _builderClicked = bulderClicked;
	    }

	    public override void Init()
	    {
	        // The item icon is hidden before the type check, so data that is not
	        // MarketBuildersData still leaves it disabled.
	        _itemIcon.enabled = false;
            var data = PremiumElementData as MarketBuildersData;
	        if (data == null)
	        {
	            return;
	        }

	        // Top
	        SetTopText(Locale.TryGet(data.BuildersBaseModel.Def.marketTitle).ToUpper());

	        // desc
	        var bottom = Locale.TryGet(data.BuildersBaseModel.Def.marketDescription);
	        SetBottomText(bottom);

	        // price
	        _priceElement.InitCommon("Price", data.BuildersBaseModel.GetInstantUpgradeCost()["real"].ToString());

	        // image
	        OnIconLoaded(ResourceStorage.Instance.Get<UnityEngine.Sprite>(data.BuildersBaseModel.Def.marketImage).Asset);

	        UpdateStatusIcon();
	    }

	    public override void OnClick()
	    {
	        var data = PremiumElementData as MarketBuildersData;
	        // Returns without invoking the callback when the data is not builders data.
	        if (data == null)
	        {
	            return;
	        }

	        _builderClicked(data.BuildersBaseModel);
	    }

	}
}
