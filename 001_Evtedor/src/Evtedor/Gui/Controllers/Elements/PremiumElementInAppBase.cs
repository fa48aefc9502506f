/*
 * Shared base for real-money tiles: it resolves store prices from the payment manager and records
 * the product id used on click. InitPriceElement fills the price at once if store prices are
 * ready; otherwise it shows a wait state and subscribes to PricesInited. UpdatePriceElementValue
 * matches the element's DefId against the store items. When the discount table maps another store
 * product to this one, it shows both labels as a sale. OnClick does nothing until a matching store
 * item has set ProductId, and Dispose removes the price subscription and drops the discount table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using Elravan.Locale;
using Elravan.Payments;
using Elravan.Resources;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
    public abstract class PremiumElementInAppBase : PremiumElementBase
    {
        private readonly Action<string> _inAppClicked;
        /// <summary>
        /// Maps a sale store product id (key) to the regular product id (value) it discounts. It is
        /// set by the constructor or by a subclass before prices are filled.
        /// </summary>
        public Dictionary<string, string> DiscountSale = null;
        protected GameObject BonusObject;
        protected Text BonusText;
        protected GameObject SubscriptionTopTextObject;
        protected Text SubscriptionTopText;
        protected ISharedLogic Logic;

        protected PremiumElementInAppBase(MarketElementData data,
            ref Action<string> inAppClicked,
            int fontSize,
            Image itemIcon,
            Text bottomText,
            UnityEngine.Font bottomFont,
            int bottomFontSize,
            Text topText,
            Text subscriptionTopText,
            GameObject subscriptionTopTextObject,
            PremiumItemPriceElement priceElement,
            Action updateStatusIcon,
            ISharedLogic logic,
            Text saleText,
            Text bonusText,
            GameObject bonusObject,
            DispatchingDictionary<string, string, string> discountSale)
            : base(itemIcon, bottomText, topText, priceElement, updateStatusIcon, fontSize, bottomFont, bottomFontSize, saleText)
        {
            PremiumElementData = data;
            _inAppClicked = inAppClicked;
            DiscountSale = discountSale;
            BonusText = bonusText;
            BonusObject = bonusObject;
            SubscriptionTopTextObject = subscriptionTopTextObject;
            SubscriptionTopText = subscriptionTopText;
            Logic = logic;
        }

	    public void InitPriceElement()
        {
            var premiumElementData = PremiumElementData as MarketInAppData;
            if (premiumElementData == null || premiumElementData.PaymentManager == null)
            {
                return;
            }

            if (premiumElementData.PaymentManager.PricesInitialized)
            {
                UpdatePriceElementValue();
            }
            else
            {
                // Removing before adding keeps a single subscription even if InitPriceElement runs
                // several times before prices arrive.
                premiumElementData.PaymentManager.PricesInited -= UpdatePriceElementValue;
                premiumElementData.PaymentManager.PricesInited += UpdatePriceElementValue;
                _priceElement.InitCommon("Wait", string.Empty);
            }
        }

	    protected string ProductId { get; set; }
		
	    private void UpdatePriceElementValue()
        {
            var premiumElementData = PremiumElementData as MarketInAppData;

            var item = premiumElementData.PaymentManager.InAppItems.FirstOrDefault(
                inAppItem => inAppItem.ProductId == premiumElementData.DefId);
            // ProductId stays null when the store has no item for this DefId, and OnClick then
            // forwards nothing.
            ProductId = (item == null ? null : item.ProductId);
            if (item == null)
            {
                return;
            }
        
            InAppItem saleItem = null;
            
            // check profitable
		    if (DiscountSale != null)
		    {
		        // Searches by value, so it finds the sale product whose regular product is this
		        // one. With no match, FirstOrDefault returns a default pair whose Key is null.
		        var kvp = DiscountSale.FirstOrDefault(p => p.Value == premiumElementData.DefId);
                if (kvp.Key != null)
                {
                    saleItem = premiumElementData.PaymentManager.InAppItems.FirstOrDefault(
                        inAppItem => inAppItem.ProductId == kvp.Key);
                }
		    }

            // If the sale product id is not among the store items, the plain price is shown.
            if (saleItem != null)
            {
		        _priceElement.InitSale("Real", item.PriceLabel, saleItem.PriceLabel);
            }
            else
            {
                _priceElement.InitCommon("Real", item.PriceLabel);
            }
        }

	    public override void OnClick()
	    {
	        // A click is forwarded only when both the callback and a resolved store product id are
	        // present.
	        if (_inAppClicked != null && ProductId != null)
	        {
	            _inAppClicked(ProductId);
	        }
	    }

	    public override void Dispose()
	    {
	        var premiumElementData = PremiumElementData as MarketInAppData;
	        if (premiumElementData != null && premiumElementData.PaymentManager != null)
	        {
	            premiumElementData.PaymentManager.PricesInited -= UpdatePriceElementValue;
	        }

	        if (DiscountSale != null)
	        {
	            // Clears the table and drops the reference so the next price fill finds no
	            // discount.
	            DiscountSale.Clear();
	            DiscountSale = null;
	        }
	    }
	}
}
