/*
 * Builds the list of premium market entries for a carousel and reacts to clicks on them. Init
 * fills _entries from the revenue-service gold wall, the available in-app products, chests, buffs
 * and the builders upgrade. It puts an offerwall entry in front when an ad is available, and only
 * then lets the base class set up. SetEnvironment has to supply the payment manager, market
 * manager and screen before Init and Create, since entry creation and the handlers use them.
 * Create wires each spawned element's click events to the handlers here, and in-app purchases keep
 * a blocking overlay up until the payment manager reports success or failure.
 */
#region
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Log;
using Evtedor.Ads;
using Elravan.Payments;
using Evtedor.Common;
using Elravan.Locale;
using Evtedor.Gui.Controllers.ChestInfo;
using Evtedor.Gui.Controllers.Elements.Market;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using ScientificRevenuePlugin;
using UnityEngine;

#endregion

namespace Evtedor.Gui.Controllers
{
    internal class PremiumMarketContent : ScreenCarouselContent<MarketElementData>
    {
        /// <summary>
        /// Tags entries. Chest entries here are created as FreeChestItem or CommonChestItem, and
        /// the free kinds open the chest dialog in free mode.
        /// </summary>
        public enum PremiumElementType
        {
            Real = 0,
            FreeChestItem,
            UniqueFreeChestItem,
            CommonChestItem,
            BuffItem,
            BuilderItem,
        }

        #region Fields

        private IPaymentManager _payments;
        private MarketManager _marketManager;
        private ScreenMarket _screen;

        #endregion

        public PremiumMarketContent()
        {
        }


        public override void Init()
        {
            InitWithPremiumItems();
            base.Init();
        }

        public void SetEnvironment(IPaymentManager paymentManager, MarketManager marketManager, ScreenMarket screen)
        {
            _screen = screen;
            _payments = paymentManager;
            _marketManager = marketManager;
        }

        public override ICarouselItem<MarketElementData> Create(RectTransform parent)
        {
            // Each element gets the shared logic, data center, market manager and revenue service,
            // and its click events are routed to this content.
            var item = _itemPrefab.gameObject.InstantiateInParent<PremiumElement>(parent);
            var srService = _container.Use<IScientificRevenueService>();
            item.SetEnvironment(_logic, _dataCenter, _marketManager, srService);
            item.InAppClicked += OnInAppItemClicked;
            item.BuffClicked += OnBuffItemClicked;
            item.BuilderClicked += OnBuilderClicked;
            item.ChestClicked += OnChestItemClicked;
            item.OfferwallClicked += OnOfferwallClicked;
            
            return item;
        }
        
        protected override MarketElementData GetScrollEntry(string element)
        {
            // Looks an entry up by its Equals against the element string. Null entries are
            // skipped, and null is returned when nothing matches.
            return _entries.FirstOrDefault(e => e != null && e.Equals(element));
        }

        #region Market Items Creating methods

        private void InitWithPremiumItems()
        {
            // Call order is display order, except for the offerwall, which is inserted at index 0.
            CreateSrInAppEntities();
            CreateInAppEntities();
            CreateChestsEntities();
            CreateBuffsEntities();
            CreateBuildersEntities();
            CreateOfferwallEntity();
        }

        private void CreateChestsEntities()
        {
            var freeChestId = _logic.Queries.GetFreeChestId();
            // OrderBy on limited == null puts limited chests (false) before unlimited ones (true),
            // and uiOrder then sorts within each group. For example, a limited chest with uiOrder
            // 5 comes before an unlimited one with uiOrder 1.
            var chests = _logic.Defs.chests.Keys
                .Where(id => _marketManager.ActiveChestSelector(id))
                .OrderBy(z => _logic.Defs.chests[z].limited == null)
                .ThenBy(z => _logic.Defs.chests[z].uiOrder).ToList();
            foreach (var id in chests)
            {
                var def = _logic.Defs.chests[id];
                // this block check is free chest exist in user
                if (id == freeChestId)
                {
                    // The free chest gets a FreeChestItem entry. Unless it is flagged tutorial or
                    // free, it also falls through to a CommonChestItem entry below.
                    _entries.Add(new MarketChestData(id, PremiumElementType.FreeChestItem));
                }
                // Tutorial and free chests are never offered as paid entries.
                if (_logic.Defs.chests[id].tutorial == true || _logic.Defs.chests[id].free == true)
                {
                    continue;
                }
                var data = new MarketChestData(id, PremiumElementType.CommonChestItem);
                _entries.Add(data);
            }
        }

        private void CreateBuffsEntities()
        {
            foreach (var kv in _logic.Defs.buffs)
            {
                var data = new MarketBuffData(kv.Key, kv.Value);
                _entries.Add(data);
            }
        }

        private void CreateBuildersEntities()
        {
            var baseModel = _dataCenter.MapModel.GetMapItems<BuildersBaseModel>().FirstOrDefault();
            // The builders entry appears only for the first builders base on the map, and only
            // while CanUpgrade(false) holds.
            if (baseModel != null && baseModel.CanUpgrade(false))
            {
                var data = new MarketBuildersData(baseModel);
                _entries.Add(data);
            }
        }

        private void CreateInAppEntities()
        {
            var availableProducts = GetAvailableProducts(_logic);
            foreach (var product in availableProducts)
            {
                var data = new MarketInAppData(product, _payments);
                _entries.Add(data);
            }
        }
        
        private void CreateOfferwallEntity()
        {
            if (AdsManager.Instance.IsAdAvailable(AdsManager.AdPlacements.Offerwall))
            {
                // Index 0 puts the offerwall ahead of every entry added above.
                _entries.Insert(0, new MarketOfferwallData("offerwall"));
            }            
        }

        public IList<string> GetAvailableProducts(ISharedLogic logic)
        {
            // Only the product keys are kept, and each becomes a MarketInAppData entry.
            return DefTools.GetAvailableProducts(logic, _container.Use<IScientificRevenueService>())
                .Select(x => x.Key).ToList();
        }

        private void CreateSrInAppEntities()
        {
            var srService = _container.Use<IScientificRevenueService>();
            var wall = srService.GetGoldWall();
            // One entry per slot of the gold wall, each tagged with the wall id.
            foreach (var slot in wall.Slots)
            {
                var data = new MarketSrInAppData(slot, wall.Id, _container.Use<IPaymentManager>());
                _entries.Add(data);
            }
        }
        #endregion

        #region OnMarketItemClicked methods

        private void OnChestItemClicked(PremiumElement elem, MarketChestData marketChestData)
        {
            var chestId = marketChestData.DefId;
            // During the tutorial, the free chest is claimed directly, with no dialog, once the
            // current time reaches its free time. Otherwise it falls through to the chest dialog.
            if (_dataCenter.Tutorial.IsTutorActive && chestId == _logic.Queries.GetFreeChestId())
            {
                var time = _logic.TimeProvider.GetTime();
                var endTime = _logic.Queries.GetFreeChestTime();
                if (time >= endTime)
                {
                    _logic.Commands.ClaimFreeChest(_logic, _guiManager, _dataCenter,  chestId,
                        oct =>
                        {
                            // Entry creation is run again when the claim completes.
                            oct.Complete += x => InitWithPremiumItems();
                            _marketManager.ForceDisableNew(MarketType.Premium, elem.name);
                        });
                    return;
                }
            }
            
            var confirmationDialog = _guiManager.ShowDialog<ChestInfoDialog>(true);
            if ((marketChestData.Type == PremiumElementType.FreeChestItem) ||
                (marketChestData.Type == PremiumElementType.UniqueFreeChestItem))
            {
                confirmationDialog.InitFree(chestId, elem);
            }
            else
            {
                confirmationDialog.InitBuy(chestId);
            }
        }

        private void OnBuilderClicked(BuildersBaseModel buildersBaseModel)
        {
            // Only the "real" part of the upgrade cost is shown in the dialog text, while the full
            // cost goes to InitCostCheck.
            var cost = buildersBaseModel.GetInstantUpgradeCost()["real"];
            
            var confirmationDialog = _guiManager.ShowDialog<SimpleDialog>(true);
            confirmationDialog.InitOkDialogWithArgs("market_item_builder_buy_dialog_title",  
                "market_item_builder_buy_dialog_description", cost.ToString(), cost);
            confirmationDialog.InitCostCheck(buildersBaseModel.GetInstantUpgradeCost());
            confirmationDialog.OnOkCallback += () =>
            {
                buildersBaseModel.Upgrade(true, true, () =>
                {
                    _guiManager.TryGet<ScreenPlayerMarket>(z => z.Close());
                    _marketManager.ForceDisableNew(MarketType.Premium, buildersBaseModel.Def.name);
                });
            };
        }

        private void OnBuffItemClicked(string defId, BuffDef def)
        {
            var cost = PlayerResources.Create(def.buyCost);
            var realCost = cost.GetResource("real");
            string descriptionId;
            var buffTypeTimeAfter = _logic.Queries.GetFirstActiveBuffOfTypeTimeLeft(def.type, _logic.TimeProvider.GetTime());
            // Compares the time left on an active buff of the same type with this buff's duration.
            // With 7200 left and a duration of 3600, the purchase is refused with an info dialog.
            // With 1800 left, the confirm dialog uses the alert description. With nothing active,
            // it uses the plain one.
            if (buffTypeTimeAfter > 0)
            {
                if (buffTypeTimeAfter > def.duration)
                {
                    _guiManager.ShowDialog<SimpleDialog>(true).InitOkDialog(
                        Locale.TryGet("buy_buff_dialog_title"), Locale.TryGet("buy_buff_dialog_description_with_cancel"),
                        Locale.TryGet("ok_button"), false);
                    return;
                }
                descriptionId = "buy_buff_dialog_description_with_alert";
            }
            else
            {
                descriptionId = "buy_buff_dialog_description";
            }
            
            var confirmationDialog = _guiManager.ShowDialog<SimpleDialog>(true);
            confirmationDialog.InitOkDialogWithArgs("buy_buff_dialog_title", descriptionId, realCost.ToString(), 
                Locale.TryGet(def.name), realCost);
            confirmationDialog.InitCostCheck(cost);
            // On success the main screen's shield status refreshes, the player market closes and
            // the buff's new mark is cleared.
            confirmationDialog.OnOkCallback += () => _logic.Commands.ActivateBuff(defId, false, 
                                                                                  () => {
                                                                                      _guiManager.TryGet<ScreenMain>(screen => screen.InitShieldStatus());
                                                                                      _guiManager.TryGet<ScreenPlayerMarket>(screen => screen.Close());
                                                                                      _marketManager.ForceDisableNew(MarketType.Premium, defId);}
                                                   );
        }

        private void OnInAppItemClicked(string id)
        {
            BlockingOverlay.Show(_guiManager, Locale.TryGet("blocking_overlay_purchase"));
            // Removing before adding keeps exactly one subscription per handler, even after
            // repeated clicks.
            _payments.PurchaseSucceeded -= OnPurchaseComplete;
            _payments.PurchaseSucceeded += OnPurchaseComplete;
            _payments.PurchaseFailed -= OnPurchaseFailed;
            _payments.PurchaseFailed += OnPurchaseFailed;
            // The store purchase starts only after the payment data is saved. The new mark is
            // cleared by the product's value id, not by the product id.
            _logic.Commands.SavePaymentData(id, () =>
            {
                _payments.Purchase(id);
                var productValueId = _logic.Defs.products[id].valueId;
                _marketManager.ForceDisableNew(MarketType.Premium, productValueId);
            });
        }

        #endregion

        #region Payment calbacks

        private void OnPurchaseComplete(IPayment payment)
        {
            // Both handlers are removed on either outcome, so the next click subscribes afresh.
            _payments.PurchaseSucceeded -= OnPurchaseComplete;
            _payments.PurchaseFailed -= OnPurchaseFailed;
            CloseOverlay();
            if (_logic.Defs.products.ContainsKey(payment.ProductId))
            {
                var productValueId = _logic.Defs.products[payment.ProductId].valueId;
                // A product value with a daily reward closes the market screen. When the map has a
                // subscription pickup position, it also pans the camera there over 1 second.
                if (_logic.Defs.productValues.ContainsKey(productValueId) &&
                    _logic.Defs.productValues[productValueId].reward.daily != null)
                {
                    _screen.Close();
                    var pickupPos = _dataCenter.MapView.GetSubscriptionPickupPos();
                    if (pickupPos != null) CameraManager.Instance.MoveCameraAnimated(pickupPos.Value, 1.0f); 
                }
                
            }
            // Shown for every successful payment, including product ids not found in the defs.
            _guiManager.ShowWarning(Locale.TryGet("purchasing_item_success"));
        }

        private void OnPurchaseFailed(IPayment payment)
        {
            _payments.PurchaseSucceeded -= OnPurchaseComplete;
            _payments.PurchaseFailed -= OnPurchaseFailed;
            CloseOverlay();
            _guiManager.ShowAlert(Locale.TryGet("purchasing_item_error"));
        }
        #endregion
        
        private void OnOfferwallClicked()
        {
            AdsManager.Instance.ShowVideoAd(AdsManager.AdPlacements.Offerwall);
        }

        private void CloseOverlay()
        {
            BlockingOverlay.Hide(_guiManager);
        }
    }
}
