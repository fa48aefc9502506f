/*
 * Displays one premium market tile and hands its behaviour to a handler chosen by the runtime type
 * of its data: builders, SR in-app, in-app, buff, chest or offerwall. Init gives the chosen
 * handler the tile's inspector widgets, some of the click delegate fields and the services stored
 * by SetEnvironment, so SetEnvironment has to run before Init. Each handler gets UpdateStatusIcon
 * as a callback, and that method picks the corner badge: a limited chest reward timer first, then
 * a chest sale timer, then an in-app discount or bonus label, and otherwise the base icon. Clear
 * and Dispose release the handler, and Clear also resets the widgets so the tile can be filled
 * again.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using FyberPlugin;
using Elravan.Common;
using Elravan.Gui;
using Elravan.Payments;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Tutorial;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using evtedor.battle;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Configuration;
using Evtedor.Services.ModelServices;

namespace Evtedor.Gui.Controllers.Elements.Market
{
    class PremiumElement : MarketElement, IDisposable
    {
        #region Delegates

        /// <summary>
        /// Click callbacks that are set from outside. Init passes some of them by ref to the
        /// matching handler, so the handler receives the field itself rather than a copy of its
        /// current value.
        /// </summary>
        public Action<string> InAppClicked;
        public Action<PremiumElement, MarketChestData> ChestClicked;
        public Action<string, BuffDef> BuffClicked;
        public Action<BuildersBaseModel> BuilderClicked;
        public Action OfferwallClicked;

        #endregion


        #region Inspector
#pragma warning disable 649

        [SerializeField]
        private SpecialButton _mainButton;
        [SerializeField]
        private Button _infoButton;
        [SerializeField]
        private Image _itemIcon;
        [SerializeField]
        private GameObject _bonusObject;
        [SerializeField]
        private Text _bonusText;
        [SerializeField]
        private GameObject _subscriptionTopTextObject;
        [SerializeField]
        private Text _subscriptionTopText;
        [SerializeField]
        private Text _topText;
        [SerializeField]
        private Text _saleText;
        [SerializeField]
        private Text _bottomText;
        [SerializeField]
        private Text _smallBottomText;
        [SerializeField]
        private PremiumItemPriceElement _priceElement;
        [SerializeField]
        private PremiumItemPriceElement _smallTimerElem;
        [SerializeField]
        private PremiumItemDiscountElement _discountItem;
        [SerializeField]
        private Font _offerwallFont;
        [SerializeField]
        private Font _normalFont;
        [SerializeField]
        private int _normalFontSize = 30;
        [SerializeField]
        private int _inappFontSize = 40;
        [SerializeField]
        private int _normalBottomFontSize = 18;
        [SerializeField]
        private int _offerwallBottomFontSize = 32;
        [SerializeField]
        private RectTransform _topTextRectTransform;

#pragma warning restore 649
        #endregion

        #region Properties

        public SpecialButton MainButton
        {
            get
            {
                return _mainButton;
            }
        }

        #endregion

        /// <summary>
        /// Passed to the in-app handlers and cleared in Dispose. The code here never assigns it
        /// anything but null.
        /// </summary>
        private DispatchingDictionary<string, string, string> _discountSale = null;

        /// <summary>
        /// Null unless the current data is a chest, because the cast fails for every other handler
        /// type.
        /// </summary>
        public PremiumElementChest ChestInitHandler { get { return _handler as PremiumElementChest; } }

        private ITickEvent _freeChestTick;
        private ITickEvent _limitedChestTick;

        private PremiumElementBase _handler;
        private ISharedLogic _logic;
        private IDataCenter _dataCenter;
        private IScientificRevenueService _srService;
        
        /// <summary>
        /// Stores the services that Init forwards to the handlers. If this is called after Init,
        /// the handler that already exists keeps the old values.
        /// </summary>
        public void SetEnvironment(ISharedLogic logic, IDataCenter dataCenter, MarketManager marketManager, IScientificRevenueService srService)
        {
            _logic = logic;
            _dataCenter = dataCenter;
            _marketManager = marketManager;
            _srService = srService;
        }

        /// <summary>
        /// The order of the type checks decides which handler is built when the data matches more
        /// than one type. For example, MarketSrInAppData is tested before MarketInAppData.
        /// </summary>
        public override void Init(MarketElementData element)
        {
            base.Init(element);
            if (this.Data is MarketBuildersData)
            {
                _handler = new PremiumElementBuilders(this.Data, ref BuilderClicked, _normalFontSize, _itemIcon, _bottomText, _normalFont, _normalBottomFontSize, _topText, _priceElement, UpdateStatusIcon);
            }
            else if (this.Data is MarketSrInAppData)
            {
                _handler = new PremiumElementSrInApp(_srService, this.Data, ref InAppClicked, _inappFontSize, _itemIcon, _bottomText, _normalFont, _normalBottomFontSize, _topText, _subscriptionTopText, _subscriptionTopTextObject, _priceElement, UpdateStatusIcon, _logic, _saleText, _bonusText, _bonusObject, _discountSale);
            }
            else if (this.Data is MarketInAppData)
            {
                _handler = new PremiumElementInApp(this.Data, ref InAppClicked, _inappFontSize, _itemIcon, _bottomText, _normalFont, _normalBottomFontSize, _topText, _subscriptionTopText, _subscriptionTopTextObject, _priceElement, UpdateStatusIcon, _logic, _saleText, _bonusText, _bonusObject, _discountSale);
            }
            else if (this.Data is MarketBuffData)
            {
                _handler = new PremiumElementBuff(this.Data, ref BuffClicked, _normalFontSize, _itemIcon, _bottomText, _normalFont, _normalBottomFontSize, _topText, _priceElement, UpdateStatusIcon);
            }
            else if (this.Data is MarketChestData)
            {
                _handler = new PremiumElementChest(this, _normalFontSize, _itemIcon, _bottomText, _normalFont, _normalBottomFontSize, _topText, _priceElement, UpdateStatusIcon, _smallBottomText, _marketManager, _infoButton, _smallTimerElem, ref _freeChestTick, ref _limitedChestTick, _logic, _dataCenter, _saleText);
            }
            else if (this.Data is MarketOfferwallData)
            {
                _handler = new PremiumElementOfferwall(this, ref OfferwallClicked, _itemIcon, _bottomText, _offerwallFont, _offerwallBottomFontSize, _topText, _topTextRectTransform, _priceElement, UpdateStatusIcon, _saleText);
            }

            // Runs only after the handler has been built with every widget it needs, so its first
            // draw can use them.
            _handler.Init();
        }

        /// <summary>
        /// Returns a pooled tile to a blank state: the handler is disposed, the icon scale goes
        /// back to 0.85 and GUI effects such as desaturation are removed.
        /// </summary>
        public override void Clear()
        {
            base.Clear();

            if (_handler != null)
            {
                _handler.Dispose();
            }
            _handler = null;

            _itemIcon.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);

            GuiEffect.Reset(gameObject, this);

            // These widgets are switched on only by some handlers, so they are hidden here so they
            // don't carry over to the next data shown.
            _subscriptionTopTextObject.SetActive(false);
            _smallTimerElem.gameObject.SetActive(false);
            _saleText.gameObject.SetActive(false);
            _discountItem.gameObject.SetActive(false);
            _infoButton.gameObject.SetActive(false);
            _bonusObject.gameObject.SetActive(false);
        }

        /// <summary>
        /// Blocks input on the info button component and greys out the whole tile through
        /// GuiEffect. Clear undoes the grey through GuiEffect.Reset.
        /// </summary>
        public void SetAsExpiredItem()
        {
            _infoButton.enabled = false;
            GuiEffect.Desaturate(gameObject, this);
        }

        /// <summary>
        /// Without logic, data or a DefId nothing can be looked up, so the base icon is used.
        /// </summary>
        protected override void UpdateStatusIcon()
        {
            MarketElementData element = this.Data;
            if (_logic == null || element == null || element.DefId == null)
            {
                base.UpdateStatusIcon();
                return;
            }

            long curTime = _logic.TimeProvider.GetTime();

            //limited chest reward
            bool isLimitedChestReward = false;
            ChestRewardCategory limitedReward = null;
            if (element.DefId != null && _logic.Defs.chests.ContainsKey(element.DefId))
            {
                // Flattens every reward category of the chest and takes the first one whose
                // limited window contains the current time, where the window runs from startTime
                // up to but not including startTime + duration. With startTime 1000 and duration
                // 600 it is active for times 1000 to 1599.
                limitedReward = _logic.Defs.chests[element.DefId].rewardCategories.Values.SelectMany(ac => ac).FirstOrDefault(c => c.limited != null && c.limited.startTime <= curTime && curTime < c.limited.startTime + c.limited.duration);
                isLimitedChestReward = limitedReward != null;
            }

            SaleData activeChestSale = this._dataCenter.SalesModel.GetActiveChestSale(element.DefId);
            bool chestIsOnSale = activeChestSale != null && element.DefId != null && activeChestSale.type.chests.values.ContainsKey(element.DefId);

            //inapp sales
            bool inAppIsOnSale = false;
            string discountOrBonus = null;
            // In-app badges are worked out only when an in-app sale is active and the DefId is a
            // known product.
            var sale = this._dataCenter.SalesModel.GetActiveInappSale();
            if (sale != null && element.DefId != null && _logic.Defs.products.ContainsKey(element.DefId))
            {
                Dictionary<string, string> saleValues = null;
                if (sale.type.gem != null)
                {
                    var srElement = _handler as PremiumElementSrInApp;
                    // For gem sales an SR in-app handler supplies its own discount map, and the
                    // sale's gem discount map is used for any other handler.
                    saleValues = srElement != null ? srElement.DiscountSale : sale.type.gem.values.discount;
                }
                else if (sale.type.products != null)
                {
                    saleValues = sale.type.products.values.discount;
                }

                if (saleValues != null)
                {
                    // The map links a full-price product id (key) to its discounted product id
                    // (value). This finds the entry whose value is this tile's product, and the
                    // default pair with a null key means there is no match.
                    KeyValuePair<string, string> kvp = saleValues.FirstOrDefault(d => d.Value == element.DefId);
                    if (kvp.Key != null)
                    {
                        // The cast relies on the tile's data being in-app data whenever its DefId
                        // is a product.
                        IPaymentManager pm = (element as MarketInAppData).PaymentManager;
                        long itemPrice = pm.InAppItems.First(i => i.ProductId == kvp.Key).Price;
                        long discountedPrice = pm.InAppItems.First(i => i.ProductId == element.DefId).Price;
                        // Percent off compared with the full-price product. A price of 1000
                        // discounted to 700 gives round((1 - 0.7) * 100) = 30 and the label "-30",
                        // a line break, then "%".
                        int discount = Mathf.RoundToInt((1 - (float) discountedPrice / itemPrice) *
                                                        100);
                        discountOrBonus = string.Format("-{0}\n%", discount);
                        inAppIsOnSale = true;
                    }
                }
                else
                {
                    // The bonus path is used only when the sale has no discount map.
                    DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>> bonus = null;
                    if (sale.type.gem != null)
                    {
                        bonus = sale.type.gem.values.bonus;
                    }
                    else if (sale.type.products != null)
                    {
                        bonus = sale.type.products.values.bonus;
                    }

                    var id = _logic.Defs.products[element.DefId].valueId;
                    if (bonus != null && bonus.ContainsKey(id))
                    {
                        var total = _logic.Defs.productValues[id].reward.instant.resources["real"];
                        var bonusValue = bonus[id]["real"];
                        // Extra "real" resource given compared with the normal instant reward. A
                        // total of 100 with a bonus value of 150 gives round((1.5 - 1) * 100) = 50
                        // and the label "+50", a line break, then "%".
                        var percent = Mathf.RoundToInt((((float)bonusValue / total) - 1) * 100);
                        discountOrBonus = string.Format("+{0}\n%", percent);
                        inAppIsOnSale = true;
                    }
                }
            }

            // Only one badge is shown, chosen in this order: limited reward, chest sale, in-app
            // sale. The base icon is used only when none of them applies.
            _discountItem.gameObject.SetActive(chestIsOnSale || inAppIsOnSale || isLimitedChestReward);
            if (isLimitedChestReward)
            {
                double duration = limitedReward.limited.duration;
                double spent = curTime - limitedReward.limited.startTime;
                // The timer receives the full window and the time already used, taken from the
                // same curTime as the check above.
                _discountItem.InitTimer(duration, spent, true);
            }
            else if (chestIsOnSale)
            {
                double duration = activeChestSale.duration;
                double spent = (curTime - activeChestSale.startTime);
                _discountItem.InitTimer(duration, spent, false);
            }
            else if (inAppIsOnSale)
            {
                _discountItem.InitText(discountOrBonus, sale.type.gem != null);
            }
            else
            {
                base.UpdateStatusIcon();
            }
        }

        #region IDisposable implementation

        /// <summary>
        /// Ignored while no handler exists, for example after Clear or before Init.
        /// </summary>
        public void OnClick()
        {
            if (_handler != null)
            {
                _handler.OnClick();
            }
        }

        /// <summary>
        /// Unity calls this when the object is destroyed. It releases the handler even if Dispose
        /// was never called.
        /// </summary>
        private void OnDestroy()
        {
            DisposeActions();
            DisposeHandler();
        }

        private void DisposeHandler()
        {
            if (_handler != null)
            {
                _handler.Dispose();
                _handler = null;
            }
        }

        /// <summary>
        /// Clears the builder, buff, in-app and chest callbacks so the listeners no longer hold the
        /// tile.
        /// </summary>
        private void DisposeActions()
        {
            BuilderClicked = null;
            BuffClicked = null;
            InAppClicked = null;
            ChestClicked = null;
        }

        /// <summary>
        /// Clears the callbacks and the handler before the base disposal, and drops the shared
        /// discount map.
        /// </summary>
        public override void Dispose()
        {
            DisposeActions();
            DisposeHandler();

            if (_discountSale != null)
            {
                _discountSale.Clear();
                _discountSale = null;
            }
            
            base.Dispose();
        }

        #endregion
        
        /// <summary>
        /// In-app tiles are named after their product's valueId. Other tiles use their DefId, and
        /// the GameObject name is used when there is no data.
        /// </summary>
        protected override string GetMarketManagerName()
        {
            if (this.Data is MarketInAppData)
            {
                return _logic.Defs.products[this.Data.DefId].valueId;
            }

            return this.Data != null ? this.Data.DefId : this.name;
        }

        protected override MarketType GetMarketManagerType()
        {
            return MarketType.Premium;
        }
    }
} 
