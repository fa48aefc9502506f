/*
 * A shop screen base that switches between market tabs (economy, defense and support, their clan
 * variants, and premium) and shows each tab's items in a carousel content. Init(MarketType) wires
 * the shared elements content to the animator, a lazily created MarketManager and the two resource
 * handlers, selects the tab index, removes any BuyTool under the common parent and refreshes the
 * tab badge counters. Tab clicks go through OnMapItemContentSelected to OnTabSelected, which
 * records the tab through SetTab, clears the old content and initializes and animates the new one.
 * Entering and leaving the premium tab is reported to the revenue service notifier, and a
 * WallsChanged subscription made in OnCreate re-initializes the premium tab until OnDispose
 * removes it. Subclasses override SetTab and the two resource handlers, which return default
 * values here.
 */
using System;
using Elravan.Common;
using Elravan.Gui;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    /*
     * Base class for shops
     */
    internal class ScreenMarket : GuiController, IScrollLockable, ITogglesLockable
    {
        public event Action CloseCallback;
        /// <summary>
        /// One animator instance, handed to every content through SetAnimator so all tabs animate
        /// through it.
        /// </summary>
        protected readonly ListAnimator _animator = new ListAnimator();
        [SerializeField]
        protected RectTransform _itemsParent;
        [SerializeField]
        protected Text _tabLabelText;
        [SerializeField]
        protected DialogTabsManager _tabsManager;
        [SerializeField]
        protected MarketElementsContent _marketElementsContent;

        /// <summary>
        /// Compared with Premium in several places to decide which notifier call to make, so it
        /// must always hold the tab that is actually shown.
        /// </summary>
        protected MarketType _curTabType;
        /// <summary>
        /// Stays null until OnTabSelected first runs. ShowItem, LockScroll, OnOpened and Init(type,
        /// item) all dereference it without a check.
        /// </summary>
        protected ScreenCarouselContent<MarketElementData> _curContent;

        private MarketManager _marketManager;

        /// <summary>
        /// Built on first access from _logic, _dataCenter and _payments, so those must already be
        /// set by then; later reads reuse the same instance.
        /// </summary>
        protected MarketManager MarketManager
        {
            get
            {
                if (_marketManager == null)
                    _marketManager = new MarketManager(_logic, _dataCenter, _payments);
                return _marketManager;
            }
        }

        /// <summary>
        /// Turns a string tab id into a MarketType through MarketManager.GetType, then runs the
        /// normal Init.
        /// </summary>
        public void Init(string tabType)
        {
            Init(MarketManager.GetType(tabType));
        }

        public void LockToggles(bool lockToggle)
        {
            foreach (ScreenMarketTab tab in _tabsManager.Tabs)
            {
                tab.SetInteractable(!lockToggle);
            }
        }

		public override void OnCreate ()
		{
            // Paired with the removal in OnDispose.
            ViewModel.ModelUse<IScientificRevenueService>().WallsChanged += ReinitOnSrChanged;
		}

        /// <summary>
        /// Only a current premium tab is rebuilt; on any other tab the event is ignored.
        /// </summary>
        private void ReinitOnSrChanged()
        {
            if (_curTabType == MarketType.Premium)
                Init(MarketType.Premium);
        }

        public virtual void Init(MarketType tabType)
        {
            _guiManager.TryGet<ScreenMain>(mainScreen => mainScreen.UpdateView());

            // Set before GetCurTabIndex so the tabs manager is initialized on the requested tab.
            _curTabType = tabType;

            // The elements content receives the animator, shared container, manager and the
            // handler delegates, so a subclass's overrides of ResourceCostHandler and
            // ResourcesHandler are the ones it calls.
            _marketElementsContent.SetAnimator(_animator);
            ShareContainer(_marketElementsContent);
            _marketElementsContent.SetEnvironment(MarketManager);
            _marketElementsContent.SetHandlers(ResourceCostHandler, ResourcesHandler);
            _tabsManager.Init(GetCurTabIndex());

            // Removes a BuyTool found anywhere under the common parent, and does nothing when the
            // parent or the tool is absent.
            var common = GameObjectManager.Instance.GetParent(GoType.Common);
            if (common != null)
            {
                var buyTool = common.GetComponentInChildren<Tools.BuyTool>();
                if (buyTool != null && buyTool.gameObject != null)
                    Destroy(buyTool.gameObject);
            }
            _guiManager.TryGet<ScreenMain>(screen => screen.HideInfoPanelsButtons());
            UpdateBadgeCounters();
        }

        public void Init(MarketType tabType, string itemName)
        {
            // Init runs again only on a tab change. For example, calling Init(Premium, "x") while
            // already on Premium only shows and animates "x".
            if (_curTabType != tabType)
                Init(tabType);

            _curContent.ShowItem(itemName);
            _curContent.TryAnimate(_isDialogOpened);
        }

        public void InitWithCheapestPremium()
        {
			var cheapestPremium = DefTools.GetPurchasableInAppDefId(_logic, ViewModel.ModelUse<IScientificRevenueService>());
            Init(MarketType.Premium, cheapestPremium);
        }

        private int GetCurTabIndex()
        {
            // Linear search comparing each tab Id with the enum name, so MarketType.Defense
            // matches a tab with Id "Defense"; with no match the first tab (index 0) is used.
            for (var i = 0; i < _tabsManager.Tabs.Length; i++)
            {
                if (_tabsManager.Tabs[i].Id == _curTabType.ToString())
                    return i;
            }
            return 0;
        }

        [EventHandler]
        protected void OnEconomyClicked()
        {
            // Economy and ClanEconomy share one label key, as do the defense and support pairs.
            OnMapItemContentSelected(MarketType.Economy, "economy_market_type_label");
        }

        [EventHandler]
        protected void OnDefenseClicked()
        {
            OnMapItemContentSelected(MarketType.Defense, "defence_market_type_label");
        }

        [EventHandler]
        protected void OnSupportClicked()
        {
            OnMapItemContentSelected(MarketType.Support, "support_market_type_label");
        }

        [EventHandler]
        protected void OnClanEconomyClicked()
        {
            OnMapItemContentSelected(MarketType.ClanEconomy, "economy_market_type_label");
        }

        [EventHandler]
        protected void OnClanDefenseClicked()
        {
            OnMapItemContentSelected(MarketType.ClanDefense, "defence_market_type_label");
        }

        [EventHandler]
        protected void OnClanSupportClicked()
        {
            OnMapItemContentSelected(MarketType.ClanSupport, "support_market_type_label");
        }

        protected void OnMapItemContentSelected(MarketType type, string label)
        {
            // The type is set before OnTabSelected so the shared content is cleared and
            // re-initialized after it already holds the new type.
            _marketElementsContent.SetContentType(type);
            OnTabSelected(type, _marketElementsContent);
            SetTabLabelText(label);
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            _guiManager.TryGet<ScreenMain>(mainScreen => mainScreen.UpdateView());
            ViewModel.ModelUse<IScientificRevenueService>().WallsChanged -= ReinitOnSrChanged;
            // Closing the screen while on premium counts as closing the wall.
            if (_curTabType == MarketType.Premium)
                ViewModel.ModelUse<IScientificRevenueService>().Notifier.NotifyWallClosed();
		}

        protected void OnTabSelected(MarketType type, ScreenCarouselContent<MarketElementData> content)
        {
            SetTab(type);

            // The old content is cleared, and then the new one is cleared too, since both may be
            // the same object, before Init rebuilds it.
            if (_curContent != null)
                _curContent.Clear();
            _curContent = content;
            content.Clear();
            content.Init();
            content.TryAnimate(_isDialogOpened);
        }

        protected virtual void SetTab(MarketType type)
        {
            // None leaves the current tab, the viewed marks and the notifier untouched.
            if (type == MarketType.None)
                return;

            MarketManager.SetItemsViewed(type);
            // Premium to Economy calls NotifyWallClosed. Economy to Premium, and Premium to
            // Premium, call NotifyGoldShopDisplayed.
            if (_curTabType == MarketType.Premium && type != MarketType.Premium)
                ViewModel.ModelUse<IScientificRevenueService>().Notifier.NotifyWallClosed();
            else if(type == MarketType.Premium)
                ViewModel.ModelUse<IScientificRevenueService>().Notifier.NotifyGoldShopDisplayed();
            // Assigned last so that the check above compares against the previous tab.
            _curTabType = type;
        }

        protected void SetTabLabelText(string text)
        {
            _tabLabelText.text = Locale.TryGet(text);
        }

        private void UpdateBadgeCounters()
		{
			// The manager is refreshed before any badge count is read.
			MarketManager.Update();
            // A tab whose button is not interactable shows 0; otherwise it shows the manager's
            // badge count for the type parsed from its Id.
            foreach (var tab in _tabsManager.Tabs)
            {
                (tab as ScreenMarketTab).SetCounterValue(tab.Button.interactable && MarketManager != null ? MarketManager.GetBadgeCount(MarketManager.GetType(tab.Id)) : 0);
            }
        }

        public void ShowItem(string element)
        {
            _curContent.ShowItem(element);
        }

        protected override void OnOpened()
        {
            _curContent.TryAnimate(true);
        }

        public override void Close()
        {
            // A set CloseCallback replaces the default close. Without one the main GUI is shown
            // and this screen is moved to the last sibling.
            if (CloseCallback != null)
                CloseCallback();
            else
            {
                _guiManager.ShowGui(_dataCenter, _logic.Clan);
                transform.SetAsLastSibling();
            }
        }

        public void LockScroll(bool value)
        {
            _curContent.LockScroll(value);
        }

        public override bool OnAndroidBackButton()
        {
            // Always returns true after closing.
            Close();
            return true;
        }

        protected void UpdateItem(string name)
        {
        }

        /// <summary>
        /// The base version returns default(PlayerResources). ScreenPlayerMarket overrides both
        /// handlers.
        /// </summary>
        protected virtual PlayerResources ResourceCostHandler(PlayerResources res)
        {
            return default(PlayerResources);
        }
        protected virtual PlayerResources ResourcesHandler()
        {
            return default(PlayerResources);
        }
        public override bool InOwnCanvas() { return true; }

        public void OnVideoOffer()
        {
            // The market closes before the video offer dialog opens.
            Close();
            _guiManager.ShowDialog<VideoOfferDialog>();
        }
    }
}
