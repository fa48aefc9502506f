/*
 * Drives the clan carrier main screen: it fills clan labels, bank resources and the experience bar
 * from a clan record, and keeps them current through events. Init must be called first. It
 * detaches any previous clan with Clean, shows the new clan's data, and, only when the shown clan
 * is the player's own, wires war, invitation and free speed-up events. Those events feed one of
 * two panels: the matchmaking panel, shown when there is no war, or a war panel built from enemy
 * clan info. A battle reports side panel slides in and out through a coroutine. OnDispose undoes
 * the subscriptions, so it must run before the screen goes away.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using Elravan.Common;
using Elravan.SharedLogic;
using Evtedor.Clan;
using Evtedor.Common;
using Evtedor.Extension;
using Evtedor.Gui.Controllers.BattleReports;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Views.Common;
using lanvetor.evtedor.clanData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// Screen controller whose fields are bound in the Inspector; most logic depends on _logic,
    /// _dataCenter and _guiManager from the GuiController base being set before Init runs.
    /// </summary>
    [Resource("Gui/Clans/ScreenCarrierMain")]
    public class ScreenCarrierMain : GuiController
    {
        [Serializable]
        public class ResourceFieldLink
        {
            [SerializeField]
            private string _resource;

            [SerializeField]
            private Text _field;

            public string Resource { get { return this._resource; } }
            public Text Field { get { return this._field; } }
        }

        [SerializeField] private Text _levelLabel;
        [SerializeField] private Text _clanNameLabel;
        [SerializeField] private Text _membersLabel;
        [SerializeField] private Text _ratingLabel;
        [SerializeField] private GameObject _clanBank;
        /// <summary>
        /// Only resources listed here are displayed; a change to any other resource is ignored.
        /// </summary>
        [SerializeField] private ResourceFieldLink[] _resourceFields;
        [SerializeField] private StagedProgressBar _exp;
        [SerializeField] private ScreenCarrierMainMatchmakingPanel _matchmakingPanel;
        [SerializeField] private RectTransform _warPanelContainer;
        [SerializeField] private ClanWarPanel _warInfoPanelPrefab;
        [SerializeField] private RectTransform _battleReportsContainer;
        [SerializeField] private GameObject _battleReportsPrefab;
        [SerializeField] private StretchCounter _battleReportsCounter;
        [SerializeField] private GameObject _freeSpeedUpsPanel;
        [SerializeField] private GameObject _freeSpeedUpPrefab;
        [SerializeField] private ClanWarIndicator _clanWar;
        [SerializeField] private ClanBankResetTimer _resetTimer;
        [SerializeField] private Text _bankHeader;
        [SerializeField] private TextFieldsBestFitFontScaler _textScaler;
        
        /// <summary>
        /// Object carrying both an Image and a Mask; ShowMask toggles the two together while the
        /// reports panel moves.
        /// </summary>
        [SerializeField] private GameObject _battleReportsMask;
        /// <summary>
        /// PlayerPrefs key holding the uniqueId of the last war whose carrier-destroyed alert was
        /// shown, so the alert appears once per war.
        /// </summary>
        private const string _destroyedMsgKey = "destroyedMsgWarId";

        private ClanDataBase _clan;
        /// <summary>
        /// Pending scheduled callback that hides the war indicator; only one is kept, and the
        /// previous one is disposed before a new one is added.
        /// </summary>
        private ITickEvent _clanWarTick;
        /// <summary>
        /// Free speed-up item objects created by UpdateFreeSpeedUpPanel, kept so the next rebuild
        /// can destroy them.
        /// </summary>
        private readonly List<GameObject> _freeSpeedUpItems = new List<GameObject>();

        /// <summary>
        /// Enemy clan id of an outstanding clan info request; it is non-null only while a request
        /// may still need StopRequestClanInfo.
        /// </summary>
        private string _clanInfoRequestClanId;
        /// <summary>
        /// Running slide animation of the battle reports container; it is stopped before another
        /// starts so two coroutines never move the panel at once.
        /// </summary>
        private IEnumerator _battleReportsCoroutine;

        public event Action OnInfoPanelOpen;

        private BattleReportsPanel _battleReportsPanel;
        private ClanWarPanel _warPanel;

        /// <summary>
        /// Can be called again with another clan: Clean first unsubscribes from the previously
        /// shown clan, using the old _clan, before the field is overwritten.
        /// </summary>
        public void Init(ClanDataBase clan)
        {
            _clanWar.Init(_logic.TimeProvider);

            Clean();

            _clan = clan;
            // GetLevel is treated as zero-based, so one is added for display; OnLvlChanged uses
            // the same +1 rule.
            _levelLabel.text = (this._dataCenter.ClanManager.GetLevel(this._clan.exp) + 1).ToString();
            _clanNameLabel.text = this._clan.name;
            _membersLabel.text = this._clan.members.Count.ToString();
            _ratingLabel.text = this._clan.rating.ToString();

            // Only a full ClanData has a bank, so for other ClanDataBase values the bank section
            // is hidden and no resource events are wired.
            ClanData clanData = this._clan as ClanData;
            _clanBank.SetActive(clanData != null);

            if (clanData != null)
            {
                clanData.resources.ItemChanged += this.OnClanResourceChanged;

                foreach (ResourceFieldLink resourceField in this._resourceFields)
                {
                    // A resource with zero capacity always shows "0". Otherwise a missing key also
                    // shows 0, so the dictionary indexer is never hit for an absent resource.
                    if (this._dataCenter.ClanManager.GetResourceCapacity(resourceField.Resource) != 0)
                    {
				        resourceField.Field.text = Formatter.SplitNumber(clanData.resources.ContainsKey(resourceField.Resource) ? clanData.resources[resourceField.Resource] : 0);
                    }
			        else
			        {
				        resourceField.Field.text = "0";
			        }
                }
            }
            _resetTimer.OnEnabled += OnResetTimerEnabled;
            _resetTimer.Init(_logic, _dataCenter.ClanManager);

            InitializeLevel();

            UpdateClanWarIndicator();

            // Own clan means the shown clan's id equals the player's clan id. Only then are war,
            // invitation and speed-up events wired; a foreign clan gets no matchmaking panel and
            // no reports button.
            bool ownClan = this._logic.Clan != null && this._clan.id == this._logic.Clan.id;

            if (ownClan)
            {
                _logic.Clan.freeSpeedUpsChanged += this.OnFreeSpeedUpsChanged;
                
                UpdateFreeSpeedUpPanel();

                _logic.Clan.warInvitationChanged += this.OnWarInvitationChanged;
                _logic.Clan.warChanged += this.OnWarChanged;

                if (_logic.Clan.war != null)
                {
                    // Passing true lets the first war panel build use cached enemy clan info;
                    // later war changes call UpdateWarData without it.
                    UpdateWarData(_logic.Clan.war, true);
                }
                else
                {
                    InitializeMatchmakingPanel();
                    UpdateClanWarIndicator();
                }

                UpdateNewBattleReportsCount();
                
                // Example: after the war with uniqueId W has shown the alert, PlayerPrefs holds W,
                // so reopening the screen skips it. A new war with a destroyed carrier has a
                // different id and shows it once more.
                if (_logic.Clan.war != null
                    && _logic.Clan.war.ownCarrierDestroyed
                    && _logic.Clan.war.uniqueId != PlayerPrefs.GetString(_destroyedMsgKey, string.Empty))
                {
                    _guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("clan_war_carrier_destroyed_and_restored_alert"));
                    PlayerPrefs.SetString(_destroyedMsgKey, _logic.Clan.war.uniqueId);
                }
            }
            else
            {
                _matchmakingPanel.gameObject.SetActive(false);
                HideInfoPanelsButtons();
            }

            // Dragging either camera closes the battle reports panel; OnDispose removes these
            // handlers.
            CameraManager.Instance.GetCamera(CameraType.LocalIsland).DragStarted += this.CloseInfoPanels;
            CameraManager.Instance.GetCamera(CameraType.GlobalMap).DragStarted += this.CloseInfoPanels;
        }

        private void OnFreeSpeedUpsChanged(int[] ints)
        {
            UpdateFreeSpeedUpPanel();
        }

        /// <summary>
        /// The bank header text depends on whether the reset timer reports itself enabled.
        /// </summary>
        private void OnResetTimerEnabled(bool enabled)
        {
            _bankHeader.text = Elravan.Locale.Locale.TryGet(enabled ? "clan_bank_limit"  : "clan_bank_available");
        }

        /// <summary>
        /// The war argument is not read; the method always re-reads _logic.Clan.war. The stage
        /// handler is removed before it is added, so repeated calls leave exactly one subscription.
        /// </summary>
        private void UpdateWarData(ClanWarData war, bool canUseCachedClanInfo = false)
        {
            if (this._logic.Clan.war != null)
            {
                this._logic.Clan.war.stageChanged -= OnWarStageChanged;
                this._logic.Clan.war.stageChanged += OnWarStageChanged;

                InitializeWarPanel(canUseCachedClanInfo);
                
                UpdateClanWarIndicator();
            }
            else if (!GameStateTools.IsOurCarrier(GameStateManager.GameState))
            {
                GameStateManager.GoToOurCarrier();
            }
            else
            {
                InitializeMatchmakingPanel();
                UpdateClanWarIndicator();
            }
        }

        private void OnWarChanged(ClanWarData war)
        {
            UpdateWarData(war);
        }

        private void UpdateFreeSpeedUpPanel()
        {
            // Closes any open tooltip first, because the panel content may be rebuilt or hidden
            // below.
            _freeSpeedUpsPanel.GetComponent<ButtonHelpTooltip>().Close();
            // Hidden when the array is null or every entry is zero; otherwise all items are
            // rebuilt from scratch.
            if (_logic.Clan.freeSpeedUps == null || _logic.Clan.freeSpeedUps.All(i => i == 0))
            {
                _freeSpeedUpsPanel.gameObject.SetActive(false);
            }
            else
            {
                _freeSpeedUpsPanel.gameObject.SetActive(true);
                
                foreach (var go in _freeSpeedUpItems)
                {
                    // Detaching before Destroy takes the old item out of the panel's hierarchy at
                    // once, because Unity only removes destroyed objects at the end of the frame.
                    go.transform.SetParent(null);
                    UnityEngine.Object.Destroy(go);
                }
                _freeSpeedUpItems.Clear();
                // Each array index pairs with the duration at the same index of speedupValues.
                // Example: freeSpeedUps {0, 2, 0} creates one item showing the formatted duration
                // of speedupValues[1] with count 2.
                for (int i = 0; i < _logic.Clan.freeSpeedUps.Length; ++i)
                {
                    if (_logic.Clan.freeSpeedUps[i] <= 0) continue;
                    var go = _freeSpeedUpPrefab.InstantiateInParent<BattleEndDialogIconCountItem>(_freeSpeedUpsPanel);
                    go.InitSpeedUp(Converter.MsToFormatedString(_logic.Defs.commonVariables.speedupValues[i], false, false, true), _logic.Clan.freeSpeedUps[i]);
                    _freeSpeedUpItems.Add(go.gameObject);
                }
            }
        }

        private void OnWarStageChanged(ClanWarStage stage)
        {
            if (this._logic.Clan.war != null)
            {
                // When the player views their own clan and the war enters its second period while
                // they are away from the carrier, they are sent to the carrier; otherwise the war
                // panel is rebuilt for the new stage.
                if (this._clan.id == this._logic.Clan.id && this._logic.Clan.war.IsSecondPeriod() && !GameStateTools.IsOurCarrier(GameStateManager.GameState))
                {
                    GameStateManager.GoToOurCarrier();
                }
                else
                {
                    InitializeWarPanel();
                    UpdateClanWarIndicator();
                }
            }
        }

        private void OnWarInvitationChanged(ClanWarInvitation obj)
        {
            UpdateClanWarIndicator();
        }

        private void InitializeWarPanel(bool canUseCachedClanInfo = false)
        {
            // Stored so DisposeClanInfoRequest can stop this request, whether from the callback or
            // on dispose.
            _clanInfoRequestClanId = this._logic.Clan.war.enemyClanId;
            // Adds an UpdateAttackCounter handler for TopChanged on each call; OnDispose removes
            // it.
            this._guiManager.TopChanged += UpdateAttackCounter;
            // The callback swaps in a new war panel, destroying the previous one first, so
            // rebuilding on stage changes never leaves two panels in the container.
            this._dataCenter.ClanManager.GetClanInfo(this._clanInfoRequestClanId, true, delegate(ClanInfoManager.ClanInfo info)
            {
                DestroyWarPanel();
                this._warPanel = this._warInfoPanelPrefab.gameObject.InstantiateInParent<ClanWarPanel>(this._warPanelContainer);
                this._warPanel.Init(this._logic.Clan, info.clanData, this._logic, this._dataCenter, this._guiManager);
                this._warPanel.GotoClick += GameStateManager.OpenClanGlobalMap;

                this.DisposeClanInfoRequest();
            }, !canUseCachedClanInfo);

            // The matchmaking panel is hidden right away, without waiting for the enemy info to
            // arrive.
            this._matchmakingPanel.gameObject.SetActive(false);
        }
        
        private void InitializeMatchmakingPanel()
        {
            var role = ClanMemberRole.Create(_logic.Data.self.clanRole);
            // The panel is shown only to members whose role can manage wars, but it is initialised
            // and wired in every case.
            this._matchmakingPanel.gameObject.SetActive(role.CanManageWar());
            
            this._matchmakingPanel.Init(this._logic.Clan, this._logic.TimeProvider, this._logic.Data.self.userId, this._logic.Defs.clanWar, _dataCenter);
            // Each handler is removed before it is added, so repeated calls from war changes do
            // not stack duplicate callbacks.
            this._matchmakingPanel.StartMatchmakingClick -= OnStartMatchmakingClicked;
            this._matchmakingPanel.StartMatchmakingClick += OnStartMatchmakingClicked;
            this._matchmakingPanel.StopMatchmakingClick -= OnStopMatchmakingClicked;
            this._matchmakingPanel.StopMatchmakingClick += OnStopMatchmakingClicked;
            this._matchmakingPanel.NotEnoughRole -= this.OnRoleNotEnough;
            this._matchmakingPanel.NotEnoughRole += this.OnRoleNotEnough;
            this._matchmakingPanel.NotEnoughMembers -= this.OnMembersNotEnough;
            this._matchmakingPanel.NotEnoughMembers += this.OnMembersNotEnough;
            
            this.DestroyWarPanel();
        }

        /// <summary>
        /// Accepting the invitation starts matchmaking and declining stops it; members who cannot
        /// manage wars get no dialog.
        /// </summary>
        public void OnChatClanWarInvitationClicked()
        {
            var role = ClanMemberRole.Create(_logic.Data.self.clanRole);
            if (!role.CanManageWar())
            {
                return;
            }
            
            var dialog = this._guiManager.ShowDialog<SimpleDialog>(bringToFront: true);

            dialog.InitYesNoDialog("clan_war_challenge", "clan_message_clan_war_invite", "chat_button_accept", "chat_button_decline");
            dialog.OnYesCallback += this.OnStartMatchmakingClicked;
            dialog.OnNoCallback += this.OnStopMatchmakingClicked;
        }

        /// <summary>
        /// Disposes the panel before destroying its GameObject so it can release its own resources;
        /// does nothing when no panel exists.
        /// </summary>
        public void DestroyWarPanel()
        {
            if (this._warPanel == null)
            {
                return;
            }
            
            this._warPanel.Dispose();
            UnityEngine.Object.Destroy(this._warPanel.gameObject);
        }

        private void InitializeLevel()
        {
            // Stage capacities start with 0 followed by each level's exp. Example: level exps 100
            // and 300 give stages [0, 100, 300], and crossing a stage raises
            // OnStageCapacityChanged with its index.
            List<int> levelCaps = new List<int>
            {
                0
            };
            levelCaps.AddRange(from levelDef in this._logic.Defs.clanLevels
                               select levelDef.exp);
            this._exp.SetCapacityStages(levelCaps.ToArray());
            this._exp.OnStageCapacityChanged += this.OnProgressBarLevelChanged;
            this._exp.SetValue(this._clan.exp, false);
            // Later experience updates arrive through OnExpChanged; Clean removes this handler.
            this._dataCenter.ClanManager.OnExpChanged += this.OnExpChanged;
        }

        /// <summary>
        /// Clearing the id makes repeated calls, from the info callback and from OnDispose, stop
        /// the request at most once.
        /// </summary>
        private void DisposeClanInfoRequest()
        {
            if (_clanInfoRequestClanId != null)
            {
                this._dataCenter.ClanManager.StopRequestClanInfo(this._clanInfoRequestClanId);
                this._clanInfoRequestClanId = null;
            }
        }

        /// <summary>
        /// An active war takes priority and opens the global map; with only an invitation, the
        /// accept/decline dialog opens. With neither, the press does nothing.
        /// </summary>
        public void OnClanWarPressed()
        {
            if (_logic.Clan.war != null)
            {
                GameStateManager.OpenClanGlobalMap();
            }
            else if (_logic.Clan.warInvitation != null)
            {
                OnChatClanWarInvitationClicked();
            }
        }
        
        protected override void OnDispose()
        {
            // Cameras may already be gone during teardown, hence the null checks before unhooking
            // the drag handlers.
            GameCamera loc = CameraManager.Instance.GetCamera(CameraType.LocalIsland);
            if (loc != null)
            {
                loc.DragStarted -= this.CloseInfoPanels;
            }
            GameCamera gm = CameraManager.Instance.GetCamera(CameraType.GlobalMap);
            if (gm != null)
            {
                gm.DragStarted -= this.CloseInfoPanels;
            }

            if (this._guiManager != null)
            {
                this._guiManager.TopChanged -= UpdateAttackCounter;
            }

            _resetTimer.OnEnabled -= this.OnResetTimerEnabled;

            this.DisposeClanInfoRequest();

            base.OnDispose();

            // The reset timer is disposed and the clan state cleaned only after the base dispose
            // has run.
            this._resetTimer.Dispose();
            this.Clean();
        }

        /// <summary>
        /// The parameter defaults to null so the method fits TopChanged as well as direct calls;
        /// the view itself is ignored.
        /// </summary>
        private void UpdateAttackCounter(IGuiView value = null)
        {
            if (_logic.Clan == null || _logic.Clan.war == null)
            {
                return;
            }
            
            if (this._warPanel != null)
            {
                this._warPanel.UpdateAttackCounter();
            }
        }

        private void Clean()
        {
            // On the first Init no clan is shown yet, so there is nothing to unsubscribe.
            if (this._clan == null)
            {
                return;
            }

            ClanData clanData = this._clan as ClanData;
            if (clanData != null)
            {
                clanData.resources.ItemChanged -= OnClanResourceChanged;
                clanData.warChanged -= OnWarChanged;
                clanData.warInvitationChanged -= OnWarInvitationChanged;
                clanData.freeSpeedUpsChanged -= OnFreeSpeedUpsChanged;

                if (this._logic.Clan != null && this._logic.Clan.war != null)
                {
                    this._logic.Clan.war.stageChanged -= OnWarStageChanged;
                }
            }

            this._dataCenter.ClanManager.OnExpChanged -= this.OnExpChanged;
            this._exp.OnStageCapacityChanged -= this.OnProgressBarLevelChanged;

            // Drops the scheduled indicator hide so it cannot fire after the screen has switched
            // clans or been disposed.
            if (_clanWarTick != null)
            {
                _clanWarTick.Dispose();
                _clanWarTick = null;
            }

            _matchmakingPanel.Dispose();
        }

        /// <summary>
        /// The stage index from the experience bar is the zero-based level, shown as index + 1 by
        /// OnLvlChanged.
        /// </summary>
        private void OnProgressBarLevelChanged(int index, int upperValue)
        {
            this.OnLvlChanged(index);
        }

        private void OnLvlChanged(int lvl)
        {
            this._levelLabel.text = (lvl + 1).ToString();
        }

        /// <summary>
        /// Experience updates go through the bar, which raises the stage event that updates the
        /// level label.
        /// </summary>
        private void OnExpChanged(int exp)
        {
            this._exp.SetValue(exp, true);
        }

        private void OnClanResourceChanged(string res, int? value)
        {
            // Notifications without a value are ignored, and so are resources that have no linked
            // field.
            if (value.HasValue)
            {
                ResourceFieldLink targetFieldLink = this._resourceFields.FirstOrDefault(link => link.Resource == res);
                if (targetFieldLink != null)
                {
                    targetFieldLink.Field.text = Formatter.SplitNumber(value.Value);
                    // The font scaler redraws after a text change so the new number fits its
                    // field.
                    _textScaler.Redraw();
                }
            }
        }

        public void OnAddToBankClicked()
        {
            this._guiManager.ShowDialog<Evtedor.Gui.Controllers.ClanBankDialog.ClanBankDialog>(true, false).Init();
        }

        private void OnStartMatchmakingClicked()
        {
            this._logic.ServerCommands.StartClanMatchmaking();
        }

        private void OnStopMatchmakingClicked()
        {
            this._logic.ServerCommands.StopClanMatchmaking();
        }

        private void OnRoleNotEnough()
        {
            this._guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("clan_war_declare_error_notenoughrole"));
        }

        private void OnMembersNotEnough()
        {
            this._guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("clan_war_declare_error_minmembers", this._logic.Defs.clanWar.minMembersCount));
        }

        private void UpdateClanWarIndicator()
        {
            // The indicator appears only while the map shows the player's own clan and there is a
            // war or an unexpired invitation; in every other case it is hidden.
            bool isOwnClan = this._logic.Clan != null && this._dataCenter.MapModel.ClanMapId == this._logic.Clan.id;
            bool hasWar = this._logic.Clan != null && this._logic.Clan.war != null;
            bool hasInvitation = this._logic.Clan != null && this._logic.Clan.warInvitation != null && this._logic.TimeProvider.GetTime() < this._logic.Clan.warInvitation.expireTime;
            
            if (!isOwnClan || (!hasWar && !hasInvitation))
            {
                _clanWar.gameObject.SetActive(false);
                return;
            }
            
            _clanWar.gameObject.SetActive(true);

            if (_clanWarTick != null)
            {
                _clanWarTick.Dispose();
                _clanWarTick = null;
            }

            // An invitation takes precedence over a war. The indicator hides itself when the
            // invitation expires and stays hidden for members who cannot manage wars.
            if (hasInvitation)
            {
                var r = ClanMemberRole.Create(_logic.Data.self.clanRole);
                _clanWarTick = _logic.GlobalTicks.AddAt(_logic.Clan.warInvitation.expireTime, () => { this._clanWar.gameObject.SetActive(false); });
                _clanWar.SetText(Elravan.Locale.Locale.TryGet("clan_war_challenge"));
                _clanWar.gameObject.SetActive(r.CanManageWar());
            }
            else if (hasWar)
            {
                // For a war, the indicator counts down to the war end time from the clanWar defs
                // and hides itself at that time.
                var warEndTime = this._logic.Clan.war.GetWarEndTime(this._logic.Defs.clanWar);
                _clanWarTick = _logic.GlobalTicks.AddAt(warEndTime, () => { this._clanWar.gameObject.SetActive(false); });
                _clanWar.SetEndTime(warEndTime);
            }
        }

        public void OnBattleReportsButton()
        {
            // A toggle pressed mid-animation stops the old coroutine; its onFinish never runs, so
            // the new direction takes over from the current position.
            if (this._battleReportsCoroutine != null)
            {
                StopCoroutine(this._battleReportsCoroutine);
                this._battleReportsCoroutine = null;
            }

            RectTransform rectTransform = _battleReportsPrefab.transform as RectTransform;
            // Closing slides the container left by the prefab's width, moving it fully out of
            // view; opening returns it to x = 0.
            float swapPosition = rectTransform.sizeDelta.x;
            Action onFinish;
            float targetPosition;
            if (!IsBattleReportsPanelOpen())
            {
                targetPosition = 0;
                _battleReportsPanel = _battleReportsPrefab.InstantiateInParent<BattleReportsPanel>(_battleReportsContainer, true);
                _battleReportsPanel.Init(_guiManager, _logic, _dataCenter, gameObject, CloseBattleReports);

                // Opening marks reports as viewed only if some are new, then refreshes the counter
                // so the badge clears.
                if (_dataCenter.BattleReportsManager.NewBattleReportsCount() > 0)
                {
                    _dataCenter.BattleReportsManager.MarkReportsAsViewed();
                }
                UpdateNewBattleReportsCount();
                MapItemBase.ClearSelection();
                onFinish = () => { this._battleReportsCoroutine = null; };
                if (OnInfoPanelOpen != null)
                {
                    OnInfoPanelOpen.Invoke();
                }
                // Masking is off while the panel is open and on while it slides away, so the
                // closing panel is clipped.
                ShowMask(_battleReportsMask, false);
            }
            else
            {
                targetPosition = -swapPosition;
                _battleReportsPanel.Unselect();
                // The panel is destroyed only after the slide finishes. Until then
                // IsBattleReportsPanelOpen stays true, so another press during closing restarts
                // the close.
                onFinish = () => 
                { 
                    this._battleReportsCoroutine = null; 
                    UnityEngine.Object.Destroy(_battleReportsPanel.gameObject);
                    _battleReportsPanel = null;
                };
                ShowMask(_battleReportsMask, true);
            }
            
            // At quality level 0 the animation is skipped: the container jumps to the target and
            // onFinish runs at once.
            if (QualitySettings.GetQualityLevel() != 0)
            {
                this._battleReportsCoroutine = AnimatePanel(this._battleReportsContainer, targetPosition, 0.3f, onFinish);
                StartCoroutine(this._battleReportsCoroutine);
            }
            else
            {
                var targetPos = _battleReportsContainer.anchoredPosition;
                targetPos.x = targetPosition;
                _battleReportsContainer.anchoredPosition = targetPos;
                onFinish();
            }
        }
        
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

        /// <summary>
        /// Each frame lerps from the current position with t = elapsed / animationTime, so movement
        /// eases out. With 0.3 s at about 60 fps, t grows by roughly 0.056 per frame. The final
        /// assignment snaps exactly to the target before onFinish runs.
        /// </summary>
        private IEnumerator AnimatePanel(RectTransform panel, float toXValue, float animationTime, Action onFinish)
        {
            var targetPosition = panel.anchoredPosition;
            targetPosition.x = toXValue;
            float timePass = 0f;
            while (timePass <= animationTime)
            {
                timePass += Time.deltaTime;
                panel.anchoredPosition = Vector3.Lerp(panel.anchoredPosition, targetPosition, timePass / animationTime);
                yield return null;
            }
            panel.anchoredPosition = targetPosition;
            onFinish();
        }

        /// <summary>
        /// Counts all stored reports, not only new ones.
        /// </summary>
        public bool HasBattleReports()
        {
            return this._logic.Data.self.battleReports.Count > 0;
        }
        
        public void UpdateNewBattleReportsCount()
        {
            var count = _dataCenter.BattleReportsManager.NewBattleReportsCount();
            _battleReportsCounter.SetValue(count);
        }

        /// <summary>
        /// The battle reports panel is currently the only info panel, so both queries go through
        /// it.
        /// </summary>
        public bool IsInfoPanelsOpen()
        {
            return IsBattleReportsPanelOpen();
        }
        public void CloseInfoPanels()
        {
            CloseBattleReports();
        }
        
        /// <summary>
        /// Closes the panel before hiding its container so no open panel is left behind the hidden
        /// button.
        /// </summary>
        public void HideInfoPanelsButtons()
        {
            CloseInfoPanels();
            _battleReportsContainer.gameObject.SetActive(false);
        }
        
        public void ShowInfoPanelsButtons()
        {
            _battleReportsContainer.gameObject.SetActive(true);
        }

        /// <summary>
        /// Both components must be present on the mask object; GetComponent returns null otherwise
        /// and the property access throws.
        /// </summary>
        private void ShowMask(GameObject mask, bool visible)
        {
            mask.GetComponent<Image>().enabled = visible;
            mask.GetComponent<Mask>().enabled = visible;
        }
    }
}
