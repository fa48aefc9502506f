/*
 * Runs the clan war screen. Init shows the player's remaining attacks, subscribes to war stage
 * changes and the GUI manager's TopChanged event, and fetches the enemy clan. When that data
 * arrives, it builds the war panel and starts a player info request, whose result fills a top
 * damage list of up to three rows. A battle reports side panel slides in and out through a
 * coroutine, and its new-report badge reads its count from the battle reports manager. The enemy
 * clan stored in _enemyClan is used by the damage list and the war top dialog, and OnDispose
 * removes the subscriptions and stops pending requests.
 */
using Evtedor.Common;
namespace Evtedor.Gui.Controllers
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Models;
    using Elravan.Locale;
    using Elravan.Server;
    using Elravan.SharedLogic;
    using Evtedor.Extension;
    using Evtedor.Gui.Controllers.Chat;
    using Evtedor.Gui.Controllers.Clans;
    using Evtedor.Gui.Controllers.Elements;
    using Evtedor.Gui.Controllers.PreviewScreens;
    using Evtedor.Gui.Controllers.BattleReports;
    using Evtedor.Server;
    using Evtedor.SharedLogic;
    using lanvetor;
    using lanvetor.evtedor.clanData;
    using lanvetor.evtedor.battleReport;
    using lanvetor.evtedor.defData;
    using lanvetor.evtedor.gameData;
    using UnityEngine;
    using UnityEngine.UI;
    using Evtedor.Gui.Data;
    using Evtedor.Views.Common;

    [Resource("Gui/ClanWar/ScreenWar")]
    public class ScreenWar : GuiController
    {
        /// <summary>
        /// Upper bound on the rows UpdateDamageTop creates.
        /// </summary>
        private const int _rowsCount = 3;
        /// <summary>
        /// Static, so a value set through SetBackType before the screen is built applies to every
        /// later Init.
        /// </summary>
        private static BackButtonType _backType = BackButtonType.Carrier;

        [SerializeField]
        private TopDamageElement _topDamageItemPrefab;
        [SerializeField]
        private RectTransform _topDamageContainer;
        [SerializeField]
        private RectTransform _chatContainer;
        [SerializeField]
        private RectTransform _topDamagePanel;
        [SerializeField]
        private ChatPanel _chatPrefab;
        [SerializeField]
        private Button _chatButton;
        [SerializeField]
        private Text _remainAttacksText;
        [SerializeField]
        private GameObject _remainAttacksObject;
        [SerializeField]
        private GameObject _attacksUnavailableObject;
        [SerializeField]
        private RectTransform _remainAttacksContainer;
        [SerializeField]
        private RectTransform _warPanelContainer;
        [SerializeField]
        private ClanWarPanel _warInfoPanelPrefab;
        [SerializeField]
        private RectTransform _battleReportsContainer;
        [SerializeField]
        private GameObject _battleReportsPrefab;
        [SerializeField]
        private StretchCounter _battleReportsCounter;
        [SerializeField]
        private LocalScreenBackButton _backButton;
        [SerializeField]
        private SpritesMap _spritesMap;
        [SerializeField]
        private GameObject _battleReportsMask;

        private ChatPanel _chat;
        private PlayerInfoRequest<PlayerInfoResult> _infoRequest;
        private string _clanInfoRequestClanId;
        /// <summary>
        /// For each player, the id maps to a pair of display name and war damage, sorted by damage
        /// descending in OnMembersLoaded. It is null until the player info request completes, and
        /// again after OnDispose.
        /// </summary>
        private List<KeyValuePair<string, KeyValuePair<string, int>>> _damageMembers;
        private ClanDataBase _enemyClan;
        /// <summary>
        /// The slide animation that is running, kept so a new toggle can stop it.
        /// </summary>
        private IEnumerator _battleReportsCoroutine;
        /// <summary>
        /// Set from the moment the reports panel is created until its closing slide finishes, which
        /// is what IsBattleReportsPanelOpen tests.
        /// </summary>
        private BattleReportsPanel _battleReportsPanel = null;
        private ClanWarPanel _warPanel = null;

        public event Action OnInfoPanelOpen;

        public static void SetBackType(BackButtonType type)
        {
            _backType = type;
        }

        public void Init()
        {
            InitializeRemainingAttacks();

            // OnDispose removes this handler, and only when the clan and war still exist at that
            // time.
            _logic.Clan.war.stageChanged += OnStageChanged;
            InitializeWarPanels();
            UpdateNewBattleReportsCount();

            _backButton.Init(_backType);

            _topDamagePanel.gameObject.SetActive(true);
        }

        private void InitializeWarPanels()
        {
            _clanInfoRequestClanId = _logic.Clan.war.enemyClanId;
            // Removing before adding keeps a single TopChanged subscription, because this method
            // runs again on every war stage change.
            _guiManager.TopChanged -= UpdateAttackCounter;
            _guiManager.TopChanged += UpdateAttackCounter;

            // Once enemy data arrives, the callback stores the enemy clan, starts the damage top
            // request, replaces any earlier war panel, then stops the clan info lookup for the id
            // saved above.
            _dataCenter.ClanManager.GetClanInfo(_clanInfoRequestClanId, false, info =>
            {
                _enemyClan = info.clanData;

                InitializeTopDamage();

                DestroyWarPanel();
                _warPanel = _warInfoPanelPrefab.gameObject
                    .InstantiateInParent<ClanWarPanel>(_warPanelContainer, false);
                _warPanel.Init(_logic.Clan, _enemyClan, _logic, _dataCenter, _guiManager);

                _warPanel.GotoClick += () =>
                {
                    GameStateManager.GoToOurCarrier(null);
                };

                DisposeClanInfoRequest();
            }, false);
        }

        /// <summary>
        /// Disposes and destroys the current panel but leaves the field set. The only caller
        /// reassigns it straight away.
        /// </summary>
        private void DestroyWarPanel()
        {
            if (_warPanel == null)
            {
                return;
            }

            _warPanel.Dispose();
            GameObject.Destroy(_warPanel.gameObject);
        }

        private void OnStageChanged(ClanWarStage stage)
        {
            // A null stage is ignored. Any other stage rebuilds the enemy data, the damage top and
            // the war panel.
            if (stage == null)
            {
                return;
            }

            InitializeWarPanels();
        }

        private void InitializeTopDamage()
        {
            // Collects the ids of both sides' war members, own clan first, into a single player
            // info request.
            string[] ids = _logic.Clan.war.members.Select(m => m.Key).ToArray();
            ids = ids.Concat(_enemyClan.war.members.Select(m => m.Key)).ToArray();

            _infoRequest = new PlayerInfoRequest<PlayerInfoResult>(ids);
            _infoRequest.Complete += OnMembersLoaded;
            _infoRequest.Error += OnMembersError;
            _infoRequest.Start();
        }

        private void OnMembersLoaded(HttpRequest request)
        {
            // Damage is read from the own clan's war member entry when the id is there, otherwise
            // from the enemy clan's entry.
            _damageMembers = _infoRequest.PlayerInfos.Select(
                info =>
                {
                    return new KeyValuePair<string, KeyValuePair<string, int>>(info.Key,
                        new KeyValuePair<string, int>(info.Value.Name,
                            _logic.Clan.war.members.ContainsKey(info.Key)
                                ? _logic.Clan.war.members[info.Key].warDamage
                                : _enemyClan.war.members[info.Key].warDamage));
                }).ToList();

            _damageMembers.Sort(delegate(KeyValuePair<string, KeyValuePair<string, int>> kvp1, KeyValuePair<string, KeyValuePair<string, int>> kvp2)
            {
                // The reversed comparison sorts by damage descending, so 120, 300, 50 becomes 300,
                // 120, 50.
                return kvp2.Value.Value - kvp1.Value.Value;
            });

            UpdateDamageTop();
            // Cleared so that OnDispose does not stop a request that has already completed.
            _infoRequest = null;
        }

        /// <summary>
        /// Runs on every TopChanged event with the new top view, which is not used. It returns
        /// early when the player has no clan or no war.
        /// </summary>
        private void UpdateAttackCounter(IGuiView value = null)
        {
            if (_logic.Clan == null || _logic.Clan.war == null)
            {
                return;
            }

            if (_warPanel != null)
            {
                _warPanel.UpdateAttackCounter();
            }

            if (_remainAttacksContainer != null)
            {
                UpdateRemainingAttacksCounter();
            }
        }

        private void UpdateRemainingAttacksCounter()
        {
            // During the first period nothing changes here; the first-period text comes from
            // InitializeRemainingAttacks.
            if (!_logic.Clan.war.IsFirstPeriod())
            {
                int remaining = _dataCenter.ClanManager.GetRemainingAttacks(_logic.Data.self.userId);
                if (remaining == 0)
                {
                    _remainAttacksText.text = Locale.TryGet("clan_war_no_attacks_left");
                    _remainAttacksContainer.gameObject.SetActive(false);
                }
                else
                {
                    _remainAttacksText.text = Locale.TryGet("clan_war_attacks_available");
                    _remainAttacksContainer.gameObject.SetActive(true);
                    // Walks the children from last to first and enables one per remaining attack.
                    // With 5 children and 2 attacks left, children 4 and 3 are active and 2, 1 and
                    // 0 are hidden.
                    for (int i = _remainAttacksContainer.childCount - 1; i >= 0; i--)
                    {
                        Transform node = _remainAttacksContainer.GetChild(i);
                        if (node != null && node.gameObject != null)
                        {
                            node.gameObject.SetActive(remaining-- > 0);
                        }
                    }
                }
            }
        }

        private void OnMembersError(HttpRequest request)
        {
        }

        public void UpdateDamageTop()
        {
            for (int i = _topDamageContainer.childCount - 1; i >= 0; i--)
            {
                Transform node = _topDamageContainer.GetChild(i);
                if (node != null && node.gameObject != null)
                {
                    GameObject.Destroy(node.gameObject);
                }
            }

            int rows = 0;
            for (int i = 0; i < _damageMembers.Count; i++)
            {
                KeyValuePair<string, KeyValuePair<string, int>> kvp = _damageMembers[i];
                // Players no longer in either clan's member list are skipped and use up no row, so
                // at most _rowsCount elements come from the sorted list.
                if (!CheckClanWarMemberExist(kvp.Key))
                {
                    continue;
                }

                var topDamageItemGo = _topDamageItemPrefab.gameObject.InstantiateInParent<TopDamageElement>(_topDamageContainer, false);
                // The last argument marks players found in the enemy war roster.
                topDamageItemGo.Init(kvp.Value.Key, kvp.Value.Value, _enemyClan.war.members.ContainsKey(kvp.Key));
                if (++rows >= _rowsCount)
                {
                    break;
                }
            }
        }

        private bool CheckClanWarMemberExist(string memberId)
        {
            bool clanMember = _logic.Clan.members.ContainsKey(memberId);
            bool enemyMember = _enemyClan.members.ContainsKey(memberId);
            return clanMember || enemyMember;
        }

        private void InitializeRemainingAttacks()
        {
            ClanWarMember member;
            // A player outside the own clan's war roster gets the unavailable view and no counter.
            if (!_logic.Clan.war.members.TryGetValue(_logic.Data.self.userId, out member))
            {
                _attacksUnavailableObject.SetActive(true);
                _remainAttacksObject.SetActive(false);
                return;
            }
            _attacksUnavailableObject.SetActive(false);
            _remainAttacksObject.SetActive(true);
            if (_logic.Clan.war.IsFirstPeriod())
            {
                _remainAttacksText.text = Locale.TryGet("clan_war_available_attacks_scout_day");
                _remainAttacksContainer.gameObject.SetActive(false);
            }
            else
            {
                UpdateRemainingAttacksCounter();
            }
        }

        public void OnDamageTopClicked()
        {
            var dialog = _guiManager.ShowDialog<WarTopDialog>();
            dialog.Init(_logic.Clan, _enemyClan);
        }

        public void OpenChatPanel()
        {
            // Each call creates a new panel. The chat button stays hidden until that panel raises
            // Closed.
            _chat = _chatPrefab.gameObject.InstantiateInParent<ChatPanel>(_chatContainer.transform, false);
            _chat.Init(_logic.Data.self.userId, _dataCenter.Chat, _logic);
            _chat.OpenChat += () => { _guiManager.ShowDialog<ChatWindow>().Init(); };
            _chat.Closed += () => { _chatButton.gameObject.SetActive(true); };
            _chatButton.gameObject.SetActive(false);
        }

        public void OnHelpClicked()
        {
            // Each description entry is used as a localization key, and the dialog receives the
            // localized texts in the same order.
            WarHelpEntry[] entries = _logic.Defs.clan.descriptions.Select(desc =>
            {
                return new WarHelpEntry(Locale.TryGet(desc));
            }).ToArray();

            var dialog = _guiManager.ShowDialog<WarHelpDialog>();
            dialog.Init(entries, "war_help_dialog_title");
        }

        /// <summary>
        /// Stops the pending enemy clan lookup, if any. Clearing the id makes repeated calls do
        /// nothing.
        /// </summary>
        private void DisposeClanInfoRequest()
        {
            if (_clanInfoRequestClanId != null)
            {
                _dataCenter.ClanManager.StopRequestClanInfo(_clanInfoRequestClanId);
                _clanInfoRequestClanId = null;
            }
        }

        /// <summary>
        /// Undoes what Init and the pending requests set up, namely the TopChanged and stageChanged
        /// handlers, the player info request and the clan info request, before the base disposal.
        /// </summary>
        protected override void OnDispose()
        {
            if (_guiManager != null)
            {
                _guiManager.TopChanged -= UpdateAttackCounter;
            }
            
            if (_infoRequest != null)
            {
                _infoRequest.Stop();
                _infoRequest = null;
            }

            if (_damageMembers != null)
            {
                _damageMembers.Clear();
                _damageMembers = null;
            }
            DisposeClanInfoRequest();

            if (_logic.Clan != null && _logic.Clan.war != null)
            {
                _logic.Clan.war.stageChanged -= OnStageChanged;
            }
            base.OnDispose();
        }

        public void OnBattleReportsButton()
        {
            // A running slide is stopped first so that only one coroutine moves the container. Its
            // completion action then never runs, so a panel that was closing stays set, and this
            // press takes the close branch again.
            if (_battleReportsCoroutine != null)
            {
                StopCoroutine(_battleReportsCoroutine);
                _battleReportsCoroutine = null;
            }

            // The prefab's width is the slide distance. Open sits at x = 0 and closed at x =
            // -width, for example -400 for a 400-wide panel.
            float panelMovementLength = ((RectTransform)_battleReportsPrefab.transform).sizeDelta.x;
            Action onCompleteAction;
            float targetXPosition;

            if (!IsBattleReportsPanelOpen())
            {
                targetXPosition = 0;
                _battleReportsPanel = _battleReportsPrefab.InstantiateInParent<BattleReportsPanel>(_battleReportsContainer, true);
                _battleReportsPanel.Init(_guiManager, _logic, _dataCenter, gameObject, CloseBattleReports);
                // Opening calls MarkReportsAsViewed when the manager counts any new reports, then
                // refreshes the badge from the manager.
                if (_dataCenter.BattleReportsManager.NewBattleReportsCount() > 0)
                {
                    _dataCenter.BattleReportsManager.MarkReportsAsViewed();
                }
                UpdateNewBattleReportsCount();
                MapItemBase.ClearSelection();
                Action action = () =>
                {
                    _battleReportsCoroutine = null;
                };
                onCompleteAction = action;
                if (this.OnInfoPanelOpen != null)
                {
                    this.OnInfoPanelOpen();
                }
                // The Image and Mask components on the mask object are off while the panel opens
                // and are switched on when closing starts.
                this.ShowMask(this._battleReportsMask, false);
            }
            else
            {
                // Closing keeps _battleReportsPanel set until the slide ends, so
                // IsBattleReportsPanelOpen stays true during the animation.
                targetXPosition = -panelMovementLength;
                this._battleReportsPanel.Unselect();
                Action action = delegate
                {
                    this._battleReportsCoroutine = null;
                    GameObject.Destroy(this._battleReportsPanel.gameObject);
                    this._battleReportsPanel = null;
                };
                onCompleteAction = action;
                this.ShowMask(this._battleReportsMask, true);
            }

            // At quality level 0 the container jumps to the target and the completion action runs
            // at once. At any other level it slides over 0.3 seconds.
            if (QualitySettings.GetQualityLevel() != 0)
            {
                this._battleReportsCoroutine = this.AnimatePanel(this._battleReportsContainer, targetXPosition, 0.3f, onCompleteAction);
                this.StartCoroutine(this._battleReportsCoroutine);
            }
            else
            {
                Vector2 targetPosition = this._battleReportsContainer.anchoredPosition;
                targetPosition.x = targetXPosition;
                this._battleReportsContainer.anchoredPosition = targetPosition;
                onCompleteAction();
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
        /// Each frame lerps from the current position rather than the start, with t = elapsed /
        /// animationTime, so the motion slows as it nears the target. Once the time is used up, it
        /// snaps to the target and calls onFinish.
        /// </summary>
        private IEnumerator AnimatePanel(RectTransform panel, float toXValue, float animationTime, Action onFinish)
        {
            Vector2 targetPosition = panel.anchoredPosition;
            targetPosition.x = toXValue;
            float timePass = 0.0f;
            while (timePass <= animationTime)
            {
                timePass += Time.deltaTime;
                panel.anchoredPosition = Vector3.Lerp(panel.anchoredPosition, targetPosition, timePass / animationTime);
                yield return null;
            }
            panel.anchoredPosition = targetPosition;
            onFinish();
        }

        public bool HasBattleReports()
        {
            return _logic.Data.self.battleReports.Count > 0;
        }

        public void UpdateNewBattleReportsCount()
        {
            int newBattleReports = _dataCenter.BattleReportsManager.NewBattleReportsCount();
            _battleReportsCounter.SetValue(newBattleReports);
        }

        public bool IsInfoPanelsOpen()
        {
            return IsBattleReportsPanelOpen();
        }

        public void CloseInfoPanels()
        {
            CloseBattleReports();
        }

        /// <summary>
        /// Starts closing the reports panel, then deactivates the container that holds it right
        /// away.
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
        /// Forwards to the screen's back button and returns true in every case.
        /// </summary>
        public override bool OnAndroidBackButton()
        {
            _backButton.OnClick();
            return true;
        }

        /// <summary>
        /// Switches the Image and Mask components of the given object on or off together.
        /// </summary>
        private void ShowMask(GameObject mask, bool visible)
        {
            mask.GetComponent<Image>().enabled = visible;
            mask.GetComponent<Mask>().enabled = visible;
        }
    }
}
