/*
 * Shows one slot of a gold wall from the scientific revenue service as a premium market tile. Init
 * pulls the slot out of the element data and fills the product id, title, bonus and amount texts.
 * It then reads the slot's extra JSON for a discount mapping and an icon path, and the icon sprite
 * arrives later through OnSpriteLoaded. OnClick reports the purchase start to the service and
 * records the wall and slot position on the server before it lets the base class run the in-app
 * purchase. Dispose also releases a sprite loader that has not finished.
 */
using System;
using System.Collections.Generic;
using JsonFx.Json;
using Elravan.Common.Resources;
using Elravan.Payments;
using Elravan.Resources;
using ScientificRevenuePlugin;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using UnityEngine.UI;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    public class PremiumElementSrInApp : PremiumElementInAppBase
    {
        #region Fields
        
        private InAppItem _inAppItem;
        private InAppItem _discountItem;
        /// <summary>
        /// Key into the slot's redemptionValue table for the amount shown in the top text.
        /// </summary>
        private const string _goldId = "Real";
        private IResource<Sprite> _loader;
        private MarketSrInAppData _srData;
        private readonly IScientificRevenueService _srService;

        #endregion

        public PremiumElementSrInApp(IScientificRevenueService srService,
            MarketElementData data, ref Action<string> inAppClicked,
            int fontSize, Image itemIcon, Text bottomText,
            Font bottomFont, int bottomFontSize, Text topText,
            Text subscriptionTopText, GameObject subscriptionTopTextObject,
            PremiumItemPriceElement priceElement, Action updateStatusIcon, ISharedLogic logic,
            Text saleText, Text bonusText, GameObject bonusObject, DispatchingDictionary<string, string, string> discountSale)
            : base(data, ref inAppClicked, fontSize, itemIcon, bottomText,
                bottomFont, bottomFontSize, topText, subscriptionTopText,
                subscriptionTopTextObject, priceElement, updateStatusIcon, logic,
                saleText, bonusText, bonusObject, discountSale)
        {
            _srService = srService;
        }

        public override void Init()
        {
            _srData = PremiumElementData as MarketSrInAppData;
            // Data of any other type leaves the element uninitialised, with no product id, texts,
            // icon or price.
            if (_srData == null)
            {
                return;
            }
            ProductId = _srData.Slot.sku;
            SetBottomText(_srData.Slot.title);
            int adjustment = 0;
            if (string.IsNullOrEmpty(_srData.Slot.adjustment))
            {
                _saleText.gameObject.SetActive(false);
                BonusObject.SetActive(false);
            }
            else
            {
                BonusObject.SetActive(true);
                BonusText.text = "+ " + _srData.Slot.adjustment;
                // The shown amount excludes the bonus. With redemptionValue 120 and adjustment
                // "20", the texts read "+ 20" and "100". A non-numeric adjustment leaves
                // adjustment at 0, so the full value is shown.
                int.TryParse(_srData.Slot.adjustment, out adjustment);
            }
            var value = _srData.Slot.redemptionValue[_goldId] - adjustment;
            SetTopText(value.ToString("D"));
            
            if (!string.IsNullOrEmpty(_srData.Slot.extra))
            {
                // Unescapes quotes and turns semicolons into commas so the field can be read as a
                // JSON object, e.g. {\"img\":\"a\";\"b\":\"c\"} becomes {"img":"a","b":"c"}.
                var jsonString = _srData.Slot.extra.Replace("\\\"", "\"").Replace(";", ",");
                Dictionary<string, string> extra = null;
                try
                {
                    extra = JsonReader.Deserialize<Dictionary<string, string>>(jsonString);
                }
                catch (Exception e)
                {
                    Elravan.Log.Tracer.LogError(string.Format("excep: {0}", e));
                    Elravan.Log.Tracer.LogError(string.Format("json: {0}", jsonString));
                }

                if (extra != null && extra.ContainsKey("OriginalSku"))
                {
                    // Maps the original product's sku to this slot's def id.
                    DiscountSale = new Dictionary<string, string>
                    {
                        {extra["OriginalSku"], _srData.DefId}
                    };
                }
                if (extra == null || !extra.ContainsKey("img"))
                {
                    Elravan.Log.Tracer.LogError("Can't parse scientificrevenue extra: " + _srData.Slot.extra);
                    // Returning here also skips UpdateStatusIcon and InitPriceElement below, which
                    // do run when the slot has no extra text at all.
                    return;
                }
                _loader = ResourceStorage.Instance.Get<Sprite>(extra["img"]);
                _loader.GetAsset(OnSpriteLoaded);
            }
            UpdateStatusIcon();
            InitPriceElement();
        }

        private void OnSpriteLoaded(Sprite sprite)
        {
            _itemIcon.sprite = sprite;
            _itemIcon.SetNativeSize();
            // Cleared so that Dispose only disposes a loader whose sprite never arrived.
            _loader = null;
        }

        public override void OnClick()
        {
            _srService.Notifier.NotifyPurchaiseStarted(_srData.PaymentWallId, _srData.Slot.displayPosition);
            // The base purchase flow starts only in the callback, after the server has stored the
            // wall id and display position.
            Logic.ServerCommands.SetSrPaymentData(_srData.PaymentWallId, _srData.Slot.displayPosition, () => base.OnClick());
        }

        public override void Dispose()
        {
            base.Dispose();
            if (_loader != null)
            {
                _loader.Dispose();
            }
        }
    }
}
