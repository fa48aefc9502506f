/*
 * The player's shop: ScreenMarket plus a premium tab, a sale tag and a video-offer button. Init
 * prepares the premium content the way the base prepares the elements content, runs the base Init
 * and then subscribes to the sales model events. Sale changes rebuild the premium tab only while
 * it is current. The static GoToGemSale opens or reuses the market and picks a premium item for
 * the active gem sale. The resource handlers read the player model.
 */
using System.Linq;
using Elravan.Common;
using Elravan.Gui;
using Evtedor.Ads;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/Market/ScreenPlayerMarket")]
    internal class ScreenPlayerMarket : ScreenMarket
    {
        [SerializeField]
        protected GameObject _saleTag;
        [SerializeField]
        protected Text _saleTagText;
        [SerializeField]
        protected GameObject _videoOfferButton;
        [SerializeField]
        private PremiumMarketContent _premiumMarketContent;

        private SimpleDialog _buyChestDialog;

        public override void Init(MarketType tabType)
        {
            // The premium content gets the shared animator, container and environment before the
            // base Init runs.
            _premiumMarketContent.SetAnimator(_animator);
            ShareContainer(_premiumMarketContent);
            _premiumMarketContent.SetEnvironment(_payments, MarketManager, this);

            base.Init(tabType);
            // Removing before adding keeps a single subscription when Init runs again, e.g. from a
            // WallsChanged re-init.
            _dataCenter.SalesModel.Updated -= UpdateSaleTag;
            _dataCenter.SalesModel.Updated += UpdateSaleTag;
            _dataCenter.SalesModel.InappSaleChanged -= UpdateItems;
            _dataCenter.SalesModel.InappSaleChanged += UpdateItems;
            
            SetUpdateSaleActiveState();
        }

        private void UpdateItems()
        {
            // Only a current premium tab is rebuilt when an in-app sale changes.
            if (_curTabType != MarketType.Premium)
                return;

            OnTabSelected(MarketType.Premium, _premiumMarketContent);
        }

        private void UpdateSaleTag()
        {
            // Rebuilds the premium tab only while the tag is shown and a market sale exists,
            // closing any open buy chest dialog first. When premium is not current, the return
            // also skips the tag refresh below.
            if (_saleTag.activeInHierarchy && _dataCenter.SalesModel.HasMarketSale())
            {
                if (_curTabType != MarketType.Premium)
                    return;
				
                if (_buyChestDialog != null)
                    _guiManager.Close(_buyChestDialog);
                _buyChestDialog = null;

                OnTabSelected(MarketType.Premium, _premiumMarketContent);
            }
            SetUpdateSaleActiveState();
        }

        private void SetUpdateSaleActiveState()
        {
            _saleTag.SetActive(_dataCenter.SalesModel.HasMarketSale());
        }

        protected override void OnDispose()
        {
            // Removes both sales handlers before the base teardown.
            _dataCenter.SalesModel.InappSaleChanged -= UpdateItems;
            _dataCenter.SalesModel.Updated -= UpdateSaleTag;
            base.OnDispose();
        }

        protected override void SetTab(MarketType type)
        {
            base.SetTab(type);
            var rect = _saleTag.transform as RectTransform;
            // The tag sits at x 0 on the premium tab and at x -7 elsewhere, always at y 16.
            rect.anchoredPosition = new Vector2(type == MarketType.Premium ? 0 : -7, 16);
            foreach (var tab in _tabsManager.Tabs)
            {
                // The selected tab is left alone; every other tab is enabled only when the game
                // state is a location.
                if (tab.Selected) continue;
                tab.Button.interactable = Evtedor.GameStateManager.GameState.IsLocation();
            }
            // Refreshed after the base SetTab has updated _curTabType, which the button depends
            // on.
            UpdateVideoOfferButton();
        }

        public static void GoToGemSale(ISharedLogic logic, IDataCenter dataCenter, IGuiManager guiManager)
        {
            var market = guiManager.TryGetOrCreate<ScreenPlayerMarket>(DisplayMode.Screen);
            var premItems = DefTools.GetAvailableProducts(logic, market.ViewModel.ModelUse<IScientificRevenueService>()).Select(x => x.Key).ToList();
            // Defaults to the first available product key. With none available, the
            // cheapest-premium path is used instead.
            var premItem = premItems.FirstOrDefault();
            if (premItem == null)
            {
                market.InitWithCheapestPremium();
                return;
            }
            var saleType = dataCenter.SalesModel.GetActiveGemSale().type.gem.values;
            // A discount takes precedence: its first value is used directly as the item id.
            // Otherwise the bonus's first key is matched against each product's valueId, and the
            // first available product with it is picked.
            if (saleType.discount != null)
            {
                var targetItem = saleType.discount.Values.FirstOrDefault();
                if (targetItem != null)
                    premItem = targetItem;
            }
            else if (saleType.bonus != null)
            {
                var productValueId = saleType.bonus.Keys.FirstOrDefault();
                if (productValueId != null)
                {
                    var targetItem = premItems.FirstOrDefault(p => logic.Defs.products[p].valueId == productValueId);
                    if (targetItem != null)
                        premItem = targetItem;
                }
            }

            market.Init(MarketType.Premium, premItem);
        }
        
        private void UpdateVideoOfferButton()
        {
            // Shown only when a Boat ad is available and premium is current, and always hidden
            // while a tutorial is active.
            bool active = AdsManager.Instance.IsAdAvailable(AdsManager.AdPlacements.Boat) && _curTabType == MarketType.Premium;
            
            if (_dataCenter.Tutorial != null && _dataCenter.Tutorial.IsTutorActive)
                active = false;
            
            _videoOfferButton.SetActive(active);
        }

        protected override PlayerResources ResourceCostHandler(PlayerResources res)
        {
            // Both handlers read the player model, replacing the base defaults.
            return _dataCenter.PlayerModel.GetResourcesCost(res);
        }
        protected override PlayerResources ResourcesHandler()
        {
            return _dataCenter.PlayerModel.Resources;
        }

        [EventHandler]
        protected void OnPremiumClicked()
        {
            // Premium uses its own content and label key instead of the shared elements content.
            OnTabSelected(MarketType.Premium, _premiumMarketContent);
            SetTabLabelText("inapp_market_type_label");
        }
    }
}
