/*
 * Fills a market tile for a buff and forwards clicks to the handler given at construction. Init
 * needs MarketBuffData that carries a Buff. It sets the upper-cased name, the description, the
 * real-currency price and the status icon. It requests the icon asynchronously, so OnIconLoaded
 * runs only once the sprite is ready.
 */
using System;
using UnityEngine.UI;
using Elravan.Locale;
using Elravan.Resources;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Evtedor.Gui.Data;

namespace Evtedor.Gui.Controllers.Elements
{
    public class PremiumElementBuff : PremiumElementBase
	{
	    private Action<string, BuffDef> _buffClicked;
	    
        public PremiumElementBuff(MarketElementData data, ref Action<string, BuffDef> buffClicked, int fontSize, Image itemIcon, Text bottomText, UnityEngine.Font bottomFont, int bottomFontSize, Text topText, PremiumItemPriceElement priceElement, Action updateStatusIcon) : base(itemIcon, bottomText, topText, priceElement, updateStatusIcon, fontSize, bottomFont, bottomFontSize, null)
	    {
	        PremiumElementData = data;
	        _buffClicked = buffClicked;
	    }

	    public override void Init()
	    {
            var data = PremiumElementData as MarketBuffData;
	        // Data of another type, or data with no buff, leaves the tile untouched, so no text,
	        // price or icon is set.
	        if (data == null || data.Buff == null)
	        {
	            return;
	        }

	        _itemIcon.enabled = false;

	        var buff = data.Buff;
	        // name
	        SetTopText(Locale.TryGet(buff.name).ToUpper());

	        // desc
	        var desc = Locale.TryGet(buff.desc);
	        SetBottomText(desc);

	        // price
	        _priceElement.InitCommon("Price", buff.buyCost["real"].ToString());

	        // icon
	        ResourceStorage.Instance.Get<UnityEngine.Sprite>(buff.icon).GetAsset(OnIconLoaded);

	        UpdateStatusIcon();
	    }

	    public override void OnClick()
	    {
	        var data = PremiumElementData as MarketBuffData;
	        if (data == null || data.Buff == null)
	        {
	            return;
	        }
	        // Passes the definition id together with the buff def to the stored callback.
	        _buffClicked(data.DefId, data.Buff);
	    }
	}
}
