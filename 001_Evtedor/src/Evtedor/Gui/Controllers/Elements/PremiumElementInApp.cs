/*
 * Fills a tile for a real-money product from its product value def and the current in-app sale. A
 * bonus sale replaces the shown amount with the bonus amount and puts the regular amount in the
 * sale text. Otherwise the sale's discount table, if any, is stored so the base class can pair a
 * sale store product with this one when filling the price. Instant rewards show the amount with
 * any built-in bonus split out, and daily rewards show a subscription description instead.
 */
using System;
using UnityEngine.UI;
using Elravan.Common;
using Elravan.Locale;
using Elravan.Resources;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
    public class PremiumElementInApp : PremiumElementInAppBase
    {
        public PremiumElementInApp(MarketElementData data,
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
            : base(data, ref inAppClicked, fontSize, itemIcon, bottomText, bottomFont, bottomFontSize, topText, subscriptionTopText, subscriptionTopTextObject, priceElement, updateStatusIcon, logic, saleText, bonusText, bonusObject, discountSale)
        {
        }

        public override void Init()
        {
            var premiumElementData = PremiumElementData as MarketInAppData;
            // Without a payment manager no store prices exist, so the tile is left empty.
            if (premiumElementData == null || premiumElementData.PaymentManager == null)
            {
                return;
            }

            var valueId = Logic.Defs.products[premiumElementData.DefId].valueId;
            var value = Logic.Defs.productValues[valueId];
            DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>> bonus = null;
            
            var currentSale = Logic.Queries.GetActiveIapSaleType(Logic.TimeProvider.GetTime());
            // Reset on each Init, so a discount from an earlier sale does not linger once the sale
            // has ended or carries a bonus instead.
            DiscountSale = null;
            if (currentSale != null)
            {
                // Only one of the two is used: a bonus table takes precedence, and DiscountSale
                // stays null in that case.
                if (currentSale.bonus != null)
                {
                    bonus = currentSale.bonus;
                }
                else
                {
                    DiscountSale = currentSale.discount;
                }
            }

            // set ItemText
            SetBottomText(Locale.TryGet(valueId + "_name"));

            // The bonus path applies only to products whose value id appears in the sale's bonus
            // table; other products use the normal display.
            if (bonus != null && bonus.ContainsKey(valueId))
            {
                SetTopText((bonus[valueId])["real"].ToString());
                _saleText.gameObject.SetActive(true);
                _saleText.text = value.reward.instant.resources["real"].ToString();
            }
            else
            {
                _saleText.gameObject.SetActive(false);
                // set top text and icon
                string topText = null;
                if (value.reward.instant != null)
                {
                    var reward = value.reward.instant.resources["real"];
                    if (value.reward.instant.bonus != null)
                    {
                        BonusObject.SetActive(true);
                        var instantBonus = value.reward.instant.bonus["real"];
                        // Example: a reward of 110 real with an instant bonus of 10 shows 100 in
                        // the top text and "+ 10" in the bonus text.
                        topText = (reward - instantBonus).ToString();
                        BonusText.text = "+ " + instantBonus;
                    }
                    else
                    {
                        topText = reward.ToString();
                    }
                }
                else if (value.reward.daily != null)
                {
                    // For subscriptions, the icon scale is reset to one, the bottom text is
                    // cleared and the daily points appear in the separate subscription text.
                    _itemIcon.transform.localScale = Vector3.one;
                    var daily = value.reward.daily;
                    topText = Locale.TryGet("subscription_market_top_desc", daily.resources["real"], daily.days);
                    SetBottomText(string.Empty);
                    SubscriptionTopTextObject.SetActive(true);
                    SubscriptionTopText.text = daily.points.ToString();
                }
                // With neither an instant nor a daily reward, topText is still null here.
                SetTopText(topText);
            }

            // set icon
            _itemIcon.sprite = ResourceStorage.Instance.Get<Sprite>(value.icon).Asset;
            // Sizes the image to the loaded sprite's own dimensions.
            _itemIcon.SetNativeSize();
            
            // set price
            InitPriceElement();
            UpdateStatusIcon();
        }

        public override void Dispose()
        {
            base.Dispose();
            var data = (PremiumElementData as MarketInAppData);
            if (data != null && data.PaymentManager != null)
            {
                data.PaymentManager.PricesInited -= InitPriceElement;
            }
        }
    }
}
