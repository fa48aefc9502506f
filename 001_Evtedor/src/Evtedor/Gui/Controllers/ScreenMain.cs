/*
 * Runs the main in-game HUD. It shows the player's level, experience, rating, resource bars,
 * builder count and shield timer, and a row of time-limited indicators for sales, offers, inbox
 * gifts and events, informers, the headhunting reward, clan war and NPC chain news. It also drives
 * the sliding battle-report and task panels. Init sets up the child widgets, subscribes to many
 * model events, then calls InitValues, UpdateView and PostInit. Most event handlers re-run an
 * Update method that rebuilds one indicator from current model state and then calls
 * CheckOffersRowActivity. Timed indicators keep an ITickEvent that refreshes them at their end
 * time, and OnDispose undoes the subscriptions, ticks and spawned objects.
 */
using System;
using Elravan.Common.Timers;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Elravan.Common;
using UnityEngine.UI;
using Assets.Scripts.Evtedor.Gui.Controllers.Elements;
using Evtedor;
using Evtedor.Ads;
using Evtedor.Clan;
using Evtedor.Common;
using Evtedor.Extension;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.BattleReports;
using Evtedor.Gui.Controllers.Clans.Headhunting;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Heroes.Select;
using Evtedor.Gui.Controllers.Inbox;
using Evtedor.Gui.Controllers.PreviewScreens;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Utils.GuiEffect;
using Evtedor.Utils;
using Evtedor.Views.Common;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using lanvetor;
using Elravan.Locale;
using Elravan.Log;
using Tooltips = Evtedor.Gui.Controllers.Elements.Tooltips;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// Main HUD screen controller, loaded from the "Gui/ScreenMain" resource.
    /// </summary>
    [Resource("Gui/ScreenMain")]
    public class ScreenMain : GuiController
    {
        /// <summary>
        /// Raised when the battle-reports or tasks panel opens, before its slide animation starts;
        /// set to null in OnDispose, which drops every outside subscriber.
        /// </summary>
        public event Action OnInfoPanelOpen;

        /// <summary>
        /// Purchase buttons and their containers; UpdateView sets which containers are visible, and
        /// UpdateBuildersButton sets whether the builders button is interactable.
        /// </summary>
        [SerializeField] 
        private Button _addButton;

        [SerializeField] 
        private Button _addRealButton;

        [SerializeField] 
        private Button _addBuildersButton;

        [SerializeField] 
        private Button _addShieldButton;

        [SerializeField] 
        private GameObject _addObject;

        [SerializeField] 
        private GameObject _addRealObject;

        [SerializeField]
        private GameObject _addBuildersObject;

        [SerializeField]
        private GameObject _addShieldObject;

        /// <summary>
        /// Shows the zero-based level plus one, so level 0 reads "1".
        /// </summary>
        [SerializeField] 
        private Text _levelLabel;

        [SerializeField] 
        private Button _levelButton;

        /// <summary>
        /// Hidden in Init.
        /// </summary>
        [SerializeField] 
        private Text _fpsLabel;

        /// <summary>
        /// Experience bar split into stages built from the level table; when the bar crosses a
        /// stage, the stage index becomes the displayed level.
        /// </summary>
        [SerializeField]
        private StagedProgressBar _exp;

        /// <summary>
        /// The six resource bars are put into _resources under string keys in InitValues; _builders
        /// is kept out of that map and shows free build threads.
        /// </summary>
        [SerializeField] 
        private ProgresBase _real;

        [SerializeField]
        private ProgresBase _builders;

        [SerializeField]
        private ProgresBase _product;

        [SerializeField]
        private ProgresBase _wood;

        [SerializeField]
        private ProgresBase _iron;

        [SerializeField]
        private ProgresBase _stone;

        [SerializeField]
        private ProgresBase _bucks;

        [SerializeField] 
        private Tooltips.LevelTooltip _levelTooltip;

        [SerializeField] 
        private Tooltips.ResourceTooltip _resourceTooltip;

        [SerializeField]
        private Tooltips.SimpleTooltip _ratingTooltip;

        /// <summary>
        /// Holds the remaining shield time, refreshed once per second while a shield is active, or
        /// a localized "none" text.
        /// </summary>
        [SerializeField]
        private Text _shieldStatusText;

        [SerializeField] 
        private GameObject _ratingObject;

        [SerializeField] 
        private Text _rating;

        /// <summary>
        /// Container that slides to x = 0 to show the battle-reports panel and to minus the prefab
        /// width to hide it.
        /// </summary>
        [SerializeField] 
        private RectTransform _battleReportsContainer;

        [SerializeField] 
        private GameObject _battleReportsPrefab;

        /// <summary>
        /// Shows the count of unviewed battle reports.
        /// </summary>
        [SerializeField] 
        private StretchCounter _battleReportsCounter;

        /// <summary>
        /// Its anchored x position is the only record of whether the tasks panel is open; see
        /// IsTasksPanelOpen.
        /// </summary>
        [SerializeField] 
        private RectTransform _tasksContainer;

        [SerializeField]
        private Text _nameText;

        /// <summary>
        /// Template cloned by CreateSaleIndicator; each clone takes the template's sibling index in
        /// the offers row.
        /// </summary>
        [SerializeField]
        private OfferIndicator _saleItemPrefab;

        /// <summary>
        /// Template cloned by GetInboxIndicator; clones are put first in the offers row.
        /// </summary>
        [SerializeField]
        private OfferIndicator _inboxIndicatorPrefab;

        [SerializeField]
        private InboxGiftIndicator _inboxGift;

        [SerializeField]
        private InboxInformersIndicator _inboxInformers;

        [SerializeField]
        private HeadhuntingFinalRewardIndicator _headhuntingFinalReward;

        [SerializeField]
        private OfferIndicator _localOffer;

        [SerializeField]
        private OfferIndicator _globalOffer;

        [SerializeField]
        private OfferIndicator _npcChainItem;

        [SerializeField]
        private ClanWarIndicator _clanWar;

        /// <summary>
        /// Visible only while some indicator in it is active and no hero-select, market or
        /// contracts screen is open; see CheckOffersRowActivity.
        /// </summary>
        [SerializeField]
        private GameObject _offersRow;

        [SerializeField]
        private GameObject _secondOffersRow;

        /// <summary>
        /// Glow material used both to highlight resource bars and to mark a pending clan war
        /// challenge.
        /// </summary>
        [SerializeField]
        private Material _glowClanWarMaterial;

        /// <summary>
        /// Replaces the experience bar image while in preview mode; passing null restores the
        /// normal image.
        /// </summary>
        [SerializeField]
        private Sprite _previewExpSprite;

        [SerializeField] 
        private GameObject _offerwall;

        [SerializeField] 
        private TaskListMediator _taskList;

        [SerializeField] private SpritesMap _sprites;
        
        [SerializeField]
        private GameObject _battleReportsMask;

        [SerializeField] 
        private GameObject _tasksMask;

        /// <summary>
        /// Spawned inbox indicators keyed by the message object, so a message gets at most one
        /// indicator.
        /// </summary>
        private readonly Dictionary<InboxMessage, OfferIndicator> _inboxIndicators 
            = new Dictionary<InboxMessage, OfferIndicator>();

        /// <summary>
        /// Spawned sale indicators mapped to the action run when that indicator is clicked;
        /// UpdateSales rebuilds the whole map each time.
        /// </summary>
        private readonly Dictionary<OfferIndicator, Action> _saleIndicators = new Dictionary<OfferIndicator, Action>();
        /// <summary>
        /// Resource bars by key ("product", "bucks", "wood", "stone", "iron", "real"); model events
        /// use the same keys.
        /// </summary>
        private readonly Dictionary<string, ProgresBase> _resources = new Dictionary<string, ProgresBase>();
        /// <summary>
        /// Set at the end of InitValues so later calls only refresh the resource bars and do not
        /// subscribe again.
        /// </summary>
        private bool _isValuesInited;
        /// <summary>
        /// Last level shown; -1 means none has been shown yet, so the first OnLvlChanged always
        /// writes the label.
        /// </summary>
        private int _curLevel = -1;
        private Action _saleButtonHandler;

        /// <summary>
        /// One pending refresh per timed indicator; each is disposed before a new one is scheduled
        /// and again in OnDispose.
        /// </summary>
        private ITickEvent _localPackTick;
        private ITickEvent _globalPackTick;
        private ITickEvent _clanWarTick;
        private ITickEvent _giftTick;
        private ITickEvent _informersTick;

        /// <summary>
        /// Hidden by UpdateView while the player is in their own mine.
        /// </summary>
        [SerializeField]
        private GameObject[] _mineRestrictionObjects = { };

        public TaskListMediator TaskList { get { return _taskList; } }

        private Tooltips.Tooltip[] _tooltips;
        /// <summary>
        /// Found on first use, inactive children included, and then cached; OnDispose destroys the
        /// cached tooltips.
        /// </summary>
        private Tooltips.Tooltip[] Tooltips { get { return _tooltips ?? (_tooltips = GetComponentsInChildren<Tooltips.Tooltip>(true)); } }

        /// <summary>
        /// Seconds a resource glow stays on before ResetResourcesHiglight removes it.
        /// </summary>
        private float _resHighlightDuration = 5f;
        /// <summary>
        /// Reports whether an NPC chain event has a matching inbox message; its newsChanged event
        /// drives UpdateNpcChainIndicator.
        /// </summary>
        private NpcChainNewsWatcher _npcChainNewsWatcher = new NpcChainNewsWatcher();

        /// <summary>
        /// One-time setup of resource bars, experience stages and player-model subscriptions; any
        /// later call only refreshes the resource bars.
        /// </summary>
        private void InitValues()
        {
            if (_isValuesInited)
            {
                UpdateResourcesProgress();
                return;
            }

            _npcChainNewsWatcher.Init(_dataCenter);
            _npcChainNewsWatcher.newsChanged += UpdateNpcChainIndicator;

            // Cleared first because Dictionary.Add throws on a key that is already present.
            _resources.Clear();
            _resources.Add("product", _product);
            _resources.Add("bucks", _bucks);
            _resources.Add("wood", _wood);
            _resources.Add("stone", _stone);
            _resources.Add("iron", _iron);
            _resources.Add("real", _real);

            // Stages start at 0 and add each level's exp in table order; a table with exp 100 and
            // 250 gives stages [0, 100, 250].
            List<int> expStages = new List<int> {0};
            foreach (PlayerLevelDef playerLevelDef in _logic.Defs.playerLevelsTable)
            {
                expStages.Add(playerLevelDef.exp);
            }

            _exp.SetCapacityStages(expStages.ToArray());
            // Crossing a stage calls OnProgressBarLevelChanged and then OnLvlChanged, so the level
            // label follows the bar.
            _exp.OnStageCapacityChanged += OnProgressBarLevelChanged;

            _dataCenter.PlayerModel.ResourceChanged += OnResourceChanged;
            _dataCenter.PlayerModel.NameChanged += InitName;
            _dataCenter.PlayerModel.ExpChanged += OnExpChanged;
            _dataCenter.PlayerModel.RatingChanged += OnRatingChanged;
            _dataCenter.PlayerModel.ResourceLimitChanged += OnResourceLimitChanged;
            _dataCenter.BattleReportsManager.ReportsCountChanged += UpdateNewBattleReportsCount;
            _dataCenter.InformersModel.InformersChanged += UpdateInformers;
            _dataCenter.HeadhuntingModel.ResultChanged += OnResultChanged;
            _dataCenter.HeadhuntingModel.RewardExpired += OnRewardExpired;
            _dataCenter.HeadhuntingModel.FinalRewardCollectedChanged += OnFinalRewardCollectedChanged;
            
            
            // Pushes the current level, experience and rating once, because the subscriptions
            // above only report later changes.
            OnLvlChanged(_dataCenter.PlayerModel.Level);
            _exp.SetValue(_dataCenter.PlayerModel.Experience, false);
            OnRatingChanged(_dataCenter.PlayerModel.BattleRating);

            UpdateNewBattleReportsCount();
            UpdateResourcesProgress();

            _isValuesInited = true;
        }

        public void TryShowMissionTooltipByQuestId(string questId)
        {
            _taskList.TryShowMissionByQuestId(questId);
        }

        /// <summary>
        /// Sets each bar's capacity and amount from the player model, or hides it when the resource
        /// is not available to the player. It works on a copy of the keys. It only ever hides bars;
        /// OnResourceLimitChanged is what shows a bar again.
        /// </summary>
        private void UpdateResourcesProgress()
        {
            string[] keys = new string[_resources.Count];
            _resources.Keys.CopyTo(keys, 0);
            IEnumerable<string> availableResources = _dataCenter.PlayerModel.GetAvailableResources();
            foreach (string key in keys)
            {
                var res = _resources[key];
                // "real" is kept whenever the available list exists, even if the list leaves it
                // out; if the list is null, every bar is hidden, "real" included.
                if (availableResources != null && (availableResources.Contains(key) || key == "real"))
                {
                    res.SetCapacity(_dataCenter.PlayerModel.GetCapacity(key));
                    res.SetValue(_dataCenter.PlayerModel.GetResource(key), true);
                }
                else
                {
                    res.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// In preview, shows another player's name and level (level 4 shows "5", null shows an
        /// empty label), disables the level button and shows the rating only when one is given.
        /// Otherwise it restores the player's own name, level and rating.
        /// </summary>
        public void SetPreviewMode(bool isPreview, string userName,
            int? level, int? rating = null)
        {
            InitName(isPreview ? userName : _dataCenter.PlayerModel.Name);
            if (!isPreview)
            {
                _levelButton.enabled = true;
                OnRatingChanged(_dataCenter.PlayerModel.BattleRating);
            }
            else
            {
                _levelButton.enabled = false;
            }
            
            _exp.SetImage(isPreview ? _previewExpSprite : null);
            // Outside preview, the label is rebuilt from _curLevel, the last level passed to
            // OnLvlChanged.
            _levelLabel.text = isPreview ? (level.HasValue ? (level.Value + 1).ToString() : string.Empty) : ((_curLevel + 1).ToString());

            // In preview, the rating block is hidden unless a rating is passed; outside preview, a
            // passed rating still overwrites the text set just above.
            _ratingObject.SetActive(!isPreview || rating.HasValue);
            if (rating.HasValue)
            {
                _rating.text = rating.Value.ToString();
            }
        }

        /// <summary>
        /// Accepts a null collection and skips null entries.
        /// </summary>
        private void EnableObjects(IEnumerable<GameObject> objects, bool enable)
        {
            if (objects == null)
                return;

            foreach (var obj in objects)
            {
                if (obj != null)
                    obj.SetActive(enable);
            }
        }

        private void InitName(string userName)
        {
            _nameText.text = userName;
        }

        private bool _subcribeOnClanPerkChange = false;
        /// <summary>
        /// The clan whose perk events are subscribed, kept so Unsubscribe removes the handlers from
        /// that same object.
        /// </summary>
        private ClanData _subscribedClan;
        private AdWatcher _adWatcher;

        /// <summary>
        /// Subscribes to perk changes of the current clan; does nothing when the player has no
        /// clan.
        /// </summary>
        private void SubscribeOnClanPerkChange()
        {
            if (_logic.Clan == null || _subcribeOnClanPerkChange)
                return;
            
            _subscribedClan = _logic.Clan;
            _subscribedClan.perkGradeResearchChanged += OnPerkGradeResearchChanged;
            _subscribedClan.perksTreesChanged += OnPerksTreesChanged;
        }

        /// <summary>
        /// Removes the perk handlers from the stored clan and clears the stored reference.
        /// </summary>
        private void UnsubscribeOnClanPerkChange()
        {
            if (_logic.Clan == null || _subscribedClan == null)
                return;
            
            _subscribedClan.perkGradeResearchChanged -= OnPerkGradeResearchChanged;
            _subscribedClan.perksTreesChanged -= OnPerksTreesChanged;

            _subscribedClan = null;
            _subcribeOnClanPerkChange = false;
        }

        /// <summary>
        /// Perk changes can alter resource capacities, so the bars are recomputed.
        /// </summary>
        private void OnPerksTreesChanged(DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>> tree)
        {
            UpdateResourcesProgress();
        }

        private void OnPerkGradeResearchChanged(PerkGradeResearch perkGradeResearch)
        {
            UpdateResourcesProgress();
        }

        /// <summary>
        /// Full setup, called by the screen's owner. Handlers are removed before they are added so
        /// a repeat call leaves one copy of each. InitValues must run before UpdateView, because
        /// UpdateView reads the bars that InitValues registers. PostInit runs last.
        /// </summary>
        public void Init()
        {
            // The indicator widgets get the time provider first because later Update calls give
            // them end times to count down to.
            _clanWar.Init(_logic.TimeProvider);
            _inboxGift.Init(_logic.TimeProvider);
            _inboxInformers.Init(_logic.TimeProvider, _guiManager);
            _headhuntingFinalReward.Init(_logic.TimeProvider);

            InitName(_dataCenter.PlayerModel.Name);

            SubscribeOnClanPerkChange();
            
            InitValues();

            _dataCenter.Tutorial.TutorStageStarted -= UpdateView;
            _dataCenter.Tutorial.TutorStageStarted += UpdateView;
            _dataCenter.Tutorial.TutorEnded -= UpdateView;
            _dataCenter.Tutorial.TutorEnded += UpdateView;

            _dataCenter.MapModel.OnMapModelInited -= OnMapModelInited;
            _dataCenter.MapModel.OnMapModelInited += OnMapModelInited;
            _dataCenter.MapModel.BuildThreadsChanged -= OnBuildThreadsChanged;
            _dataCenter.MapModel.BuildThreadsChanged += OnBuildThreadsChanged;
            // The handler ignores its arguments; -1 and null just pull the current thread counts
            // into the builders bar.
            OnBuildThreadsChanged(-1, null);

            _dataCenter.SalesModel.Updated -= UpdateSales;
            _dataCenter.SalesModel.Updated += UpdateSales;

            // Tooltips start hidden and are shown only by the click handlers.
            _levelTooltip.gameObject.SetActive(false);
            _resourceTooltip.gameObject.SetActive(false);
            _ratingTooltip.gameObject.SetActive(false);

            UpdateView();

            _logic.ClanChanged += OnClanChanged;
            // Applies the current clan straight away, null included, so the clan war and
            // headhunting indicators are correct from the start.
            OnClanChanged(_logic.Clan);
            
            _taskList.Init(_dataCenter, _logic, _guiManager, this);
            
            // Offers sit in three levels: the whole current map, each tier map, and each slot. All
            // three levels are subscribed so that replacing any of them refreshes the offers.
            _logic.Data.self.offers.currentChanged += OnCurrentOffersChanged;
            if (_logic.Data.self.offers.current != null)
            {
                _logic.Data.self.offers.current.ItemChanged += OnSlotsDataChanged;
                foreach (var key in _logic.Data.self.offers.current.Keys)
                {
                    _logic.Data.self.offers.current[key].ItemChanged += OnCurrentOfferChanged;
                }
            }

            if (_logic.Data.self.missions.currentMissions != null)
            {
                _logic.Data.self.missions.currentMissions.ItemChanged += OnMissionItemChanged;
                // The "event" mission may already exist, so its handler runs once to attach the
                // finished-state listener.
                if (_logic.Data.self.missions.currentMissions.ContainsKey("event"))
                {
                    OnMissionItemChanged("event", _logic.Data.self.missions.currentMissions["event"]);
                }
            }

            _logic.VideoRewardReceived -= OnLogicOnVideoRewardReceived;
            _logic.VideoRewardReceived += OnLogicOnVideoRewardReceived;


            _dataCenter.SalesModel.ResourceSaleChanged -= OnResourceSaleChanged;
            _dataCenter.SalesModel.ResourceSaleChanged += OnResourceSaleChanged;

            _dataCenter.InboxModel.OnMessagesChanged -= UpdateInboxIndicators;
            _dataCenter.InboxModel.OnMessagesChanged += UpdateInboxIndicators;

            _dataCenter.NpcChainsModel.NpcChainChanged -= OnNpcChainChanged;
            _dataCenter.NpcChainsModel.NpcChainChanged += OnNpcChainChanged;

            // Dragging either map camera closes the battle-reports and tasks panels.
            CameraManager.Instance.GetCamera(CameraType.LocalIsland).DragStarted += CloseInfoPanels;
            CameraManager.Instance.GetCamera(CameraType.GlobalMap).DragStarted += CloseInfoPanels;
            
            // The watcher gets UpdateOfferwallButton as its callback, and the button state is also
            // set right away.
            _adWatcher = new AdWatcher(AdsManager.AdPlacements.MainScreenOfferwall, UpdateOfferwallButton);
            UpdateOfferwallButton();
            _fpsLabel.gameObject.SetActive(false);
            
            _guiManager.OnGuiStackChanged += OnGuiStackChanged;

            _dataCenter.BuffModel.OnBuffChanged += OnBuffChanged;
            
            PostInit();
        }

        /// <summary>
        /// Handles a video reward by its ad content option id. Only a "BuildingSpeedup" option
        /// shows a message, which gives the speedup span as formatted time; unknown ids are
        /// ignored.
        /// </summary>
        private void OnLogicOnVideoRewardReceived(string s)
        {
            AdContentOptionDef cof = _logic.Defs.ads.adContentOptions.FirstOrDefault(a => a.id == s);
            if (cof != null && cof.placementType == "BuildingSpeedup")
            {
                _guiManager.ShowMessage(Locale.TryGet("building_speedup_complete", Converter.MsToFormatedString((long)cof.speedupSpan.Value, false, false, false)));    
            }
            
        }

        /// <summary>
        /// Puts the glow material on each listed resource bar, ignoring amounts and keys that have
        /// no bar. Each call starts its own timer, and each timer clears the glow on all bars when
        /// it fires.
        /// </summary>
        public void HiglightResources(Dictionary<string, int> resources)
        {
            foreach (string resourceType in resources.Keys)
            {
                if (_resources.ContainsKey(resourceType))
                {
                    // The effect is reset before the material is applied so a bar that is already
                    // glowing does not stack effects.
                    GuiEffect.Reset(_resources[resourceType].gameObject, this);
                    GuiEffect.SetCustomMaterial(_resources[resourceType].gameObject, this, _glowClanWarMaterial, true);
                }
            }
            StartCoroutine(ResetResourcesHiglight());
        }

        private IEnumerator ResetResourcesHiglight()
        {
            yield return new WaitForSeconds(_resHighlightDuration);
            // Unity's overloaded null check is false once this component is destroyed, so the
            // reset is skipped if the screen went away during the wait.
            if (this != null && gameObject != null && _resources != null)
            {
                foreach (string resourceType in _resources.Keys)
                {
                    GuiEffect.Reset(_resources[resourceType].gameObject, this);
                }
            }
        }

        /// <summary>
        /// Runs on clan change and once at Init. It refreshes the bars because capacities may
        /// depend on clan perks, and moves the perk subscription to the new clan. With no clan it
        /// only updates the headhunting and clan war indicators; otherwise it subscribes to war
        /// events and applies the current war.
        /// </summary>
        private void OnClanChanged(ClanData clanData)
        {
            UpdateResourcesProgress();

            UnsubscribeOnClanPerkChange();
            SubscribeOnClanPerkChange();

            if (clanData == null)
            {
                UpdateHeadhuntingFinalReward();
                UpdateClanWarIndicator();
                return;
            }
            clanData.warChanged -= OnClanWarChanged;
            clanData.warChanged += OnClanWarChanged;
            clanData.warInvitationChanged -= ClanDataOnWarInvitationChanged;
            clanData.warInvitationChanged += ClanDataOnWarInvitationChanged;
            OnClanWarChanged(clanData.war);
        }

        private void ClanDataOnWarInvitationChanged(ClanWarInvitation clanWarInvitation)
        {
            UpdateClanWarIndicator();
        }

        /// <summary>
        /// Attaches the stage listener to the clan's current war, if any, and redraws the clan war
        /// indicator.
        /// </summary>
        private void OnClanWarChanged(ClanWarData war)
        {
            if (_logic.Clan.war != null)
            {
                _logic.Clan.war.stageChanged -= OnWarStageChanged;
                _logic.Clan.war.stageChanged += OnWarStageChanged;
            }
            UpdateClanWarIndicator();
        }

        private void OnWarStageChanged(ClanWarStage stage)
        {
            if (_logic.Clan.war != null)
            {
                UpdateClanWarIndicator();
            }
        }

        /// <summary>
        /// Runs PostInit again once outside initialization is done.
        /// </summary>
        public void OnInitializerDone()
        {
            PostInit();
        }

        /// <summary>
        /// Hooks the tutorial dialog event, which closes the info panels, and starts the shield
        /// display; both steps are safe to repeat.
        /// </summary>
        private void PostInit()
        {
            if (_dataCenter.Tutorial != null)
            {
                _dataCenter.Tutorial.OnDialogShow -= OnTutorialDialogShow;
                _dataCenter.Tutorial.OnDialogShow += OnTutorialDialogShow;
            }

            InitShieldStatus();
        }

        /// <summary>
        /// Recomputes everything that depends on the game state. For example, during a fight the
        /// real and shield purchase buttons are hidden, and the builders bar is shown only on the
        /// player's primary owned location.
        /// </summary>
        public void UpdateView()
        {
            bool isFight = GameStateTools.IsFight(GameStateManager.GameState);
            bool isLocation = GameStateTools.IsLocation(GameStateManager.GameState);
            bool isPrimaryLocation = isLocation && _dataCenter.MapModel.IsPrimaryOwnedMap();
            bool isGlobalMap = GameStateTools.IsGlobalMap(GameStateManager.GameState);
            bool isOurMine = GameStateTools.IsOurMine(GameStateManager.GameState);
            
            EnableObjects(_mineRestrictionObjects, !isOurMine);

            // The generic add button shows on the primary location, the global map or the player's
            // own mine.
            _addObject.SetActive(isPrimaryLocation || isGlobalMap || isOurMine);
            _addRealObject.SetActive(!isFight);
            _addShieldObject.SetActive(!isFight);
            _builders.gameObject.SetActive(isPrimaryLocation);
            UpdateBuildersButton();
            UpdateGift();
            UpdateInformers();
            UpdateHeadhuntingFinalReward();
            UpdateOffers();
            UpdateInboxIndicators();
            UpdateSales();
            UpdateClanWarIndicator();
            UpdateNpcChainIndicator();
            UpdateOfferwallButton();
        }

        /// <summary>
        /// Shows the offers row only when at least one indicator in it is active; both rows are
        /// hidden while hero select, market or contracts is open. It returns early once this screen
        /// or the GUI manager is gone.
        /// </summary>
        private void CheckOffersRowActivity()
        {
            if (this == null || gameObject == null || _guiManager == null)
                return;
            
            bool heroState = _guiManager.TryGet<ScreenHeroSelect>() == null && 
                             _guiManager.TryGet<ScreenMarket>() == null &&
                             _guiManager.TryGet<ScreenContracts>() == null;
            
            _offersRow.SetActive(heroState &&
              (_inboxGift.gameObject.activeSelf ||
             _inboxInformers.gameObject.activeSelf ||
            _headhuntingFinalReward.gameObject.activeSelf ||
            _localOffer.gameObject.activeSelf ||
            _globalOffer.gameObject.activeSelf ||
            _clanWar.gameObject.activeSelf ||
            _npcChainItem.gameObject.activeSelf ||
            _saleIndicators.Keys.Any(ind => ind != null && ind.gameObject != null && ind.gameObject.activeSelf) ||
            _inboxIndicators.Values.Any(ind => ind != null && ind.gameObject != null && ind.gameObject.activeSelf)));
            
            _secondOffersRow.SetActive(heroState);
        }
        

        /// <summary>
        /// Adds an indicator for a running resource sale, counting down to the sale end time;
        /// clicking it opens the resource sale dialog.
        /// </summary>
        private void UpdateResourceSaleIndicator()
        {
            if (!_dataCenter.SalesModel.IsResourceSaleActive())
                return;

            var indicator = CreateSaleIndicator();
            indicator.Init(_sprites.GetSprite("sale_resources"), _logic.Data.self.resourceSale.endTime, _logic.TimeProvider);
            indicator.SetIconNativeSize();

            _saleIndicators.Add(indicator, () =>
            {
                _guiManager.ShowDialog<ResourceSaleDialog>().Init();
            });
        }

        /// <summary>
        /// Adds an indicator for a running gem sale; a missing end time is passed as 0, and
        /// clicking goes to the gem sale in the market.
        /// </summary>
        private void UpdateGemSaleIndicator()
        {
            SaleData gemSale = _dataCenter.SalesModel.GetActiveGemSale();
            if (gemSale == null)
                return;

            var indicator = CreateSaleIndicator();
            indicator.Init(_sprites.GetSprite("sale_gem"), gemSale.type.gem.gemEndTime ?? 0, _logic.TimeProvider);
            _saleIndicators.Add(indicator, OnGemSaleClicked);
        }

        /// <summary>
        /// Adds an indicator for a sale only if the inbox holds a message with the sale's id. The
        /// countdown ends at start plus duration, so start 1000 and duration 600 end at 1600.
        /// Clicking opens that inbox message.
        /// </summary>
        private void UpdateSaleIndicator(SaleData saleData, string spriteName)
        {
            if (saleData == null)
                return;

            if (!_dataCenter.InboxModel.GetAllMessageIds().Contains(saleData.id))
            {
                return;
            }
            
            var indicator = CreateSaleIndicator();
            indicator.Init(_sprites.GetSprite(spriteName), saleData.startTime + saleData.duration, _logic.TimeProvider);

            _saleIndicators.Add(indicator, () =>
            {
                OnUpgradeSaleClicked(saleData.id);
            });
        }

        /// <summary>
        /// Destroys all sale indicators, then rebuilds one for each running sale. Outside the
        /// primary location none are rebuilt.
        /// </summary>
        private void UpdateSales()
        {
            DestroySaleIndicators();

            if (!IsPrimaryLocation())
                return;
            
            var salesModel = _dataCenter.SalesModel;
            UpdateResourceSaleIndicator();
            UpdateGemSaleIndicator();
            UpdateSaleIndicator(salesModel.GetActiveUpgradeSale(), "sale_upgrade");
            UpdateSaleIndicator(salesModel.GetActiveResearchSale(), "sale_research");
            UpdateSaleIndicator(salesModel.GetActiveSkillRerandomSale(), "sale_skills");
            UpdateSaleIndicator(salesModel.GetActiveCraftSale(), "sale_craft");
            CheckOffersRowActivity();
        }

        /// <summary>
        /// Clones the sale template into the offers row and gives the clone the template's position
        /// among its siblings.
        /// </summary>
        private OfferIndicator CreateSaleIndicator()
        {
            var indicator = _saleItemPrefab.gameObject.InstantiateInParent<OfferIndicator>(_offersRow, false);
            indicator.gameObject.transform.SetSiblingIndex(_saleItemPrefab.transform.GetSiblingIndex());
            return indicator;
        }

        /// <summary>
        /// Disposes each indicator before destroying its object, then empties the map so it matches
        /// the destroyed set.
        /// </summary>
        private void DestroySaleIndicators()
        {
            foreach (var indicator in _saleIndicators.Keys)
            {
                indicator.Dispose();
                Destroy(indicator.gameObject);
            }
            _saleIndicators.Clear();
        }

        private void UpdateInformersCounter()
        {
            InformersModel model = _dataCenter.InformersModel;

            _inboxInformers.UpdateCounter(model.InformersCount, model.InformersNeeded);
        }
        
        /// <summary>
        /// Cancels the pending refresh, then shows the informers indicator while the informers
        /// event is running. Because &amp;&amp; binds tighter than ||, it is hidden during the
        /// tutorial, and also off the primary owned map unless the state is the global map. While
        /// the event runs, a tick at its end time calls this method again, and that call hides the
        /// indicator.
        /// </summary>
        public void UpdateInformers()
        {
            DisposeTick(ref _informersTick);

            if (_dataCenter.Tutorial != null && _dataCenter.Tutorial.IsTutorActive || 
                !_dataCenter.MapModel.IsPrimaryOwnedMap() && GameStateManager.GameState != GameState.GlobalMap )
            {
                _inboxInformers.gameObject.SetActive(false);
                CheckOffersRowActivity();
                return;
            }

            bool active = _logic.Queries.IsInformersEventActive(_logic.TimeProvider.GetTime());
            if (active)
            {
                UpdateInformersCounter();

                double endTime = _logic.Data.self.informers.endTime;
                _inboxInformers.gameObject.SetActive(true);
                _inboxInformers.SetEndTime((long)endTime);

                _informersTick = _logic.GlobalTicks.AddAt(endTime, UpdateInformers);
            }
            else
            {
                _inboxInformers.gameObject.SetActive(false);
            }

            CheckOffersRowActivity();
        }

        /// <summary>
        /// Shows the headhunting reward indicator while the user can claim it, counting down to its
        /// expiry.
        /// </summary>
        private void UpdateHeadhuntingFinalReward()
        {
            HeadhuntingModel headhuntingModel = _dataCenter.HeadhuntingModel;
            _headhuntingFinalReward.gameObject.SetActive(headhuntingModel.CanUserTakeReward());
            _headhuntingFinalReward.SetEndTime(headhuntingModel.GetRewardExpireTime());
        }
        
        /// <summary>
        /// Shows the gift indicator for the reward message that expires first, and schedules a new
        /// run at that time. Messages ending at 5000 and 3000 show 3000; at 3000 the next run moves
        /// on to whatever remains. It is hidden during the tutorial and off the primary owned map.
        /// </summary>
        public void UpdateGift()
        {
            DisposeTick(ref _giftTick);

            if (_dataCenter.Tutorial != null && _dataCenter.Tutorial.IsTutorActive || !_dataCenter.MapModel.IsPrimaryOwnedMap())
            {
                _inboxGift.gameObject.SetActive(false);
                CheckOffersRowActivity();
                return;
            }

            List<InboxMessage> rewards = _dataCenter.InboxModel.GetItems().Where(i => i.reward != null).ToList();
            if (rewards.Count > 0)
            {
                rewards.Sort((i1, i2) => (i1.time + i1.duration).CompareTo(i2.time + i2.duration));
                InboxMessage top = rewards[0];
                double endTime = top.time + top.duration;
                _inboxGift.gameObject.SetActive(true);
                _inboxGift.SetEndTime((long)endTime);

                _giftTick = _logic.GlobalTicks.AddAt(endTime, UpdateGift);
            }
            else
            {
                _inboxGift.gameObject.SetActive(false);
            }

            CheckOffersRowActivity();
        }

        /// <summary>
        /// Chooses between a clan war challenge and a running war. The indicator is hidden off the
        /// primary owned map unless on the global map, and also when there is neither a war nor an
        /// unexpired invitation. A challenge takes priority over a war.
        /// </summary>
        private void UpdateClanWarIndicator()
        {
            bool isPrimaryLocation = _dataCenter.MapModel.IsPrimaryOwnedMap();
            bool clanHasWar = _logic.Clan != null && _logic.Clan.war != null;
            bool clanHasChallenge =
                _logic.Clan != null &&
                _logic.Clan.warInvitation != null &&
                _logic.TimeProvider.GetTime() < _logic.Clan.warInvitation.expireTime;
            
            if ((!isPrimaryLocation && !GameStateTools.IsGlobalMap(GameStateManager.GameState)) || 
                (!clanHasWar && !clanHasChallenge))
            {
                _clanWar.gameObject.SetActive(false);
                CheckOffersRowActivity();
                return;    
            }
            
            _clanWar.gameObject.SetActive(true);

            if (_clanWarTick != null)
            {
                _clanWarTick.Dispose();
                _clanWarTick = null;
            }

            // A challenge glows, hides itself at the invitation's expiry, and stays visible only
            // to members whose role can manage wars.
            if (clanHasChallenge)
            {
                ClanMemberRole role = ClanMemberRole.Create(_logic.Data.self.clanRole);
                
                _clanWarTick = _logic.GlobalTicks.AddAt(_logic.Clan.warInvitation.expireTime, () => { _clanWar.gameObject.SetActive(false); } );

                _clanWar.SetText(Locale.TryGet("clan_war_challenge"));
                _clanWar.SetMaterial(_glowClanWarMaterial);
                CheckOffersRowActivity();
                _clanWar.gameObject.SetActive(role.CanManageWar());
                return;
            }

            // A running war counts down to the end time that the war computes from the clan war
            // defs, and the indicator hides when that time arrives.
            if (clanHasWar)
            {
                _clanWar.gameObject.SetActive(true);
                var endTimeSec = _logic.Clan.war.GetWarEndTime(_logic.Defs.clanWar);
                _clanWarTick = _logic.GlobalTicks.AddAt(endTimeSec, () => { _clanWar.gameObject.SetActive(false); });
                _clanWar.SetEndTime(endTimeSec);
            }
            CheckOffersRowActivity();
        }

        /// <summary>
        /// The map model may be rebuilt, so the build-thread handler is attached again and the
        /// builders bar refreshed.
        /// </summary>
        private void OnMapModelInited()
        {
            _dataCenter.MapModel.BuildThreadsChanged -= OnBuildThreadsChanged;
            _dataCenter.MapModel.BuildThreadsChanged += OnBuildThreadsChanged;
            OnBuildThreadsChanged(-1, null);
        }

        /// <summary>
        /// Only the first builders base is checked; the button is interactable only if that base
        /// can be upgraded and the game is in a location state.
        /// </summary>
        private void UpdateBuildersButton()
        {
            List<BuildersBaseModel> buildersBases = _dataCenter.MapModel.GetMapItems<BuildersBaseModel>(); 
            bool buildersBaseExists = buildersBases != null && buildersBases.Count > 0 && buildersBases[0].IsUpgradable && GameStateTools.IsLocation(GameStateManager.GameState);
            _addBuildersButton.interactable = buildersBaseExists;
        }

        /// <summary>
        /// When the whole current-offers map is replaced, the new map gets the tier handler and the
        /// offers are redrawn.
        /// </summary>
        private void OnCurrentOffersChanged(DispatchingDictionary<string, DispatchingDictionary<string, OfferData, OfferData>, DispatchingDictionary<string, OfferData, OfferData>> data)
        {
            if (data != null)
            {
                data.ItemChanged += OnSlotsDataChanged;
            }
            UpdateOffers();
        }

        /// <summary>
        /// A replaced tier map gets the slot handler, so changes inside it also refresh the offers.
        /// </summary>
        private void OnSlotsDataChanged(string tier, DispatchingDictionary<string, OfferData, OfferData> data)
        {
            UpdateOffers();
            if (data != null)
            {
                data.ItemChanged += OnCurrentOfferChanged;
            }
        }

        /// <summary>
        /// Redraws the offers, and when the changed slot now holds a "newHero" offer, opens the
        /// offer dialog for that tier and slot.
        /// </summary>
        private void OnCurrentOfferChanged(string slot, OfferData data)
        {
            UpdateOffers();
            if (data != null && (data.type == "newHero"))
            {
                _guiManager.ShowDialog<OfferDialog>().InitLocal(data.tier, slot);
            }
        }

        /// <summary>
        /// Only the "event" mission matters; its finished-state handler is re-attached without
        /// duplicates, then the inbox indicators are recomputed.
        /// </summary>
        private void OnMissionItemChanged(string type, MissionState missionState)
        {
            if (type != "event")
                return;
            if (missionState != null)
            {
                missionState.finishedChanged -= OnEventMissionFinishedChanged;
                missionState.finishedChanged += OnEventMissionFinishedChanged;
            }
            UpdateInboxIndicators();
        }

        private void OnEventMissionFinishedChanged(bool finished)
        {
            UpdateInboxIndicators();
        }

        /// <summary>
        /// Shows the active local offer that ends soonest (end times 900 and 400 show 400) and the
        /// first active global offer. The global indicator uses the icon from offer settings only
        /// when a global offer exists.
        /// </summary>
        private void UpdateOffers()
        {
            long time = _logic.TimeProvider.GetTime();
            OfferData[] localOffers = _logic.Queries.GetActiveLocalOffers(time);
            OfferData[] globalOffers = _logic.Queries.GetActiveGlobalOffers(time);

            UpdateOffer(null, localOffers.Length > 0 ? localOffers.OrderBy(o => o.endTime).First() : null, _localOffer, ref _localPackTick);

            var globalTierIcon = globalOffers.Length > 0 && _logic.Defs.offerSettings.global.icon != null ? _logic.Defs.offerSettings.global.icon : null;

            // For now we can only have one global offer.
            UpdateOffer(globalTierIcon, globalOffers.FirstOrDefault(), _globalOffer, ref _globalPackTick);
            CheckOffersRowActivity();
        }

        /// <summary>
        /// On the primary location, rebuilds the sale indicators and opens the resource sale dialog
        /// if a sale is now running and the tutorial is not active.
        /// </summary>
        private void OnResourceSaleChanged()
        {
            if (!IsPrimaryLocation())
                return;

            UpdateSales();

            if (_dataCenter.SalesModel.IsResourceSaleActive() && !_dataCenter.Tutorial.IsTutorActive)
            {
                _guiManager.ShowDialog<ResourceSaleDialog>().Init();
            }
        }

        /// <summary>
        /// Keeps one indicator for each "event" inbox message whose window contains the current
        /// time, where the window runs from time up to but not including time plus duration. A
        /// message at 100 with duration 50 counts from 100 to 149. Off the primary location, or
        /// during the tutorial, all inbox indicators are removed.
        /// </summary>
        private void UpdateInboxIndicators()
        {
            if (!IsPrimaryLocation() || (_dataCenter.Tutorial != null && _dataCenter.Tutorial.IsTutorActive))
            {
                foreach (var message in new List<InboxMessage>(_inboxIndicators.Keys))
                {
                    DestroyInboxIndicator(message);
                }
                CheckOffersRowActivity();
                return;
            }
            long time = _logic.TimeProvider.GetTime();
            var createIndicators = _dataCenter.InboxModel.GetItems()
                .Where(m => m.type == "event" && m.time <= time && time < m.time + m.duration).ToList();

            // Destroy expired indicators
            var itemsToDilete = new List<InboxMessage>(_inboxIndicators.Keys);
            foreach (var item in itemsToDilete)
            {
                if (!createIndicators.Contains(item))
                {
                    DestroyInboxIndicator(item);
                }
            }

            // Update indicators
            foreach (var item in createIndicators)
            {
                UpdateInboxIndicator(item, time);
            }
            CheckOffersRowActivity();
        }

        /// <summary>
        /// Disposes and destroys the indicator for a message and drops its entry; unknown messages
        /// are ignored.
        /// </summary>
        private void DestroyInboxIndicator(InboxMessage inboxItem)
        {
            if (!_inboxIndicators.ContainsKey(inboxItem))
                return;

            var indicator = _inboxIndicators[inboxItem];
            indicator.Dispose();
            // Unparented first because Unity's Destroy happens at the end of the frame, and the
            // indicator must leave the row's layout now.
            indicator.transform.SetParent(null);
            Destroy(indicator.gameObject);
            _inboxIndicators.Remove(inboxItem);
        }

        /// <summary>
        /// For "event" messages it only refreshes or removes an indicator that already exists. A
        /// finished active event mission removes it, an unfinished one sets its id and end time,
        /// and with no active mission it falls back to the event mission definitions. Other message
        /// types get an indicator created on demand that counts to message time plus duration.
        /// </summary>
        private void UpdateInboxIndicator(InboxMessage inboxItem, long time)
        {
            if (inboxItem.type == "event")
            {
                var mission = _dataCenter.Missions.GetActiveEventMission();
                var indicator = GetInboxIndicator(inboxItem, false);
                if (mission != null)
                {
                    if (mission.finished)
                    {
                        if (indicator != null)
                        {
                            DestroyInboxIndicator(inboxItem);
                        }
                    }
                    else if (indicator != null)
                    {
                        indicator.Init(mission.defId, mission.endTime.GetValueOrDefault(), _logic.TimeProvider);
                    }
                }
                else
                {
                    var missions = _dataCenter.Defs.missions;
                    // Takes the first event mission definition whose start window contains the
                    // current time; start 1000 with duration 500 at time 1200 matches and ends at
                    // 1500.
                    var actualMissionId = missions.Keys.FirstOrDefault(mId => missions[mId].type == "event" &&
                                                                              missions[mId].startTime.HasValue &&
                                                                              (missions[mId].startTime <= time &&
                                                                               time < missions[mId].startTime + missions[mId].duration));

                    if (actualMissionId != null)
                    {
                        if (indicator != null)
                        {
                          indicator.Init(actualMissionId, missions[actualMissionId].startTime.GetValueOrDefault() + missions[actualMissionId].duration.GetValueOrDefault(), _logic.TimeProvider);  
                        }
                    }
                    else
                    {
                        if (indicator != null)
                        {
                            DestroyInboxIndicator(inboxItem);
                        }
                        
                    }
                }
            }
            else
            {
                OfferIndicator indicator = GetInboxIndicator(inboxItem, true);
                if (indicator != null)
                {
                    indicator.Init(inboxItem.typeValueId, inboxItem.time + inboxItem.duration, _logic.TimeProvider);
                }
            }
        }

        /// <summary>
        /// Returns the existing indicator for a message, or creates one only when asked and a
        /// template exists. A new indicator gets a fresh click event that replaces any listeners
        /// already on its button and opens the inbox window for that message. It is placed first in
        /// the row.
        /// </summary>
        private OfferIndicator GetInboxIndicator(InboxMessage inboxMessage, bool create)
        {
            if (_inboxIndicators == null)
            {
                return null;
            }
            if (_inboxIndicators.ContainsKey(inboxMessage))
            {
                return _inboxIndicators[inboxMessage];
            }
            if (!create || ( _inboxIndicatorPrefab == null))
            {
                return null;
            }
            var indicator = _inboxIndicatorPrefab.gameObject.InstantiateInParent<OfferIndicator>(_offersRow, false);
            Button.ButtonClickedEvent clickEvent = new Button.ButtonClickedEvent();
            clickEvent.AddListener(() => _guiManager.ShowDialog<InboxWindow>().Init(inboxMessage.id));
            indicator.GetComponent<Button>().onClick = clickEvent;
            indicator.transform.SetAsFirstSibling();
            _inboxIndicators.Add(inboxMessage, indicator);

            return indicator;
        }

        /// <summary>
        /// True only in a location state on the player's primary owned map; most indicators are
        /// shown only when this holds.
        /// </summary>
        private bool IsPrimaryLocation()
        {
            return GameStateTools.IsLocation(GameStateManager.GameState) && _dataCenter.MapModel.IsPrimaryOwnedMap();
        }

        /// <summary>
        /// Hides the indicator off the primary location or during the tutorial. Otherwise it shows
        /// the indicator only when there is an offer, replaces the pending tick with one at the
        /// offer's end time that runs UpdateOffers again, and passes the icon and end time to the
        /// indicator.
        /// </summary>
        private void UpdateOffer(string icon, OfferData offer, OfferIndicator progress, ref ITickEvent tick)
        {
            if (!IsPrimaryLocation() || _dataCenter.Tutorial != null && _dataCenter.Tutorial.IsTutorActive)
            {
                progress.gameObject.SetActive(false);
                return;
            }
            progress.gameObject.SetActive(offer != null);
            if (tick != null)
            {
                tick.Dispose();
                tick = null;
            }
            if (offer == null)
                return;
            tick = _logic.GlobalTicks.AddAt(offer.endTime, UpdateOffers);
            progress.Init(icon, offer.endTime, _logic.TimeProvider);
        }
        
        
        private void OnNpcChainChanged(string chainSlotId, NpcChainSquadModel squadModel)
        {
            UpdateNpcChainIndicator();
        }

        /// <summary>
        /// Shows the NPC chain indicator while the watcher reports news, with the icon of the
        /// newest event's definition and a countdown to that event's end.
        /// </summary>
        private void UpdateNpcChainIndicator()
        {
            _npcChainItem.gameObject.SetActive(_npcChainNewsWatcher.HasNews());
            if (_npcChainNewsWatcher.HasNews())
            {
                ChainEvent chainEvent = _npcChainNewsWatcher.GetLastActiveChainEventWithNews();
                NpcChainEntity entity = _logic.Defs.npcChains.events[chainEvent.eventDefId];
                _npcChainItem.Init(entity.icon, chainEvent.endTime, _logic.TimeProvider);
                
            }

            CheckOffersRowActivity();
        }

        /// <summary>
        /// Opens the first inbox message that has a reward, in inbox order, which need not be the
        /// soonest-expiring one that UpdateGift counts down; throws if none exists.
        /// </summary>
        public void OnGiftPressed()
        {
            InboxMessage inboxMessage = _dataCenter.InboxModel.GetItems().FirstOrDefault(i => i.reward != null);
            if (inboxMessage == null)
                throw new Exception("No reward with gift found");
            _guiManager.ShowDialog<InboxWindow>().Init(inboxMessage.id);
        }

        public void GlobalOfferPressed()
        {
            _guiManager.ShowDialog<OfferDialog>().InitGlobal();
        }

        public void LocalOfferPressed()
        {
            _guiManager.ShowDialog<OfferDialog>().InitLocal(null, null);
        }

        /// <summary>
        /// Opens the inbox window using the newest chain event's definition id as the message id.
        /// </summary>
        public void NpcChainEventClicked()
        {
            var message = _npcChainNewsWatcher.GetLastActiveChainEventWithNews().eventDefId;
            _guiManager.ShowDialog<InboxWindow>().Init(message);
        }

        /// <summary>
        /// With a running war it opens the clan global map. Otherwise a member who can manage wars
        /// gets an accept/decline dialog: accepting starts clan matchmaking and removes the glow,
        /// declining stops it and hides the indicator. Everyone else goes to the carrier.
        /// </summary>
        public void OnClanWarPressed()
        {
            ClanMemberRole role = ClanMemberRole.Create(_logic.Data.self.clanRole);
            if (_logic.Clan.war != null)
            {
                GameStateManager.OpenClanGlobalMap();
            }
            else if (role.CanManageWar())
            {
                SimpleDialog dialog = _guiManager.ShowDialog<SimpleDialog>();
                dialog.InitYesNoDialog("clan_war_challenge", "clan_message_clan_war_invite", "chat_button_accept", "chat_button_decline");
                dialog.OnYesCallback += () =>
                {
                    _logic.ServerCommands.StartClanMatchmaking(null);
                    _clanWar.SetMaterial(null);
                };
                dialog.OnNoCallback += () =>
                {
                    _logic.ServerCommands.StopClanMatchmaking(null);
                    _clanWar.gameObject.SetActive(false);
                };
            }
            else
            {
                GameStateManager.GoToOurCarrier(null);
            }
        }

        public void OnHeadhuntingFinalRewardPressed()
        {
            _guiManager.ShowDialog<ClanHeadhuntingFinalRewardView>();
        }

        /// <summary>
        /// Disposes a tick and clears the caller's field through the ref, so a later dispose is a
        /// no-op.
        /// </summary>
        private void DisposeTick(ref ITickEvent tick)
        {
            if (tick == null)
            {
                return;
            }

            tick.Dispose();
            tick = null;
        }

        /// <summary>
        /// Undoes Init: removes every event handler added by this screen and its helpers, cancels
        /// the ticks, disposes child widgets, and destroys spawned indicators, mine restriction
        /// objects and cached tooltips.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
            
            UnsubscribeOnClanPerkChange();
            
            _npcChainNewsWatcher.newsChanged -= UpdateNpcChainIndicator;
            _npcChainNewsWatcher.Dispose();
            
            _guiManager.OnGuiStackChanged -= OnGuiStackChanged;

            _dataCenter.BuffModel.OnBuffChanged -= OnBuffChanged;
            
            if (_dataCenter.Tutorial != null)
            {
                _dataCenter.Tutorial.OnDialogShow -= OnTutorialDialogShow;
            }

            OnInfoPanelOpen = null;
            DisposeTick(ref _localPackTick);
            DisposeTick(ref _globalPackTick);
            DisposeTick(ref _clanWarTick);
            DisposeTick(ref _giftTick);
            DisposeTick(ref _informersTick);

            // Mirrors the three-level offers subscription from Init, for the offers present now.
            _logic.Data.self.offers.currentChanged -= OnCurrentOffersChanged;
            if (_logic.Data.self.offers.current != null)
            {
                _logic.Data.self.offers.current.ItemChanged -= OnSlotsDataChanged;
                foreach (var key in _logic.Data.self.offers.current.Keys)
                {
                    _logic.Data.self.offers.current[key].ItemChanged -= OnCurrentOfferChanged;
                }
            }

            if (_dataCenter.BattleReportsManager != null)
            {
                _dataCenter.BattleReportsManager.ReportsCountChanged -= UpdateNewBattleReportsCount;
            }

            if (_logic.Data.self.missions != null && _logic.Data.self.missions.currentMissions != null)
            {
                _logic.Data.self.missions.currentMissions.ItemChanged -= OnMissionItemChanged;
                if (_logic.Data.self.missions.currentMissions.ContainsKey("event"))
                {
                    _logic.Data.self.missions.currentMissions["event"].finishedChanged -= OnEventMissionFinishedChanged;
                }
            }

            if (_logic.Clan != null)
            {
                _logic.Clan.warChanged -= OnClanWarChanged;
                _logic.Clan.warInvitationChanged -= ClanDataOnWarInvitationChanged;
            }
            _logic.ClanChanged -= OnClanChanged;

            _logic.VideoRewardReceived -= OnLogicOnVideoRewardReceived;
            
            _dataCenter.PlayerModel.ResourceChanged -= OnResourceChanged;
            _dataCenter.PlayerModel.NameChanged -= InitName;
            _dataCenter.PlayerModel.ExpChanged -= OnExpChanged;
            _dataCenter.PlayerModel.RatingChanged -= OnRatingChanged;
            _dataCenter.PlayerModel.ResourceLimitChanged -= OnResourceLimitChanged;
            _dataCenter.MapModel.OnMapModelInited -= OnMapModelInited;
            _dataCenter.MapModel.BuildThreadsChanged -= OnBuildThreadsChanged;
            _dataCenter.InboxModel.OnMessagesChanged -= UpdateInboxIndicators;
            _dataCenter.Tutorial.TutorStageStarted -= UpdateView;
            _dataCenter.Tutorial.TutorEnded -= UpdateView;
            _dataCenter.SalesModel.Updated -= UpdateSales;
            _dataCenter.SalesModel.ResourceSaleChanged -= OnResourceSaleChanged;
            _dataCenter.NpcChainsModel.NpcChainChanged -= OnNpcChainChanged;
            _dataCenter.InformersModel.InformersChanged -= UpdateInformers;
            _dataCenter.HeadhuntingModel.ResultChanged -= OnResultChanged;
            _dataCenter.HeadhuntingModel.RewardExpired -= OnRewardExpired;
            _dataCenter.HeadhuntingModel.FinalRewardCollectedChanged -= OnFinalRewardCollectedChanged;
            
            _taskList.Dispose();
            _inboxInformers.Dispose();

            DestroySaleIndicators();
            // The keys are copied because each destroy removes its entry from the dictionary.
            foreach (var message in new List<InboxMessage>(_inboxIndicators.Keys))
            {
                DestroyInboxIndicator(message);
            }
            _inboxIndicators.Clear();

            if (_mineRestrictionObjects != null)
            {
                for (int i = 0; i < _mineRestrictionObjects.Length; i++)
                {
                    var mineRestrictionObject = _mineRestrictionObjects[i];
                    if (mineRestrictionObject != null)
                    {
                        Destroy(mineRestrictionObject);
                        mineRestrictionObject = null;
                    }
                }
                _mineRestrictionObjects = null;
            }

            // The cameras are null-checked because they may already be gone during teardown.
            GameCamera camera = CameraManager.Instance.GetCamera(CameraType.LocalIsland);
            if (camera != null)
            {
                camera.DragStarted -= CloseInfoPanels;    
            }
            camera = CameraManager.Instance.GetCamera(CameraType.GlobalMap);
            if(camera != null)
            {
                camera.DragStarted -= CloseInfoPanels;  
            }
            
            _exp.OnStageCapacityChanged -= OnProgressBarLevelChanged;
            if (_logic.Clan != null && _logic.Clan.war != null)
            {
                _logic.Clan.war.stageChanged -= OnWarStageChanged;
            }
            _resources.Clear();
            if (_tooltips != null)
            {
                for (int i = 0; i < _tooltips.Length; i++)
                {
                    Destroy(_tooltips[i].gameObject);
                }

                _tooltips = null;
            }
            
            _adWatcher.Dispose();
        }

        /// <summary>
        /// Shows the bar again and takes its capacity from the resource limit query rather than
        /// from the limit argument; unknown ids are ignored.
        /// </summary>
        private void OnResourceLimitChanged(string id, int limit)
        {
            if (_resources.ContainsKey(id))
            {
                _resources[id].gameObject.SetActive(true);
                _resources[id].SetCapacity(_logic.Queries.GetPlayerResourceLimit(id));
                _resources[id].SetValue(_dataCenter.PlayerModel.GetResource(id), false);
            }
        }

        /// <summary>
        /// Writes the label only when the level changes; the model's level is zero-based, so 0
        /// shows "1".
        /// </summary>
        private void OnLvlChanged(int lvl)
        {
            if (_curLevel == lvl)
                return;
            _levelLabel.text = string.Format("{0}", lvl + 1);
            _curLevel = lvl;
        }

        private void OnExpChanged(int exp)
        {
            _exp.SetValue(exp, true);
        }

        private void OnRatingChanged(int rating)
        {
            _rating.text = (rating).ToString();
        }

        /// <summary>
        /// Updates the amount of a known resource bar; ids with no bar are ignored.
        /// </summary>
        private void OnResourceChanged(string id, int amount)
        {
            if (_resources.ContainsKey(id))
            {
                _resources[id].SetValue(amount, false);
            }
        }

        /// <summary>
        /// Shows free build threads out of the maximum; with a maximum of 3 and 1 in use, the bar
        /// reads 2 of 3.
        /// </summary>
        private void OnBuildThreadsChanged(int itemId, IMapItemModel model)
        {
            _builders.SetCapacity(_dataCenter.MapModel.MaxBuildThreads);
            _builders.SetValue(_dataCenter.MapModel.MaxBuildThreads - _dataCenter.MapModel.CurrentBuildThreads, false);
            UpdateBuildersButton();
        }

        private void OnFinalRewardCollectedChanged()
        {
            UpdateHeadhuntingFinalReward();
        }
        
        private void OnRewardExpired()
        {
            UpdateHeadhuntingFinalReward();
        }

        private void OnResultChanged(ClanHeadhuntingResult clanHeadhuntingResult)
        {
            UpdateHeadhuntingFinalReward();
        }

        /// <summary>
        /// Opens the premium market at the purchasable in-app item chosen by DefTools, arranging a
        /// return to preview if needed.
        /// </summary>
        public void OnAddRealsClicked()
        {
            ScreenPlayerMarket screen = _guiManager.TryGetOrCreate<ScreenPlayerMarket>();
            SetupMarketScreenCloseCallback(screen);
            screen.Init(MarketType.Premium, DefTools.GetPurchasableInAppDefId(_logic, ViewModel.ModelUse<IScientificRevenueService>()));
        }

        /// <summary>
        /// Runs the click action stored for this sale indicator; unknown indicators and null
        /// actions are ignored.
        /// </summary>
        public void OnSaleClicked(OfferIndicator source)
        {
            if (_saleIndicators.ContainsKey(source) && _saleIndicators[source] != null)
            {
                _saleIndicators[source]();
            }
        }

        private void OnGemSaleClicked()
        {
            ScreenPlayerMarket.GoToGemSale(_logic, _dataCenter, _guiManager);
        }

        private void OnUpgradeSaleClicked(string saleId)
        {
            _guiManager.ShowDialog<InboxWindow>().Init(saleId);
        }

        public void OnAddShieldsClicked()
        {
            ScreenPlayerMarket screen = _guiManager.TryGetOrCreate<ScreenPlayerMarket>();
            SetupMarketScreenCloseCallback(screen);
            screen.Init(MarketType.Premium, "shield");
        }

        /// <summary>
        /// In a preview state, closing the market shows the last preview screen again and
        /// reinitializes its view model, so the player returns to where they were.
        /// </summary>
        private void SetupMarketScreenCloseCallback(ScreenPlayerMarket screen)
        {
            if (GameStateTools.IsPreview(GameStateManager.GameState))
            {
                screen.CloseCallback += () =>
                {
                    Type previewScreenType = GameStateManager.LastScreenPreviewType;
                    ((ScreenPreviewViewModel) _guiManager.Show(previewScreenType).GetViewModel()).Reinit();
                };
            }
        }

        /// <summary>
        /// Opens the premium market at "buildersBase" when the first builders base can be upgraded;
        /// logs a warning when no base exists.
        /// </summary>
        public void OnAddBuildersClicked()
        {
            var buildersBases = _dataCenter.MapModel.GetMapItems<BuildersBaseModel>();
            if (buildersBases != null && buildersBases.Count > 0)
            {
                if (buildersBases[0].IsUpgradable)
                {
                    _guiManager
                        .TryGetOrCreate<ScreenPlayerMarket>()
                        .Init(MarketType.Premium, "buildersBase");
                }
            }
            else
            {
                Tracer.LogWarning("Builders base hasn't been found!", TagType.GUI);
            }
        }

        /// <summary>
        /// Shows progress within the current level. With experience 350, current level start 250
        /// and next level 500, the tooltip gets 100 of 250.
        /// </summary>
        public void OnLevelClicked()
        {
            HideAllTooltips();
            _levelTooltip.Init(_dataCenter.PlayerModel.Level + 1, _dataCenter.PlayerModel.Experience - _dataCenter.PlayerModel.CurLevelExperience, _dataCenter.PlayerModel.NextLevelExperience - _dataCenter.PlayerModel.CurLevelExperience);
        }

        /// <summary>
        /// Toggles the rating tooltip: a second click while it is shown hides everything, otherwise
        /// other tooltips close first.
        /// </summary>
        public void OnRatingClicked()
        {
            if (_ratingTooltipShown && _ratingTooltip.gameObject.activeInHierarchy)
            {
                HideAllTooltips();
                return;
            }
            HideAllTooltips();
            _ratingTooltip.Init(Locale.TryGet("rating"), Locale.TryGet("rating_tooltip_label"));
            _ratingTooltipShown = true;
        }

        /// <summary>
        /// Hides every tooltip and clears both open-tooltip flags, so the next click on any item
        /// opens its tooltip.
        /// </summary>
        private void HideAllTooltips()
        {
            foreach (var tooltip in Tooltips)
            {
                tooltip.gameObject.SetActive(false);
            }
            _ratingTooltipShown = false;
            _curTooltipRes = null;
        }

        private bool _ratingTooltipShown;
        private string _curTooltipRes;

        /// <summary>
        /// A second click on the same resource closes its tooltip. Otherwise it shows the rate,
        /// tribute rate, amount, limit and the amount protected by the safe box. With no safe box
        /// level the index is -1 and protection is 0. The tooltip is aligned horizontally with the
        /// clicked bar.
        /// </summary>
        public void OnResourceClicked(string type)
        {
            if (_resourceTooltip.gameObject.activeInHierarchy && _curTooltipRes == type)
            {
                HideAllTooltips();
                return;
            }
            
            if (_resources.ContainsKey(type))
            {
                HideAllTooltips();

                var resourceIcon = _resources[type];
                var playerModel = _dataCenter.PlayerModel;
                int safeResRate = _dataCenter.GlobalMapModel.GetResTributeRate(type);
                int resourceLimit = playerModel.GetCapacity(type);
                int resource = playerModel.GetResource(type);
                int safeBoxLevelIndex = _logic.Data.self.levels.ContainsKey("safeBox") ? _logic.Data.self.levels["safeBox"] : -1;
                var safeBoxLevel = safeBoxLevelIndex > -1 ? _logic.Defs.mapItems["safeBox"].levels[safeBoxLevelIndex] as SafeBoxLevelDef : null;
                int isProtecting = safeBoxLevel != null ? safeBoxLevel.GetSafeResources(type, resource) : 0;

                _resourceTooltip.Init(type, _logic.Queries.GetPlayerResourceRate(type), safeResRate, resource, resourceLimit, isProtecting);
                _resourceTooltip.transform.localPosition = new Vector3(resourceIcon.transform.localPosition.x, _resourceTooltip.transform.localPosition.y);
                _curTooltipRes = type;
            }
        }

        /// <summary>
        /// Stops the previous timer, then shows the remaining shield time and refreshes it every
        /// second while time is left; otherwise it shows the localized no-shield text.
        /// </summary>
        public void InitShieldStatus()
        {
            this.StopBehaviourTimer(ref _updateShieldStatusTimer);
            double timeLeft = _dataCenter.BuffModel.GetTimerTimeLeftOfBuffType("shield");
            if (timeLeft > 0)
            {
                _shieldStatusText.text = Converter.MsToFormatedString((long) timeLeft, false, false, false);
                _updateShieldStatusTimer = this.StartBehaviourTimer(1f, true, () =>
                {
                    double time = _dataCenter.BuffModel.GetTimerTimeLeftOfBuffType("shield");
                    _shieldStatusText.text = Converter.MsToFormatedString((long) time, false, false, false);
                });
            }
            else
            {
                _shieldStatusText.text = Locale.TryGet("shield_none_text");
            }
        }

        /// <summary>
        /// Only shield buffs restart the shield display.
        /// </summary>
        private void OnBuffChanged(string buffId, string buffType)
        {
            if (buffType == "shield")
            {
                InitShieldStatus();
            }
        }

        /// <summary>
        /// The experience bar's stage index is treated as the level.
        /// </summary>
        public void OnProgressBarLevelChanged(int index, int upperValue)
        {
            OnLvlChanged(index);
        }

        /// <summary>
        /// Toggles the battle-reports panel and stops any slide still running. Opening creates the
        /// panel, marks new reports as viewed, updates the counter, clears map selection, raises
        /// OnInfoPanelOpen and turns the mask off. Closing slides the panel out and destroys it
        /// when the slide ends.
        /// </summary>
        public void OnBattleReportsButton()
        {
            if (_battleReportsCoroutine != null)
            {
                StopCoroutine(_battleReportsCoroutine);
                _battleReportsCoroutine = null;
            }

            float widthPrefab = ((RectTransform)_battleReportsPrefab.transform).sizeDelta.x;

            float x;
            Action onAnimaionEnd;

            if (!IsBattleReportsPanelOpen())
            {
                x = 0f;

                _battleReportsPanel = _battleReportsPrefab.InstantiateInParent<BattleReportsPanel>(_battleReportsContainer, true);
                _battleReportsPanel.Init(_guiManager, _logic, _dataCenter, gameObject, CloseBattleReports);

                if (_dataCenter.BattleReportsManager.NewBattleReportsCount() > 0)
                {
                    _dataCenter.BattleReportsManager.MarkReportsAsViewed();
                }

                UpdateNewBattleReportsCount();

                MapItemBase.ClearSelection();
                onAnimaionEnd = () => { _battleReportsCoroutine = null; };

                if (OnInfoPanelOpen != null)
                {
                    OnInfoPanelOpen();
                }
                
                ShowMask(_battleReportsMask, false);
            }
            else
            {
                x = -widthPrefab;

                _battleReportsPanel.Unselect();
                onAnimaionEnd = () =>
                {
                    _battleReportsCoroutine = null;
                    Destroy(_battleReportsPanel.gameObject);
                    _battleReportsPanel = null;
                };
                ShowMask(_battleReportsMask, true);
            }

            // At quality level 0 the slide is skipped: the container jumps to the target and the
            // end action runs at once.
            if (QualitySettings.GetQualityLevel() != 0)
            {
                var targetPosition = _battleReportsContainer.anchoredPosition;
                targetPosition.x = x;

                _battleReportsCoroutine = GuiEffect.AnimateSlide(_battleReportsContainer, targetPosition, 0.2f, onAnimaionEnd);
                StartCoroutine(_battleReportsCoroutine);
            }
            else
            {
                var targetPosition = _battleReportsContainer.anchoredPosition;
                targetPosition.x = x;
                _battleReportsContainer.anchoredPosition = targetPosition;
                onAnimaionEnd();
            }
        }

        /// <summary>
        /// Open means a panel instance exists; it is destroyed only when the closing slide
        /// finishes.
        /// </summary>
        public bool IsBattleReportsPanelOpen()
        {
            return _battleReportsPanel != null;
        }

        public void CloseBattleReports()
        {
            if (IsBattleReportsPanelOpen())
            {
                OnBattleReportsButton();
            }
        }

        public bool HasBattleReports()
        {
            return _logic.Data.self.battleReports.Count > 0;
        }

        public void UpdateNewBattleReportsCount()
        {
            int newReportsCount = _dataCenter.BattleReportsManager.NewBattleReportsCount();
            _battleReportsCounter.SetValue(newReportsCount);
        }

        /// <summary>
        /// Toggles the tasks panel; here x = 0 is closed and minus the container width is open.
        /// Opening notifies the task list, clears map selection and raises OnInfoPanelOpen.
        /// </summary>
        public void OnTasksButtonClick()
        {
            if (_tasksCoroutine != null)
            {
                StopCoroutine(_tasksCoroutine);
                _tasksCoroutine = null;
            }

            float x;

            if (IsTasksPanelOpen())
            {
                x = 0f;
                _taskList.OnClose();
            }
            else
            {
                _taskList.OnOpen();
                x = -_tasksContainer.sizeDelta.x;
                MapItemBase.ClearSelection();

                if (OnInfoPanelOpen != null)
                {
                    OnInfoPanelOpen();
                }
            }
            
            // The position has not moved yet, so the mask follows the state before the toggle: off
            // while opening, on while closing.
            ShowMask(_tasksMask, IsTasksPanelOpen());

            if (QualitySettings.GetQualityLevel() != 0)
            {
                var targetPosition = _tasksContainer.anchoredPosition;
                targetPosition.x = x;

                _tasksCoroutine = GuiEffect.AnimateSlide(_tasksContainer, targetPosition, 0.2f, () => { _tasksCoroutine = null; });
                StartCoroutine(_tasksCoroutine);
            }
            else
            {
                var targetPosition = _tasksContainer.anchoredPosition;
                targetPosition.x = x;
                _tasksContainer.anchoredPosition = targetPosition;
            }
            
        }
        
        /// <summary>
        /// Open whenever the container is more than 0.01 away from x = 0, so the panel also counts
        /// as open while it slides.
        /// </summary>
        public bool IsTasksPanelOpen()
        {
            return Math.Abs(_tasksContainer.anchoredPosition.x) > 0.01;
        }
        
        public void CloseTasks()
        {
            if (IsTasksPanelOpen())
            {
                OnTasksButtonClick();    
            }
        }

        public bool IsInfoPanelsOpen()
        {
            return IsBattleReportsPanelOpen() || IsTasksPanelOpen();
        }

        public void CloseInfoPanels()
        {
            CloseBattleReports();
            CloseTasks();
        }

        /// <summary>
        /// Any view pushed onto the GUI stack, other than a BlockingOverlay, closes the info
        /// panels.
        /// </summary>
        private void OnGuiStackChanged(IGuiView view, bool added)
        {
            if (added && !(view is BlockingOverlay))
            {
                CloseInfoPanels();
            }
        }

        private void OnTutorialDialogShow()
        {
            CloseInfoPanels();
        }

        public void ShowBuilders(bool show)
        {
            _builders.gameObject.SetActive(show);
            UpdateBuildersButton();
        }
        
        /// <summary>
        /// Closes both panels, then hides their containers along with the buttons in them.
        /// </summary>
        public void HideInfoPanelsButtons()
        {
            CloseInfoPanels();
            _battleReportsContainer.gameObject.SetActive(false);
            _tasksContainer.gameObject.SetActive(false);
        }
        
        public void ShowInfoPanelsButtons()
        {
            _battleReportsContainer.gameObject.SetActive(true);
            _tasksContainer.gameObject.SetActive(true);
        }
        
        /// <summary>
        /// Image and Mask are switched together so the mask graphic and its clipping stay in step.
        /// </summary>
        private void ShowMask(GameObject mask, bool visible)
        {
            mask.GetComponent<Image>().enabled = visible;
            mask.GetComponent<Mask>().enabled = visible;
        }

        public void OnOfferwallClicked()
        {
            AdsManager.Instance.ShowVideoAd(AdsManager.AdPlacements.Offerwall);
        }

        /// <summary>
        /// Shows the offerwall button only on the primary location, and only once the ad watcher
        /// exists and reports an offer available.
        /// </summary>
        private void UpdateOfferwallButton()
        {
            if (IsPrimaryLocation() && _adWatcher != null && _adWatcher.IsAvailable())
            {
                _offerwall.SetActive(true);
                return;
            }
            
            _offerwall.SetActive(false);
        }

        private IEnumerator _updateShieldStatusTimer;
        private IEnumerator _battleReportsCoroutine;
        private BattleReportsPanel _battleReportsPanel;
        private IEnumerator _tasksCoroutine;

        /// <summary>
        /// Tracks inbox changes and finds the newest NPC chain event that has a matching inbox
        /// message; the screen uses it to decide the NPC chain indicator.
        /// </summary>
        private class NpcChainNewsWatcher
        {
            public event Action newsChanged;
            
            private InboxModel _inboxModel;
            private IDataCenter _dataCenter;

            public void Init(IDataCenter dataCenter)
            {
                _dataCenter = dataCenter;
                _inboxModel = _dataCenter.InboxModel;
                _inboxModel.OnMessagesChanged += OnItemsChanged;
            }

            /// <summary>
            /// Walks the chain data and keeps the entry with the latest start time among those
            /// whose id matches some inbox message's typeValueId. Given A starting at 100 with a
            /// message, B at 200 without and C at 150 with one, the result is C. Returns null if no
            /// entry has a message.
            /// </summary>
            public ChainEvent GetLastActiveChainEventWithNews()
            {
                string entityIdWithLastEvent = null;
                foreach (var kvp in _dataCenter.NpcChainsModel.ChainData)
                {
                    if (entityIdWithLastEvent == null ||
                        _dataCenter.NpcChainsModel.GetEventStartTime(entityIdWithLastEvent) <
                        _dataCenter.NpcChainsModel.GetEventStartTime(kvp.Key))
                    {
                        var message = _inboxModel.GetItems().FirstOrDefault(data => data.typeValueId == kvp.Key);
                        if (message != null)
                        {
                            entityIdWithLastEvent = kvp.Key;
                        }
                    }
                }
                
                ChainEvent lastActiveChainEvent =
                    string.IsNullOrEmpty(entityIdWithLastEvent) ? null : _dataCenter.NpcChainsModel.ChainData[entityIdWithLastEvent];

                return lastActiveChainEvent;
            }

            public void Dispose()
            {
                _inboxModel.OnMessagesChanged -= OnItemsChanged;
            }
            
            /// <summary>
            /// False during the tutorial, off the primary location, or when there is no chain data;
            /// otherwise true when some chain event has a matching inbox message.
            /// </summary>
            public bool HasNews()
            {
                if ((_dataCenter.Tutorial != null && _dataCenter.Tutorial.IsTutorActive) || !IsPrimaryLocation())
                {
                    return false;
                }
                
                bool dataAvailable = _dataCenter.NpcChainsModel.ChainData != null && _dataCenter.NpcChainsModel.ChainData.Count > 0;
                if (!dataAvailable)
                {
                    return false;
                }
                
                return GetLastActiveChainEventWithNews() != null;
            }

            private void OnItemsChanged()
            {
                if (newsChanged != null)
                    newsChanged();
            }

            /// <summary>
            /// The same check as the screen's IsPrimaryLocation, using the watcher's own data
            /// center reference.
            /// </summary>
            private bool IsPrimaryLocation()
            {
                return GameStateTools.IsLocation(GameStateManager.GameState) && _dataCenter.MapModel.IsPrimaryOwnedMap();
            }
        }
    }
}
