/*
 * Runs the hero-selection screen. Init wires the selection events of the hero and consumable
 * contents, watches each hero in the player's data for map and new-flag changes, sets up the tabs,
 * counter and boost button, and then selects the starting tab. Each tab click gives one content
 * the shared ListAnimator and the action data and passes it through InitContent. InitContent
 * clears the previous content and subscribes ReturnHome and Refresh on the new one. Hero picks are
 * raised again as HeroSelect or DefSelect, and consumable picks go through ConfirmReturningHome to
 * a dialog chosen by consumable kind. Close and OnDispose undo the subscriptions and update the
 * main screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Gui;
using Elravan.Locale;
using Evtedor.Extension;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Heroes.Boosts;
using Evtedor.Gui.Data.Heroes;
using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using lanvetor.evtedor.defData;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Heroes.Select
{
    [Resource("Gui/ScreenHeroSelect")]
    class ScreenHeroSelect : GuiController, IScrollLockable, ITogglesLockable
    {
        public event Action<int> HeroSelect;

        public event Action<string> DefSelect;

        private Action<HeroSelectItem, HeroModel> _clickDisabledHeroCallback;

        [SerializeField]
        protected HeroContent _heroesContent;

        [SerializeField]
        protected HeroPartContent _heroPartsContent;

        [SerializeField]
        protected ConsumableContent _consumablesContent;

        [SerializeField]
        protected GameObject _boostButton;

        [SerializeField]
        private DialogTabsManager _tabsManager;

        [SerializeField]
        private HeroesCounter _heroesCounter;

        private Func<HeroData, string> _heroDisabler;
        private Action _closeCallback;
        private bool _onPrimaryMap;

        private IScreenHeroSelectContent _content;
        private ListAnimator _animator;

        private HeroActionData _data;

        private bool _showInfoButton;

        /// <summary>
        /// Heroes whose mapIdChanged and isNewChanged events this screen is subscribed to; the list
        /// is kept so the same instances can be unsubscribed on the next Init and in OnDispose.
        /// </summary>
        private readonly List<lanvetor.evtedor.gameData.Hero> _heroesForChangeWatching = new List<lanvetor.evtedor.gameData.Hero>();

        public void Init(HeroActionData data, bool showBoostButton, bool showInfoButton, Action closeCallback,
            bool onPrimaryMap, Func<HeroData, string> heroDisabler, 
            Action<HeroSelectItem, HeroModel> clickDisabledHeroCallback = null, int tabId = 0) {
            if (data == null) {
                throw new ArgumentNullException("data");
            }
            _clickDisabledHeroCallback = clickDisabledHeroCallback;
            _heroesContent.Select -= OnHeroSelect;
            _heroesContent.Select += OnHeroSelect;
            _heroesContent.SelectDef -= OnDefSelect;
            _heroesContent.SelectDef += OnDefSelect;
            // This handler is removed before being added, so repeated Init calls attach it once.
            if (clickDisabledHeroCallback != null) {
                _heroesContent.SelectDisabled -= OnSelectDisabled;
                _heroesContent.SelectDisabled += OnSelectDisabled;
            }
            _consumablesContent.Select -= OnConsumableSelect;
            _consumablesContent.Select += OnConsumableSelect;
            _heroDisabler = heroDisabler;
            _data = data;
            _closeCallback = closeCallback;
            _onPrimaryMap = onPrimaryMap;
            // A new ListAnimator is made on each Init, and every tab handler passes this same
            // instance to its content.
            _animator = new ListAnimator();
            // Handlers from an earlier Init are removed from the previously watched heroes before
            // the list is rebuilt, so calling Init again does not fire RefreshContent or
            // OnNewChanged twice for one change.
            foreach (var hero in _heroesForChangeWatching) {
                hero.mapIdChanged -= RefreshContent;
                hero.isNewChanged -= OnNewChanged;
            }
            _heroesForChangeWatching.Clear();
            // Only mapIdChanged is attached here. isNewChanged is attached in the later loop over
            // the same list, so this loop must run first.
            foreach (var value in _logic.Data.self.heroes) {
                var hero = value.Value;
                _heroesForChangeWatching.Add(hero);
                hero.mapIdChanged += RefreshContent;
            }
            _showInfoButton = showInfoButton;

            InitBoostButton(showBoostButton);

            // Runs only if a ScreenMain exists, and hides its info panel buttons.
            _guiManager.TryGet<ScreenMain>(mainScreen => { mainScreen.HideInfoPanelsButtons(); });
            // These subscriptions are undone in OnDispose by walking the stored hero list, so a
            // hero removed in between loses its handler too.
            foreach (var hero in _heroesForChangeWatching) {
                hero.isNewChanged += OnNewChanged;
            }
            _heroesCounter.Init(_dataCenter);

            // Every tab receives the action data before the manager selects tabId, which defaults
            // to 0.
            foreach (HeroSelectTab tab in _tabsManager.Tabs) {
                tab.Init(data, _dataCenter);
            }
            _tabsManager.Init(tabId);

            // Off the primary map, the HeroPart and Consumable tabs are made non-interactable, and
            // the hero tab stays usable.
            if (!_onPrimaryMap) {
                LockTabs(new List<HeroSelectType>() {HeroSelectType.HeroPart, HeroSelectType.Consumable});
            }

            // When the data asks for hero defs, the tab strip and hero counter are hidden, and the
            // content selected through tabId is shown alone.
            _tabsManager.gameObject.SetActive(!_data.ShowHeroDefs);
            _heroesCounter.gameObject.SetActive(!_data.ShowHeroDefs);
        }

        /// <summary>
        /// The new value is ignored; a flag change on any hero recounts every tab.
        /// </summary>
        private void OnNewChanged(bool? isNew) {
            UpdateTabs();
        }

        public void LockTabs(IEnumerable<HeroSelectType> tabTypes) { 
            foreach (var tab in _tabsManager.Tabs.Cast<HeroSelectTab>()) {
                // Tabs are matched by comparing the enum name with the tab Id, so
                // HeroSelectType.Consumable locks the tab whose Id is "Consumable".
                if (tabTypes.Any(t => t.ToString() == tab.Id)) {
                    tab.SetInteractable(false);
                }
            }
        }

        /// <summary>
        /// A SelectDisabled subscription from an earlier Init can stay when a later Init passes no
        /// callback; in that case this null check makes the click do nothing.
        /// </summary>
        private void OnSelectDisabled(HeroSelectItem item, HeroModel hero) {
            if (_clickDisabledHeroCallback != null) {
                _clickDisabledHeroCallback(item, hero);
            }
        }

        /// <summary>
        /// The changed map id is ignored. Initializing the manager again with its selected tab
        /// rebuilds that tab's content.
        /// </summary>
        private void RefreshContent(string param) {
            _tabsManager.Init(_tabsManager.SelectedTab);
        }

        /// <summary>
        /// Needs a tab to have been opened first, because only InitContent sets _content.
        /// </summary>
        public void ShowItem(string element) {
            _content.ShowItem(element);
        }

        public void ShowHeroItemById(int id, bool higlight = true, Action callback = null) {
            // The check passes only when the active content derives from the closed type
            // ScreenHeroSelectContent<ScreenHeroSelectData>; otherwise the call does nothing.
            if (_content is ScreenHeroSelectContent<ScreenHeroSelectData>) {
                ((ScreenHeroSelectContent<ScreenHeroSelectData>)_content).ShowHeroItemById(id, higlight, callback);
            }
        }

        /// <summary>
        /// Unlocking makes every tab interactable, including tabs that LockTabs disabled off the
        /// primary map.
        /// </summary>
        public void LockToggles(bool lockToggle) {
            foreach (var tab in _tabsManager.Tabs.Cast<HeroSelectTab>()) {
                tab.SetInteractable(!lockToggle);
            }
        }

        public override void AnimateClose(Action done) {
            // The flag is set before the base close animation starts, so the content can tell that
            // the screen is closing.
            _content.IsClosing = true;
            base.AnimateClose(done);
        }

        [EventHandler]
        private void OnHeroTabClicked() {
            // The content gets the animator, container, data and disabler before InitContent, so
            // all of them are in place when InitContent calls the content's Init.
            _heroesContent.SetAnimator(_animator);
            ShareContainer(_heroesContent);
            _heroesContent.SetHeroActionData(_data, _heroDisabler);
            _heroesContent.SetShowInfoButton(_showInfoButton);
            InitContent(_heroesContent);
        }

        [EventHandler]
        private void OnHeroPartTabClicked() {
            _heroPartsContent.SetAnimator(_animator);
            ShareContainer(_heroPartsContent);
            _heroPartsContent.SetHeroActionData(_data, _heroDisabler);
            InitContent(_heroPartsContent);
        }

        [EventHandler]
        private void OnConsumableClicked() {
            _consumablesContent.SetAnimator(_animator);
            ShareContainer(_consumablesContent);
            _consumablesContent.SetHeroActionData(_data, _heroDisabler);
            InitContent(_consumablesContent);
        }

        protected void InitContent(IScreenHeroSelectContent content) {
            // Clearing the old content also nulls its ReturnHome and Refresh events, which drops
            // the subscriptions made when that content was set up.
            if (_content != null) {
                _content.Clear();
            }
            _content = content;
            _content.Init();
            _content.TryAnimate(_isDialogOpened);
            // This lambda cannot be removed on its own; it goes away when Clear nulls the event.
            _content.ReturnHome += () => ConfirmReturningHome(GotoPremiumMarket);
            _content.Refresh += OnRefreshContent;
        }

        protected override void OnOpened() {
            // OnOpened can run before any tab has set _content, and in that case nothing is
            // animated.
            if (gameObject != null && _content != null) {
                _content.TryAnimate(true);
            }
        }

        private void ConfirmReturningHome(Action callback) {
            // On the primary map the callback runs at once. Elsewhere it runs only if the player
            // confirms, after the screen closes with animation disabled and the game returns home.
            if (!_onPrimaryMap) {
                var dialog = _guiManager.ShowDialog<SimpleDialog>();
                dialog.InitYesNoDialog("goto_base_title", "goto_base_question", "goto_button", "cancel_button");
                dialog.OnYesCallback += () => {
                    DisableAnimation();
                    Close();
                    GameStateManager.ReturnHome(callback);
                };
            } else {
                callback();
            }
        }

        public void UpdateElement(string elementName) {
            _content.UpdateElement(elementName);
            UpdateTabs();
        }

        private void InitBoostButton(bool show) {
            _boostButton.SetActive(show);

            // A hidden button skips both the desaturation and the main screen update.
            if (!show) {
                return;
            }

            // A negative MercenaryCenterLevel leaves the button visible but desaturated.
            if (_dataCenter.PlayerModel.MercenaryCenterLevel < 0) {
                _boostButton.Desaturate(this, true);
            }

            SetupScreenMain();
        }

        public void OnBoostAndFuseClicked() {
            // TryCreate can return null, and the screen closes only when a dialog was created.
            var dialog = BoostHeroDialog.TryCreate(_dataCenter, _guiManager, false);
            if (dialog != null) {
                dialog.Init(null, BoostHeroDialog.DialogTab.Boost);
                Close();
            }
        }

        protected void SetupScreenMain() {
            _guiManager.TryGet<ScreenMain>(sc => sc.UpdateView());
        }

        public override void Close() {
            base.Close();
            // In the carrier preview state, the enemy clan info is fetched first and the GUI is
            // shown from its callback, so it can appear after the rest of Close has run. In every
            // other state, the player's own clan is used at once.
            if (GameStateTools.IsCarrier(GameStateManager.GameState) && GameStateTools.IsPreview(GameStateManager.GameState)) {
                _dataCenter.ClanManager.GetClanInfo(_logic.Clan.war.enemyClanId, false, info => {
                    GuiManagerTools.ShowGui(_guiManager, _dataCenter, info.clanData);
                });
            }
            else {
                GuiManagerTools.ShowGui(_guiManager, _dataCenter, _logic.Clan);
            }
            // The close callback runs before the contents are cleared and the selection events are
            // nulled.
            if (_closeCallback != null) {
                _closeCallback();
            }
            if (_content != null) {
                _content.Clear();
            }
            // _heroesContent is cleared even when another tab's content is the active one.
            if (_heroesContent != null) {
                _heroesContent.Clear();
            }
            HeroSelect = null;
            DefSelect = null;
        }

        public void NoItemsGotoClick() {
            ConfirmReturningHome(GotoPremiumMarket);
        }

        protected override void OnDispose() {
            base.OnDispose();
            // Unlike Close, disposing also detaches this screen from the content's Refresh and
            // from every watched hero.
            foreach (var hero in _heroesForChangeWatching) {
                hero.isNewChanged -= OnNewChanged;
            }
            if (_content != null) {
                _content.Refresh -= OnRefreshContent;
            }

            foreach (var hero in _heroesForChangeWatching) {
                hero.mapIdChanged -= RefreshContent;
            }
            _heroesForChangeWatching.Clear();
            // The main screen view is updated after the hero subscriptions are removed.
            SetupScreenMain();
            _closeCallback = null;
            HeroSelect = null;
        }

        private void GotoPremiumMarket() {
            // Opening the premium market is wrapped in this action so it can run either directly
            // or after the return home.
            var showScreenMarketHandler = new Action(() => 
                _guiManager.TryGetOrCreate<ScreenPlayerMarket>(DisplayMode.Screen).Init(MarketType.Premium));
            // In the carrier state, the player must confirm leaving. On yes, the screen closes
            // without animation and the market opens after returning home.
            if (GameStateTools.IsCarrier(GameStateManager.GameState)) {
                var dialog = _guiManager.ShowDialog<SimpleDialog>();
                dialog.InitYesNoDialog("goto_base_title", "goto_base_question", "goto_button", "cancel_button");
                dialog.OnYesCallback += () => {
                    DisableAnimation();
                    Close();
                    GameStateManager.ReturnHome(showScreenMarketHandler);
                };
            }
            else {
                showScreenMarketHandler();
            }
        }

        public void LockScroll(bool value) {
            _content.LockScroll(value);
        }

        public override bool OnAndroidBackButton() {
            Close();
            return true;
        }

        private void UpdateTabs() {
            foreach (var tab in _tabsManager.Tabs.Cast<HeroSelectTab>()) {
                tab.UpdateCounter();
            }
        }

        public override bool InOwnCanvas() {
            return true;
        }

        private void OnConsumableSelect(HeroBoostConsumableData data) {
            // The consumable dialog opens only if ConfirmReturningHome lets the callback run.
            ConfirmReturningHome(() => HandleConsumableAfterReturnHome(data));
        }

        private void OnHeroSelect(int heroId) {
            if (HeroSelect != null) {
                HeroSelect(heroId);
            }
        }

        private void OnDefSelect(string defId) {
            if (DefSelect != null) {
                DefSelect(defId);
            }
        }

        private void HandleConsumableAfterReturnHome(HeroBoostConsumableData data) {
            // The defaults point to the boost flow, and each later if block overrides the title,
            // text or handler, so the last matching kind wins. For example, a craftable clan
            // material first gets the fuse title and text, and then its text is replaced by the
            // clan war material tooltip when its id equals the clan consumable id.
            var isSpendClanMaterial = false;
            var isTransientBuildingBlueprint = false;
            var titleKey = "heroes_select_goto_boost_dialog_title";
            var textKey = "heroes_select_goto_boost_dialog_text";
            var okKey = "goto_button";
            var consumableDefId = data.DefId;
            var consumableDef = data.GetConsumableDef(_logic.Defs);
            // Default yes action: for anything but clan materials, and only when
            // GotoUnavailableMercCenter returns false, it closes this screen and opens
            // BoostHeroDialog on the Fuse tab for materials or on the Boost tab otherwise.
            var handler = new Action(() => {
                if (!consumableDef.IsClanMaterial() && !BoostHeroDialog.GotoUnavailableMercCenter(_dataCenter, _guiManager)) {
                    _guiManager.TryGet<ScreenHeroSelect>(screen => screen.Close());
                    _guiManager.ShowDialog<BoostHeroDialog>()
                        .Init(null, consumableDef.IsMaterial() ? BoostHeroDialog.DialogTab.Fuse : BoostHeroDialog.DialogTab.Boost);
                }
            });
            if (consumableDef.IsMaterial() || consumableDef.IsClanMaterial()) {
                // A material that cannot be crafted sends the player to the workshop craft tab
                // instead of the fuse flow.
                if (_logic.Queries.IsCraftable(consumableDefId)) {
                    titleKey = "heroes_select_goto_fuse_dialog_title";
                    textKey = "heroes_select_goto_fuse_dialog_text";
                } else {
                    titleKey = "heroes_select_goto_workshop_dialog_title";
                    textKey = "heroes_select_goto_workshop_dialog_text";
                    handler = () =>
                        TransitHandler.GoToWorkshop<ScreenHeroSelect>(_dataCenter, _guiManager,
                            consumableDefId, WorkshopDialog.WorkshopTabs.Craft);
                }
            }
            if (consumableDef.IsTransientBuildingBlueprint()) {
                titleKey = "heroes_select_goto_transient_market_title";
                textKey = "heroes_select_goto_transient_market_text";
                handler = () => TransitHandler.GoToGuerillaFacility<ScreenHeroSelect>(_dataCenter, _guiManager);
            }
            if (consumableDef.IsClanMaterial() && consumableDefId == _logic.Queries.GetClanConsumableDefId()) {
                textKey = "workshop_clanwarmaterial_tooltip";
                // With an active clan war, yes opens the clan global map; without one, the yes
                // button is disabled.
                if (_logic.Clan.war != null) {
                    handler = Evtedor.GameStateManager.OpenClanGlobalMap;
                }
                else {
                    isSpendClanMaterial = true;
                }
            }
            if (consumableDef.IsExpertiseCard() && consumableDefId == _logic.Queries.GetExpertiseCardDefId()) {
                titleKey = "heroes_select_goto_spend_expertisecard_dialog_title";
                textKey = "heroes_select_goto_spend_expertisecard_dialog_text";
                // Yes selects the first tab of this screen instead of leaving it.
                handler = () => _tabsManager.Init(0);
            }
            if (consumableDef.IsLotteryToken()) {
                titleKey = "spend_lotterytoken_dialog_title";
                textKey = "spend_lotterytoken_dialog_text";
                // When no lottery is available at the current time, the yes button is hidden.
                if (!_logic.Queries.IsAnyLotteryAvailable(_logic.TimeProvider.GetTime())) {
                    isTransientBuildingBlueprint = true;
                }
                handler = () => {
                    // The wheel lottery opens only if a BlackMarketModel item exists on the map.
                    // Otherwise a second dialog offers the "blackMarket" entry of the support
                    // market.
                    if (_dataCenter.MapModel.IsMapItemExist<BlackMarketModel>()) {
                        Close();
                        _guiManager.TryGetOrCreate<Gui.Controllers.Lottery.WheelLotteryPresentation>(DisplayMode.Screen)
                            .Init();
                    } else {
                        var dialog = _guiManager.ShowDialog<SimpleDialog>();
                        dialog.InitYesNoDialog("wheel_lottery_title", "wheel_lottery_dialog_required_black_market", "goto_button", "cancel_button");
                        dialog.OnYesCallback += () => {
                            _guiManager.TryGetOrCreate<ScreenPlayerMarket>(DisplayMode.Screen)
                            .Init(MarketType.Support, "blackMarket");
                        };
                    }
                };
            }
            if (consumableDef.IsClanHhConsumable()) {
                titleKey = "spend_clanhhconsumable_dialog_title";
                textKey = "spend_clanhhconsumable_dialog_text";
                // If headhunting is not active for the clan, the yes button is hidden.
                if (!_dataCenter.HeadhuntingModel.IsActive(_logic.Clan)) {
                    isTransientBuildingBlueprint = true;
                }
                handler = () => {
                    Close();
                    _guiManager.ShowDialog<Gui.Controllers.Clans.ClanInfoDialog>().Init(_logic.Clan, tab: 4);
                };
            }
            if (consumableDef.IsHeroAbilityCard()) {
                titleKey = "heroes_select_abilities_dialog_title";
                textKey = "heroes_select_abilities_dialog_text";
                handler = () => _tabsManager.Init(0);
            }
            if (consumableDef.IsAbilityDice()) {
                titleKey = "heroes_select_abilitieDice_dialog_title";
                textKey = "heroes_select_abilitieDice_dialog_text";
                handler = () =>
                    TransitHandler.GoToWorkshop<ScreenHeroSelect>(_dataCenter, _guiManager,
                        consumableDefId, WorkshopDialog.WorkshopTabs.Abilities);
            }
            var simpleDialog = _guiManager.ShowDialog<SimpleDialog>();
            // The no button uses the sell key and always leads to the sell dialog.
            simpleDialog.InitYesNoDialog(titleKey, textKey, okKey, "sell_button");
            // A disabled yes takes precedence over a hidden one, and the handler is attached only
            // when neither flag is set.
            if (isSpendClanMaterial) {
                simpleDialog.DisableButton(SimpleDialogControlsBlock.ButtonType.Yes);
            } else if (isTransientBuildingBlueprint) {
                simpleDialog.HideButton(SimpleDialogControlsBlock.ButtonType.Yes);
            } else {
                simpleDialog.OnYesCallback += handler;
            }
            simpleDialog.OnNoCallback += () => {
                var dialog = _guiManager.ShowDialog<SellConsumableDialog>();
                dialog.Init(data);
                // A sale rebuilds the current content through OnRefreshContent.
                dialog.Sold += OnRefreshContent;
            };
        }

        /// <summary>
        /// Rebuilds the current content in place: InitContent clears it, runs Init again, and
        /// attaches ReturnHome and Refresh again.
        /// </summary>
        private void OnRefreshContent() {
            if (_content != null) {
                _content.Refresh -= OnRefreshContent;
            }
            InitContent(_content);
        }
    }
}
