/*
 * Keeps the client-side view of the player's own clan in step with the shared game logic and wraps
 * clan server commands for the GUI. The constructor subscribes to clan join, change and removal
 * events; each clan change rebuilds the resource cache and re-arms timers for factory collection,
 * perk research, war stages, member battles and matchmaking. When a timer fires, it sends the
 * matching server command. War-end reports and clan-removal notices that arrive during a fight or
 * loading are held in fields and shown from the game-state handler once the state allows. The
 * nested ticker classes own their scheduled ticks and event subscriptions and must be disposed
 * before they are replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Server;
using Evtedor.Clan;
using Evtedor.Common;
using Evtedor.Extension;
using Evtedor.Gui.Controllers;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Utils;
using lanvetor;
using lanvetor.evtedor.battleReport;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Locale = Elravan.Locale;

namespace Evtedor.Models
{
    public class ClanManager
    {
        public const string ClubDefId = "clanClub";
        public const string FactoryDefId = "clanFactory";

        /// <summary>
        /// Stage ids in play order. GetWarEndTimeLeft adds up the durations of the stages after the
        /// current one in this order, so the order must match the real stage sequence.
        /// </summary>
        public static readonly List<string> WAR_STAGES = new List<string>
            {"firstPeriod", "secondPeriod"};

        readonly Evtedor.SharedLogic.ISharedLogic _sharedLogic;
        readonly Evtedor.Services.ModelServices.IDataCenter _dataCenter;
        readonly Evtedor.Services.ViewServices.IGuiManager _guiManager;
        readonly ITickScheduler _scheduler;

        private readonly ClanInfoManager _clanInfoManager;
        private readonly ClansTopInfo _clansTopInfo;

        protected ITickEvent _perkResearchTickEvent;
        protected ITickEvent _factoryResourcesTick;
        private ClanWarTicker _warTicker;
        private MatchmakingTicker _matchmakingTicker;
        
        /// <summary>
        /// The latest war-end report that arrived while dialogs could not be shown; a newer report
        /// overwrites an older one before it is shown.
        /// </summary>
        private BattleReport _pendingBattleReport;
        /// <summary>
        /// Deferred removal notice: Key holds the kicked flag and Value holds the ids of removed
        /// heroes. It is null when nothing is pending.
        /// </summary>
        private Pair<bool, int[]> _pendingClanRemovedData;
        /// <summary>
        /// The last known role of the local player. It stays null until a role is first seen, so
        /// OnClanRoleChanged can tell a real change from the first assignment.
        /// </summary>
        private ClanMemberRole? _role;

        public ClanResources Resources { get; private set; }

        private ClanResourceLimitsCalculator _limitCalculator;

        public ClanDataBase TargetClanDataBase { get; private set; }

        /// <summary>
        /// Public read-and-reset flags for the donate and speedup tops. They are set on clan change
        /// and after donate or speedup commands, and cleared by the Consume methods.
        /// </summary>
        public bool _needUpdateDonateTop = true;
        public bool _needUpdateSpeedupTop = true;

        /// <summary>
        /// Wires the helper objects and event handlers. If the shared logic already holds a clan,
        /// it replays OnClanChanged so the timers and caches are built without waiting for the next
        /// change event.
        /// </summary>
        public ClanManager(Evtedor.SharedLogic.ISharedLogic sharedLogic,
            Evtedor.Services.ModelServices.IDataCenter dataCenter, Evtedor.Services.ViewServices.IGuiManager guiManager,
            ITickScheduler scheduler, BattleReportsManager battleReportsManager)
        {
            this._sharedLogic = sharedLogic;
            this._dataCenter = dataCenter;
            this._guiManager = guiManager;
            this._scheduler = scheduler;

            _limitCalculator = new ClanResourceLimitsCalculator(_sharedLogic, _dataCenter);

            _clanInfoManager = new ClanInfoManager(_sharedLogic);
            _clansTopInfo = new ClansTopInfo();
            ClanMemberRole.InitializeColors(_sharedLogic.Defs);

            _sharedLogic.ClanJoined += OnClanJoined;
            _sharedLogic.ClanRemoved += OnClanRemoved;
            battleReportsManager.WarEndReportReceived += OnWarEndReportReceived;
            _sharedLogic.ClanChanged += OnClanChanged;

            //clan may be loaded before ClanManager is initialized
            if (_sharedLogic.Clan != null)
            {
                OnClanChanged(_sharedLogic.Clan);
            }
        }

        public event Action<int> OnExpChanged;

        /// <summary>
        /// Returns the start time of the current war, or 0 when there is no clan or no war.
        /// </summary>
        public double GetWarStartTime()
        {
            if (_sharedLogic.Clan == null || _sharedLogic.Clan.war == null)
            {
                return 0;
            }
            
            return _sharedLogic.Clan.war.startTime;
        }

        /// <summary>
        /// Pending dialogs are allowed in any state except fight and loading.
        /// </summary>
        bool CanShowPendingMessages(GameState gameState)
        {
            return !(GameStateTools.IsFight(gameState) || GameStateTools.IsLoading(gameState));
        }

        /// <summary>
        /// Shows the war-end window now, or stores the report and listens for state changes. The
        /// handler is removed before it is added so repeated deferrals leave only one subscription.
        /// </summary>
        void OnWarEndReportReceived(BattleReport report)
        {
            if (!CanShowPendingMessages(GameStateManager.GameState))
            {
                _pendingBattleReport = report;
                GameStateManager.GameStateChanged -= OnGameStateChanged;
                GameStateManager.GameStateChanged += OnGameStateChanged;
                return;
            }

            var dialog = _guiManager.ShowDialog<ClanWarEndWindow>();
            dialog.Init(report);
        }

        /// <summary>
        /// Flushes deferred notices once the new state allows dialogs: the removal message first,
        /// then the war-end window. Each pending field is cleared after it is shown so it is not
        /// shown twice. The handler stays subscribed and does nothing when both fields are null.
        /// </summary>
        void OnGameStateChanged(GameState gameState)
        {
            if (!CanShowPendingMessages(gameState))
            {
                return;
            }

            if (_pendingClanRemovedData != null)
            {
                ShowClanRemovedMessage(_pendingClanRemovedData.Key, _pendingClanRemovedData.Value);
                _pendingClanRemovedData = null;
            }

            if (_pendingBattleReport != null)
            {
                var dialog = _guiManager.ShowDialog<ClanWarEndWindow>();
                dialog.Init(_pendingBattleReport);
                _pendingBattleReport = null;
            }
        }

        /// <summary>
        /// Thin pass-throughs to the clan info cache and the clan top list. Each request returns an
        /// ICancelable, and the Stop methods cancel by clan id or region.
        /// </summary>
        public Evtedor.Common.ICancelable GetClanInfo(string clanId, bool requestFullData, Action<ClanInfoManager.ClanInfo> onDone, bool forceRequest = true)
        {
            return _clanInfoManager.GetClanInfo(clanId, requestFullData, onDone, forceRequest);
        }

        public ICancelable GetClansTopInfo(string region, Action<List<ClanDataTopEntry>> onDone, bool force = false)
        {
            return _clansTopInfo.GetClanDataTopEntries(region, onDone, force);
        }

        public ClanInfoManager.ClanInfo GetCachedClanInfo(string clanId)
        {
            return _clanInfoManager.GetCachedClanInfo(clanId);
        }

        public void StopRequestClanInfo(string clanId)
        {
            _clanInfoManager.StopRequestClanInfo(clanId);
        }

        public void StopTopsInfoRequest(string region)
        {
            _clansTopInfo.DisposeClansTopRequest(region);
        }

        public void StopAllTopsInfoRequests()
        {
            _clansTopInfo.DisposeAllClansTopRequests();
        }

        public ClanData OwnClan => _sharedLogic.Clan;

        /// <summary>
        /// Level of the headquarters map item, or -1 without a clan or map. LINQ First throws
        /// InvalidOperationException if the map has no item with that def id.
        /// </summary>
        public int ClanHeadquartersLevel
        {
            get
            {
                if (_sharedLogic.Clan != null && _sharedLogic.Clan.map != null)
                {
                    return _sharedLogic.Clan.map.items.Values
                        .First(item => item.defId == "clanHeadquarters").level;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Rebuilds everything tied to the clan object. The resource cache starts empty and is
        /// refilled from clan.resources. The factory tick is armed from the last factory time.
        /// Handlers are attached to the new clan's change events, both top flags are marked stale,
        /// and the perk, war and matchmaking timers are rebuilt. A null clan is ignored, and the
        /// removal path handles that case.
        /// </summary>
        void OnClanChanged(ClanData clan)
        {
            if (clan == null)
            {
                return;
            }

            // The role subscription needs player data; if it is not loaded yet,
            // OnInitializationComplete subscribes later.
            if (_sharedLogic.Data != null)
            {
                SubscribeToRoleChange();
            }
            
            Resources = ClanResources.Create(new Dictionary<string, int>());
            foreach (var pair in clan.resources)
            {
                SetResource(pair.Key, pair.Value);
            }
            
            clan.lastFactoryTimeChanged += OnFactoryTimeChanged;
            OnFactoryTimeChanged(clan.lastFactoryTime);

            clan.resources.ItemChanged += SetResource;
            clan.perkGradeResearchChanged += ClanOnPerkGradeResearchChanged;
            clan.expChanged += ClanOnExpChanged;
            _needUpdateDonateTop = true;
            _needUpdateSpeedupTop = true;

            clan.lastWarResultInfoChanged += ApplyLastWarResult;

            InitPerkResearchTimer();
            InitClanWar();
            
            // The old matchmaking ticker holds handlers on the previous clan object and its own
            // tick, so it is disposed before a new one is made.
            if (_matchmakingTicker != null)
            {
                _matchmakingTicker.Dispose();
            }
            
            _matchmakingTicker = new MatchmakingTicker(clan, _sharedLogic);
        }

        /// <summary>
        /// Reacts to a role change while the player is on the carrier and a previous role is known.
        /// It closes dialogs, reloads the carrier for the clan and shows a warning with the
        /// localized role name. The new role is always stored, so later changes compare against it.
        /// </summary>
        void OnClanRoleChanged(string role)
        {
            if (role == null)
            {
                return;
            }
            var newRole = ClanMemberRole.Create(role);
            if (GameStateTools.IsCarrier(GameStateManager.GameState) && _role != null)
            {
                _guiManager.CloseAllDialogs();
                GameStateManager.GoToCarrier(_sharedLogic.Clan);
                _guiManager.ShowWarning(Locale.Locale.TryGet("clan_role_changed", Locale.Locale.TryGet(role)));
            }
            _role = newRole;
        }

        /// <summary>
        /// Total attacks for the war equal those still left plus those already used. Example: 2
        /// remaining and 3 used give 5. It returns 0 when the member is missing from the clan or
        /// from the war.
        /// </summary>
        public int GetTotalAvailableAttacks(string memberId)
        {
            if (_sharedLogic.Clan == null || _sharedLogic.Clan.war == null || !_sharedLogic.Clan.members.ContainsKey(memberId) || !_sharedLogic.Clan.war.members.ContainsKey(memberId))
            {
                return 0;
            }
            var warMember = _sharedLogic.Clan.war.members[memberId];
            return GetRemainingAttacks(memberId) + warMember.attacksUsed;
        }

        /// <summary>
        /// Remaining attacks equal min(max(defaultAttacksCount - used, 0) + attack materials,
        /// maxAttacksCount - used). Example: default 2, max 5, used 3 and 4 materials give min(0 +
        /// 4, 2) = 2, so the max count caps what materials can add.
        /// </summary>
        public int GetRemainingAttacks(string memberId)
        {
            if (_sharedLogic.Clan == null || _sharedLogic.Clan.war == null || !_sharedLogic.Clan.members.ContainsKey(memberId) || !_sharedLogic.Clan.war.members.ContainsKey(memberId))
            {
                return 0;
            }
            var member = _sharedLogic.Clan.members[memberId];
            var warMember = _sharedLogic.Clan.war.members[memberId];
            return UnityEngine.Mathf.Min(UnityEngine.Mathf.Max(_sharedLogic.Defs.clanWar.defaultAttacksCount - warMember.attacksUsed, 0) + member.GetAttackMaterials(), _sharedLogic.Defs.clanWar.maxAttacksCount - warMember.attacksUsed);
        }

        /// <summary>
        /// Attacks used by a war member, or 0 when there is no clan, no war or no such member.
        /// </summary>
        public int GetUsedAttacks(string memberId)
        {
            ClanWarMember member = null;
            if (_sharedLogic.Clan != null && _sharedLogic.Clan.war != null && _sharedLogic.Clan.war.members.TryGetValue(memberId,out member))
            {
                return member.attacksUsed;
            }

            return 0;
        }

        /// <summary>
        /// Asks the server to apply the last war result unless the player's lastClanWarId already
        /// equals that war id. A null lastClanWarId is read as -1, so any real war id is applied.
        /// </summary>
        void ApplyLastWarResult(ClanWarResult clanWarResult)
        {
            if (clanWarResult == null)
            {
                return;
            }
            
            if (_sharedLogic.Data.self.lastClanWarId.GetValueOrDefault(-1) == clanWarResult.warId)
            {
                return;
            }

            _sharedLogic.ServerCommands.ApplyLastWarResult();
        }

        /// <summary>
        /// Called after start-up. It asks the server to clean logs, applies a pending war result
        /// and attaches the role handler now that player data exists. Without a clan it does
        /// nothing.
        /// </summary>
        public void OnInitializationComplete()
        {
            if (_sharedLogic.Clan == null)
            {
                return;
            }

            _sharedLogic.ServerCommands.TryToCleanLogs(_sharedLogic.Clan.id);
            ApplyLastWarResult(_sharedLogic.Clan.lastWarResultInfo);
            
            SubscribeToRoleChange();
        }

        /// <summary>
        /// Caches the current role when one is set. It then re-attaches the role handler with a
        /// remove-then-add pair so calls from both OnClanChanged and OnInitializationComplete leave
        /// one subscription.
        /// </summary>
        private void SubscribeToRoleChange()
        {
            if (_sharedLogic.Data.self.clanRole != null)
            {
                _role = ClanMemberRole.Create(_sharedLogic.Data.self.clanRole);
            }
            
            _sharedLogic.Data.self.clanRoleChanged -= OnClanRoleChanged;
            _sharedLogic.Data.self.clanRoleChanged += OnClanRoleChanged;
        }

        /// <summary>
        /// Looks up clanWarSquads using the number of attacks the local player has used as the key.
        /// It wraps each squad in a SquadModel keyed by squad index. It returns null when the map
        /// or that key is missing.
        /// </summary>
        public Dictionary<int, SquadModel> GetCurrentSquads()
        {
            var warId = GetUsedAttacks(_sharedLogic.Data.self.userId);  
            if (_sharedLogic.Data.self.clanWarSquads == null || !_sharedLogic.Data.self.clanWarSquads.ContainsKey(warId))
            {
                return null;
            }
            var squads = new Dictionary<int, SquadModel>();
            foreach (var s in _sharedLogic.Data.self.clanWarSquads[warId])
            {
                squads[s.Key] = new SquadModel(_dataCenter.HeroesModel, s.Value, s.Key);
            }
            
            return squads;
        }

        /// <summary>
        /// Disposes a tick if present and always clears the caller's field through the ref
        /// parameter.
        /// </summary>
        void DisposeTick(ref ITickEvent evt)
        {
            if (evt != null)
            {
                evt.Dispose();
            }
            evt = null;
        }

        void ClanOnPerkGradeResearchChanged(PerkGradeResearch perkGradeResearch)
        {
            InitPerkResearchTimer();
        }

        /// <summary>
        /// Schedules factory collection at lastFactoryTime + factoryTickTimeout, replacing any
        /// earlier tick. A null time counts as 0, so the tick lands at factoryTickTimeout itself.
        /// Example: last time 1000 and timeout 3600000 schedule collection at 3601000.
        /// </summary>
        void OnFactoryTimeChanged(double? time)
        {
            if (_sharedLogic.Clan == null || _sharedLogic.Clan.id == null)
            {
                return;
            }
            
            DisposeTick(ref _factoryResourcesTick);
            _factoryResourcesTick = _sharedLogic.GlobalTicks.AddAt(time.GetValueOrDefault() + _sharedLogic.Defs.clan.factoryTickTimeout, CollectFactoryResources);
        }

        /// <summary>
        /// Time since the last factory collection, or 0 without a clan. A null lastFactoryTime
        /// counts as 0, so the result is then the current time.
        /// </summary>
        public long GetFactoryTickElapsedTime()
        {
            return OwnClan != null ? _sharedLogic.TimeProvider.GetTime() - (long)OwnClan.lastFactoryTime.GetValueOrDefault() : 0;
        }

        void SetResource(string res, int? value)
        {
            Resources.SetResource(res, value);
        }

        /// <summary>
        /// Stops the factory and perk ticks before the null check, so timers end even when the old
        /// clan is unknown. It then reports the leave statistic, drops clan battle reports and
        /// shows the notice in one of three ways: after returning home from clan screens, deferred
        /// while fighting or loading, or shown right away.
        /// </summary>
        void OnClanRemoved(ClanData oldClan, bool kicked, int[] removedHeroes)
        {
            DisposeTick(ref _factoryResourcesTick);
            DisposeTick(ref _perkResearchTickEvent);

            if (oldClan == null)
            {
                return;
            }

            var clanLeftEvent = StatisticSystem.CreateEvent<ClanLeftEvent>();
            clanLeftEvent.FillClanData(oldClan);
            StatisticSystem.SendEvent(clanLeftEvent);
            
            _dataCenter.BattleReportsManager.RemoveAllClanBattleReports();

            if (GameStateTools.IsClan(GameStateManager.GameState) ||
                GameStateTools.IsClanGlobalMap(GameStateManager.GameState))
            {
                // On the way home from clan screens, both kick and voluntary leave get an alert,
                // unlike ShowClanRemovedMessage, which shows a dialog only for a kick.
                GameStateManager.ReturnHome(() =>
                {
                    _guiManager.CloseAllDialogs();
                    ShowHeroesRemovedDialog(removedHeroes);
                    _guiManager.ShowAlert(Locale.Locale.TryGet(kicked ? "clan_kicked_message" : "clan_left_message"));
                });
            }
            else if (!CanShowPendingMessages(GameStateManager.GameState))
            {
                GameStateManager.GameStateChanged -= OnGameStateChanged;
                GameStateManager.GameStateChanged += OnGameStateChanged;
                _pendingClanRemovedData = new Pair<bool, int[]> {Key = kicked, Value = removedHeroes};
            }
            else
            {
                ShowClanRemovedMessage(kicked, removedHeroes);
            }
        }

        /// <summary>
        /// Shows the removed-heroes dialog only for a non-empty array; null and empty arrays show
        /// nothing.
        /// </summary>
        private void ShowHeroesRemovedDialog(int[] heroes)
        {
            if (heroes != null && heroes.Length > 0)
            {
                _guiManager.ShowDialog<HeroRemovedDialog>().Init(heroes);
            }
        }

        private void ShowClanRemovedMessage(bool kicked, int[] removedHeroes)
        {
            ShowHeroesRemovedDialog(removedHeroes);

            if (kicked)
            {
                _guiManager.ShowDialog<SimpleDialog>().InitOkDialog("clan_label", "clan_kicked_message", "close_button");
            }
        }

        void OnClanJoined(string clanId)
        {
            var clanJoinedEvent = StatisticSystem.CreateEvent<ClanJoinEvent>();
            clanJoinedEvent.FillClanData(_sharedLogic.Clan);
            StatisticSystem.SendEvent(clanJoinedEvent);
        }

        #region server commands

        /// <summary>
        /// Attaches one-shot handlers for ClanChanged and ClanCreateError. Whichever fires first
        /// removes both, so a late event cannot call the callbacks twice. A null clan from
        /// ClanChanged still removes both handlers but calls neither callback. The create command
        /// gets SetClanData as its result handler, and SendBatchForce is then called.
        /// </summary>
        public void CreateClan(string name, string desc, bool open, int minLevel, int minRating, int logo, bool spendReal, Action onDone, Action<string> onError)
        {
            Action<ClanData> onClanChanged = null;
            Action<string> onClanCreateError = null;

            onClanChanged = clan =>
            {
                _sharedLogic.ClanChanged -= onClanChanged;
                _sharedLogic.ClanCreateError -= onClanCreateError;

                if (clan == null)
                {
                    return;
                }
                
                var clanCreatedEvent = StatisticSystem.CreateEvent<ClanCreatedEvent>();
                clanCreatedEvent.FillClanData(clan);
                StatisticSystem.SendEvent(clanCreatedEvent);

                if (onDone != null)
                {
                    onDone();
                }
            };

            onClanCreateError = error =>
            {
                _sharedLogic.ClanChanged -= onClanChanged;
                _sharedLogic.ClanCreateError -= onClanCreateError;

                if (onError != null)
                {
                    onError(error);
                }
            };

            _sharedLogic.ClanChanged += onClanChanged;
            _sharedLogic.ClanCreateError += onClanCreateError;

            _sharedLogic.ServerCommands.CreateClan(name, desc, open, minLevel, minRating, logo, spendReal, _sharedLogic.SetClanData);

            _sharedLogic.SendBatchForce();
        }

        /// <summary>
        /// Returns true as soon as any donateable resource has no limit left at the player's donate
        /// level. Example: limit 1000 with 1000 already donated gives remain 0, so it returns true.
        /// Missing donation data counts as 0 donated, and a null resource cache returns false.
        /// </summary>
        public bool DonateLimitReached()
        {
            var def = _sharedLogic.Queries.GetClanDonateLevelDef();
            if (Resources != null)
            {
                foreach (var res in Resources.DonateableResources)
                {
                    var donated = 0;
                    if (_sharedLogic.Data.self.clanDonateResources != null)
                    {
                        _sharedLogic.Data.self.clanDonateResources.TryGetValue(res, out donated);
                    }
                    var remain = def.limitResources[res] - donated;
                    if (remain <= 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void ChangeClan(string desc, bool open, int minLevel, int minRating, int logo, Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.ChangeClan(desc, open, minLevel, minRating, logo),
                onDone);
        }

        public void JoinClan(string clanId, string message, Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.JoinClan(clanId, message), onDone);
        }

        public void WithdrawRequest(Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.WithdrawClanRequest(), onDone);
        }

        /// <summary>
        /// A player who is listed in the current war is first asked to confirm. The leave command
        /// is attached to the dialog's OnNoCallback, so it runs only from that button. A player
        /// outside the war leaves at once. This path assumes the player has a clan, since it reads
        /// Clan.war without a null check.
        /// </summary>
        public void LeaveClan(Action onDone)
        {
            Action action = () =>
            {
                ExecuteServerCommand(() => _sharedLogic.ServerCommands.LeaveClan(), onDone);
            };

            ClanWarMember warMember;
            if (_sharedLogic.Clan.war != null && _sharedLogic.Clan.war.members.TryGetValue(_sharedLogic.Data.self.userId, out warMember))
            {
                var dialog = _guiManager.ShowDialog<SimpleDialog>();
                dialog.InitYesNoDialogWithArgs("clan_edit_leave_confirm_title", "clan_edit_deserter_leave_confirm_text",
                    "cancel_button", "continue_button");
                dialog.OnNoCallback += action;
            }
            else
            {
                action();   
            }
        }

        public void RemoveClan(Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.RemoveClan(), onDone);
        }


        public void ChangeClanLeader(string userId, Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.ChangeClanLeader(userId), onDone);
        }

        public void AcceptClanRequest(string requestId)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.AcceptClanRequest(requestId), null);
        }

        public void RejectClanRequest(string requestId)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.RejectClanRequest(requestId), null);
        }

        public void ChangeRole(string userId, ClanMemberRole role)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.ChangeClanMemberRole(userId, role.ToString()), null);
        }

        public void RemoveClanMember(string memberId, Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.RemoveClanMember(memberId), onDone); 
        }

        public void CreateCarrier()
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.CreateCarrier(), null);
        }

        public void CollectFactoryResources()
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.CollectFactoryResources(), null);
        }

        /// <summary>
        /// After the server completes the speedup, it marks the speedup top stale and shows a free
        /// or paid message with the item name and the duration in milliseconds formatted. The
        /// message is skipped when the map item cannot be found.
        /// </summary>
        public void SpeedupClanMapItemState(int mapItemId, double speedupValue, bool freeSpeedup)
        {
            ExecuteServerCommand(() =>
                    _sharedLogic.ServerCommands.SpeedupClanMapItemState(mapItemId, speedupValue, freeSpeedup),
                () =>
                {
                    _needUpdateSpeedupTop = true;
                    var mapItemModel = _dataCenter.MapModel.GetMapItem(mapItemId);

                    if (mapItemModel == null)
                        return;

                    var itemName = Locale.Locale.TryGet(_dataCenter.Defs.mapItems[mapItemModel.DefId].name);
                    if (freeSpeedup)
                        _guiManager.ShowWarning(Locale.Locale.TryGet("speedup_message_free",
                            itemName, Converter.MsToFormatedString((long) speedupValue)));
                    else
                        _guiManager.ShowWarning(Locale.Locale.TryGet("speedup_message",
                            itemName, Converter.MsToFormatedString((long)speedupValue)));
                });
        }

        /// <summary>
        /// onDone is invoked without a null check, so callers must pass a callback.
        /// </summary>
        public void DonateResources(Dictionary<string, int> resources, bool spendReal, Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.DonateResources(resources, spendReal), () =>
            {
                _needUpdateDonateTop = true;
                onDone.Invoke();
            });
        }

        public void ResearchPerkPackNextGrade(string treeId, string packId, Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.ResearchPerkPackNextGrade(treeId, packId), onDone);
        }

        /// <summary>
        /// The perk title is read before the command is sent, so the completion message names the
        /// research as it was at request time. If there is no research, the name stays null.
        /// </summary>
        public void SpeedupPerkResearch(double speedupValue, bool freeSpeedup, Action onDone)
        {
            string perkName = null;
            if (_sharedLogic.Clan.perkGradeResearch != null)
            {
                var treeId = _sharedLogic.Clan.perkGradeResearch.treeId;
                var packId = _sharedLogic.Clan.perkGradeResearch.packId;
                perkName = Locale.Locale.TryGet(_dataCenter.Defs.clanPerksTrees[treeId].packs[packId].title);
            }
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.SpeedupPerkResearch(speedupValue, freeSpeedup), () =>
            {
                if (freeSpeedup)
                    _guiManager.ShowWarning(Locale.Locale.TryGet("speedup_message_perk_free",
                        perkName, Converter.MsToFormatedString((long) speedupValue)));
                else
                    _guiManager.ShowWarning(Locale.Locale.TryGet("speedup_message_perk",
                        perkName, Converter.MsToFormatedString((long)speedupValue)));

                if (onDone != null) onDone();
            });
        }

        public void UseClanWarRewards(string resType, Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.UseClanWarReward(resType), onDone);
        }

        /// <summary>
        /// Runs the command at once and calls onDone when the task raises Complete; the Complete
        /// argument is ignored, so onDone runs on any completion. A null onDone just runs the
        /// command.
        /// </summary>
        void ExecuteServerCommand(Func<IProcessingTask> command, Action onDone)
        {
            var task = command();
            task.Complete += _ =>
            {
                if (onDone != null)
                    onDone();
            };
        }

        #endregion

        #region server data

        /// <summary>
        /// Finds the local player's member entry; without a clan or membership, Create receives
        /// null.
        /// </summary>
        public ClanMemberRole GetSelfRole()
        {
            ClanMember member = null;
            if (_sharedLogic.Clan != null)
            {
                _sharedLogic.Clan.members.TryGetValue(_sharedLogic.Data.self.userId, out member);
            }

            return ClanMemberRole.Create(member);
        }

        public WarMapRestriction GetSelfMapRestriction()
        {
            return new WarMapRestriction(GetSelfRole(), _sharedLogic.Clan.war);
        }

        #region clan war

        /// <summary>
        /// Attaches the war-change handler and builds the ticker for the current war. OnClanChanged
        /// calls this for every new clan object.
        /// </summary>
        void InitClanWar()
        {
            if (_sharedLogic.Clan == null)
            {
                return;
            }

            _sharedLogic.Clan.warChanged += OnWarChanged;
            OnWarChanged(_sharedLogic.Clan.war);
        }

        /// <summary>
        /// Disposes the previous war ticker so its stage tick and member handlers stop, then builds
        /// a new one only when a war exists.
        /// </summary>
        void OnWarChanged(ClanWarData war)
        {
            if (_warTicker != null)
            {
                _warTicker.Dispose();
            }

            if (war != null)
            {
                _warTicker = new ClanWarTicker(war, _sharedLogic);
            }
        }

        #endregion

        #region clan perks

        /// <summary>
        /// Clears any existing perk tick and schedules finalization at the research end time when
        /// research is in progress. Without research, no tick remains.
        /// </summary>
        void InitPerkResearchTimer()
        {
            DisposeTick(ref _perkResearchTickEvent);
            if (_sharedLogic.Clan == null || _sharedLogic.Clan.perkGradeResearch == null)
            {
                return;
            }

            DisposeTick(ref _perkResearchTickEvent);
            _perkResearchTickEvent =
                _scheduler.AddAt(_sharedLogic.Clan.perkGradeResearch.endTime, OnPerkResearchTick);
        }

        /// <summary>
        /// Asks the server to finalize the research. The field is cleared so
        /// GetPerkResearchTimeLeft returns 0 afterwards.
        /// </summary>
        void OnPerkResearchTick()
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.FinalizeResearchPerkGrade(), null);
            _perkResearchTickEvent = null;
        }

        /// <summary>
        /// Time left is derived from the scheduled tick's ExpiresAt minus now, not from the clan
        /// data. It returns 0 when no tick is armed.
        /// </summary>
        public long GetPerkResearchTimeLeft()
        {
            if (_perkResearchTickEvent != null)
            {
                return (long) _perkResearchTickEvent.ExpiresAt - _sharedLogic.TimeProvider.GetTime();
            }

            return 0;
        }

        /// <summary>
        /// Prices a speedup of the given length against the full research time of the grade now
        /// being researched and returns the "real" entry. It returns 0 without research.
        /// </summary>
        public int GetPerkSpeedupCost(long value)
        {
            if (_sharedLogic.Clan.perkGradeResearch == null)
            {
                return 0;
            }
            
            var gradeDef = _sharedLogic.Queries.GetClanPerkGrade(_sharedLogic.Clan.perkGradeResearch.treeId, _sharedLogic.Clan.perkGradeResearch.packId, _sharedLogic.Clan.perkGradeResearch.gradeIndex);
            return _sharedLogic.Queries.GetSpeedUpCost(value, gradeDef.researchTime, "clansSpeedups")["real"];
        }

        /// <summary>
        /// Fills in a speedup option from the speedupValues table. An option that is longer than
        /// the remaining time becomes a "finish now" option worth exactly the remaining time when
        /// the previous option fits within it or there is no previous option; otherwise it is
        /// disabled. Example: values 60000, 300000, 900000 with 200000 left make index 1 a finish
        /// option of 200000 and disable index 2. Index 0 stays normal and may be free. The cost is
        /// always computed from the final speedupValue.
        /// </summary>
        public void GetPerkSpeedUpValues(int index, out long speedupValue, out int cost, out bool free, out bool finish, out bool enabled)
        {
            long timeout = 0;
            if (_sharedLogic.Clan.perkGradeResearch != null)
            {
                timeout = (long) _sharedLogic.Clan.perkGradeResearch.endTime - _sharedLogic.TimeProvider.GetTime();
            }
            speedupValue = (long) _sharedLogic.Defs.commonVariables.speedupValues[index];

            enabled = true;
            finish = false;
            free = false;
            
            if (speedupValue > timeout) // rough check
            {
                long prevSpeedupValue = -1;
                if (index - 1 >= 0)
                {
                    prevSpeedupValue = (long) _sharedLogic.Defs.commonVariables.speedupValues[index - 1];
                }

                if (prevSpeedupValue == -1 || prevSpeedupValue <= timeout) // showing 'finish now'
                {
                    speedupValue = timeout; // only that speed up will be enabled
                    finish = true;
                }
                else // real timeout less than the current speedup, make it disabled
                {
                    enabled = false;
                }
            }
            else if (IsFreeSpeedUpAvailable(index)) // it's valid free speedUp
            {
                free = true;
            }

            cost = GetPerkSpeedupCost(speedupValue);
        }

        /// <summary>
        /// A free speedup asks for confirmation with a yes/no dialog. A paid one opens the speedup
        /// dialog with the cost in "real", using the finish text when the option completes the
        /// research. Both paths run SpeedupPerkResearch with the adjusted value.
        /// </summary>
        public void SpeedupPerk(int index, Action onSpeedup)
        {
            long speedupValue;
            bool free;
            int cost;
            bool finish;
            bool enabled;
            GetPerkSpeedUpValues(index, out speedupValue, out cost, out free, out finish, out enabled);

            var speedupCost = new PlayerResources();
            speedupCost.SetResource("real", cost);
            
            Action speedUp = () => { SpeedupPerkResearch(speedupValue, free, onSpeedup); };

            if (free)
            {
                var dialog = _guiManager.ShowDialog<SimpleDialog>(false);
                dialog.InitYesNoDialogWithArgs("speedup_dialog_title", "free_speedup_dialog_text", "yes_button", "no_button",
                    Converter.MsToFormatedString(speedupValue));
                dialog.OnYesCallback += speedUp;
                return;
            }
            string details;
            if (finish)
            {
                details = Locale.Locale.TryGet("speedup_dialog_desc_finish");
            }
            else
            {
                details = Locale.Locale.TryGet("speedup_dialog_desc",
                    speedupCost["real"],
                    _dataCenter.PlayerModel.GetResource("real"));
            }
            SpeedupDialog.Show(_guiManager,
                Locale.Locale.TryGet("speedup_dialog_title"), details, speedupCost, null, speedUp, null, null);
        }

        #endregion

        #region resources

        /// <summary>
        /// Free speedups left for an option index; a null array or an index past its end gives 0.
        /// </summary>
        public int FreeSpeedUpCount(int speedUpIndex)
        {
            var freeSpeedUps = OwnClan.freeSpeedUps;
            return freeSpeedUps == null || freeSpeedUps.Length <= speedUpIndex
                ? 0
                : freeSpeedUps[speedUpIndex];
        }

        /// <summary>
        /// A free speedup needs a count above 0 and a role that can edit carrier items.
        /// </summary>
        public bool IsFreeSpeedUpAvailable(int speedUpIndex)
        {
            return FreeSpeedUpCount(speedUpIndex) > 0 && GetSelfRole().CanEditCarrierItems();
        }

        public int GetResource(string resourceName)
        {
            if (!_sharedLogic.Clan.resources.ContainsKey(resourceName))
            {
                return 0;
            }

            return _sharedLogic.Clan.resources[resourceName];
        }

        /// <summary>
        /// Counts the level thresholds reached in order and stops at the first one above exp, so
        /// clanLevels must be in ascending order. Example: thresholds 0, 100 and 300 with exp 150
        /// give level 2.
        /// </summary>
        public int GetLevel(int exp)
        {
            var level = 0;
            foreach (var expLevelDef in _sharedLogic.Defs.clanLevels)
            {
                if (exp < expLevelDef.exp)
                {
                    break;
                }

                level++;
            }

            return level;
        }
        
        public int GetCurrentLevel()
        {
            if (_sharedLogic.Clan == null)
            {
                return -1;
            }

            return GetLevel(_sharedLogic.Clan.exp);
        }

        void ClanOnExpChanged(int exp)
        {
            if (OnExpChanged != null)
            {
                OnExpChanged(exp);
            }
        }

        /// <summary>
        /// True when a dock level entry exists and is 0 or higher.
        /// </summary>
        public bool HasDock()
        {
            return _sharedLogic.Data.self.levels.ContainsKey("dock") &&
                   _sharedLogic.Data.self.levels["dock"] >= 0;
        }

        /// <summary>
        /// Checks each added resource against its capacity. A total equal to the capacity passes,
        /// and any total above it fails.
        /// </summary>
        public bool CanPassResourcesLimits(PlayerResources resourcesToAdd)
        {
            foreach (var e in resourcesToAdd)
            {
                var cap = _dataCenter.ClanManager.GetResourceCapacity(e.Key);
                var resAfterDonate = Resources[e.Key] + e.Value;
                if (resAfterDonate > cap)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Unlike CanPassResourcesLimits, reaching the capacity exactly counts as filled. Example:
        /// capacity 1000, 900 stored and 100 added gives true.
        /// </summary>
        public bool IsStorageFilledForTribute(string resType, int value)
        {
            var cap = _dataCenter.ClanManager.GetResourceCapacity(resType);
            return GetResource(resType) + value >= cap;
        }

        public bool IsResourcesEnough(PlayerResources requireResources, out PlayerResources deficitResources)
        {
            return Resources.IsEnough(requireResources, out deficitResources);
        }

        /// <summary>
        /// Returns the grade after the current one, or null when the pack is fully researched.
        /// Because an unresearched pack has index -1, its next grade is grades[0].
        /// </summary>
        public ClanPerkGradeDef GetNextGradeDef(string treeId, string packId)
        {
            var curGradeIndex = GetGradeIndex(treeId, packId);
            var def = _sharedLogic.Defs.clanPerksTrees[treeId];
            var pack = def.packs[packId];

            ClanPerkGradeDef nextGradeDef = null;
            if (curGradeIndex + 1 < pack.grades.Length)
            {
                nextGradeDef = pack.grades[curGradeIndex + 1];
            }

            return nextGradeDef;
        }

        /// <summary>
        /// Grade index from the player's perk trees, or -1 when the tree or pack has no entry.
        /// </summary>
        public int GetGradeIndex(string treeId, string packId)
        {
            var gradeIndex = -1;
            Dictionary<string, int> tree = null;
            if (_sharedLogic.Data.self.clanPerksTrees != null &&
                _sharedLogic.Data.self.clanPerksTrees.ContainsKey(treeId))
            {
                tree = _sharedLogic.Data.self.clanPerksTrees[treeId];
            }
            else
            {
                return gradeIndex;
            }

            if (tree.ContainsKey(packId))
            {
                gradeIndex = tree[packId];
            }

            return gradeIndex;
        }

        /// <summary>
        /// Returns the flag and resets it, so only the first caller after a change sees true.
        /// </summary>
        public bool ConsumeNeedUpdateDonateTop()
        {
            var ret = _needUpdateDonateTop;
            _needUpdateDonateTop = false;
            return ret;
        }

        public bool ConsumeNeedUpdateSpeedupTop()
        {
            var ret = _needUpdateSpeedupTop;
            _needUpdateSpeedupTop = false;
            return ret;
        }

        /// <summary>
        /// Blocks changing the skip-war state while an unexpired received invitation, an active
        /// enemy search or an unexpired sent invitation exists. In that case it shows an error
        /// dialog and returns false.
        /// </summary>
        public bool CheckCanChangeSkipWarState()
        {
            var current = _sharedLogic.TimeProvider.GetTime();

            var hasInvitation = _sharedLogic.Clan != null && _sharedLogic.Clan.warInvitation != null &&
                                current < _sharedLogic.Clan.warInvitation.expireTime;

            var findingEnemyTimeLeft = _sharedLogic.Clan.findingEnemy !=null && current < _sharedLogic.Clan.findingEnemy.Value;
            var hasSentInvitation = findingEnemyTimeLeft || (_sharedLogic.Clan.sentWarInvitation != null && current < _sharedLogic.Clan.sentWarInvitation.expireTime);
            if (hasInvitation || hasSentInvitation)
            {
                var dialog = _guiManager.ShowDialog<SimpleDialog>();
                dialog.InitOkDialog("error_title", "abort_change_skip_war", "ok_button");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Time left in the current stage plus the configured durations of every later stage in
        /// WAR_STAGES. Example: in firstPeriod with 1000 left and a secondPeriod duration of 5000,
        /// the result is 6000. A stage id not in the list gives IndexOf -1, so the durations of all
        /// stages are added.
        /// </summary>
        public long GetWarEndTimeLeft()
        {
            var end = (long) _sharedLogic.Clan.war.stage.endTime;
            var timeLeft = end - _sharedLogic.TimeProvider.GetTime();

            var current = _sharedLogic.Clan.war.stage;
            var nextIdx = WAR_STAGES.IndexOf(current.id) + 1;
            for (var i = nextIdx; i < WAR_STAGES.Count; ++i)
            {
                var nextStage = WAR_STAGES[i];
                timeLeft += (long) _sharedLogic.Defs.clanWar.stageDurations[nextStage];
            }

            return timeLeft;
        }

        /// <summary>
        /// Wraps the unused war reward in a resource object, or returns null when there is none.
        /// </summary>
        public ClanResources GetClanWarUnusedResources()
        {
            if (_sharedLogic.Clan.unusedReward != null)
            {
                return ClanResources.Create(_sharedLogic.Clan.unusedReward);
            }
            else
            {
                return null;
            }
       
        }


        #endregion

        #endregion

        public long GetResourceCapacity(string resourceType)
        {
            return _limitCalculator.GetResourceCapacity(resourceType);
        }

        /// <summary>
        /// Stores the clan data being viewed and asks the limit calculator to update capacities, so
        /// capacity reads after this reflect the new data.
        /// </summary>
        public void InitTargetClanData(ClanDataBase data)
        {
            TargetClanDataBase = data;
            _limitCalculator.UpdateResourcesCapacity();
        }
        
        /// <summary>
        /// Copies the viewed clan's perk trees into a new outer dictionary; the inner dictionaries
        /// are the same objects, not copies. It returns an empty dictionary without data.
        /// </summary>
        public Dictionary<string, Dictionary<string, int>> GetClanPerksTrees()
        {
            if (TargetClanDataBase == null
                || TargetClanDataBase.perksTrees == null)
            {
                return new Dictionary<string, Dictionary<string, int>>();
            }
            return TargetClanDataBase.perksTrees.Select(kvp => new KeyValuePair<string, Dictionary<string, int>>(kvp.Key, kvp.Value))
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        }

        #region factory

        /// <summary>
        /// Total time is the count multiplied by factoryTickTimeout and truncated to int. It is
        /// priced as a full speedup of itself, and the "real" part is scaled by the factory level's
        /// multiplier and truncated. Example: 3 ticks of 60000 give 180000; a base cost of 20 with
        /// multiplier 0.5 gives 10.
        /// </summary>
        public PlayerResources GetFactoryAmmoSpeedUpCost(int speedUpCount)
        {
            var totalTime = (int)(speedUpCount * _sharedLogic.Defs.clan.factoryTickTimeout);
            var cost = _sharedLogic.Queries.GetSpeedUpCost(totalTime, totalTime, "clansSpeedups");
            var result = PlayerResources.Create(cost);
            var multiplier = ((ClanFactoryLevelDef)(object)_sharedLogic.Defs.mapItems[FactoryDefId].levels[ClanFactoryLevel])
                .speedUpCostMultiplier;
            result.SetResource("real", (int)(result["real"] * multiplier));
            return result;
        }

        /// <summary>
        /// The factory's hourly output per resource at its current level.
        /// </summary>
        public Dictionary<string, int> GetFactoryAmmoRate()
        {
            // Reads the rate from the def of the factory's current map level through a cast to the
            // factory level def type.
            return ((ClanFactoryLevelDef)(object)_sharedLogic.Defs.mapItems[FactoryDefId].levels[ClanFactoryLevel]).rate;
        }

        public void SpeedUpFactoryAmmoWithoutOverhead(int count)
        {
            _sharedLogic.ServerCommands.SpeedUpFactoryWithoutOverhead(ClanFactoryItemId, count);
        }

        /// <summary>
        /// Level and item id of the factory map item, each -1 when there is no clan or map.
        /// </summary>
        int ClanFactoryLevel
        {
            get
            {
                var factoryItem = ClanFactoryItem;
                if (factoryItem != null)
                {
                    return factoryItem.level;
                }

                return -1;
            }
        }

        int ClanFactoryItemId
        {
            get
            {
                var factoryItem = ClanFactoryItem;
                if (factoryItem != null)
                {
                    return factoryItem.itemId;
                }

                return -1;
            }
        }

        /// <summary>
        /// Like the headquarters lookup, First throws when the map has no factory item.
        /// </summary>
        MapItem ClanFactoryItem
        {
            get
            {
                if (_sharedLogic.Clan != null && _sharedLogic.Clan.map != null)
                {
                    return _sharedLogic.Clan.map.items.Values
                        .First(item => item.defId == FactoryDefId);
                }

                return null;
            }
        }
        
        #endregion
        
        /// <summary>
        /// Watches one war member's current battle. When the battle's end time arrives, it asks the
        /// server to finish the battle, and it re-arms whenever the battle changes.
        /// </summary>
        class ClanWarMemberBattleTicker : IDisposable
        {
            private readonly ClanWarMember _member;
            private readonly Evtedor.SharedLogic.ISharedLogic _logic;
            private ITickEvent _tick;

            public ClanWarMemberBattleTicker(ClanWarMember member, Evtedor.SharedLogic.ISharedLogic logic)
            {
                _member = member;
                _logic = logic;
                _member.currentBattleChanged += OnCurrentBattleEndTimeChanged;

                OnCurrentBattleEndTimeChanged(_member.currentBattle);
            }


            /// <summary>
            /// Drops the old tick and schedules a new one only for a non-null battle, so a cleared
            /// battle leaves no tick.
            /// </summary>
            private void OnCurrentBattleEndTimeChanged(ClanWarMemberCurrentBattleData battle)
            {
                DisposeTick();

                if (battle != null)
                {
                    _tick = _logic.GlobalTicks.AddAt(battle.endTime, FinishBattle);
                }
            }

            /// <summary>
            /// The tick is cleared before the command so the fired event is not disposed again
            /// later.
            /// </summary>
            void FinishBattle()
            {
                DisposeTick();
                _logic.ServerCommands.FinishIncompleteClanWarBattle(_member.userId, null);
            }

            void DisposeTick()
            {
                if (_tick != null)
                {
                    _tick.Dispose();
                    _tick = null;
                }
            }

            public void Dispose()
            {
                _member.currentBattleChanged -= OnCurrentBattleEndTimeChanged;

                DisposeTick();
            }
        }

        /// <summary>
        /// Owns one battle ticker for each war member present at construction, plus a tick that
        /// calls TickClanWar at the current stage's end time. Members added later get no ticker
        /// until the war object changes and a new ticker is built.
        /// </summary>
        class ClanWarTicker : IDisposable
        {
            private readonly ClanWarData _war;
            private readonly Evtedor.SharedLogic.ISharedLogic _logic;
            private ITickEvent _tick;
            private readonly List<ClanWarMemberBattleTicker> _memberBattleTickers;

            public ClanWarTicker(ClanWarData war, Evtedor.SharedLogic.ISharedLogic logic)
            {
                _war = war;
                _logic = logic;

                _memberBattleTickers = new List<ClanWarMemberBattleTicker>();
                foreach (var warMember in _war.members.Values)
                {
                    _memberBattleTickers.Add(new ClanWarMemberBattleTicker(warMember, _logic));
                }

                war.stageChanged += OnStageEndTimeChanged;
                OnStageEndTimeChanged(war.stage);
            }

            /// <summary>
            /// Replaces the stage tick whenever the stage changes; it assumes the stage is
            /// non-null.
            /// </summary>
            void OnStageEndTimeChanged(ClanWarStage stage)
            {
                if (_tick != null)
                {
                    _tick.Dispose();
                }

                _tick = _logic.GlobalTicks.AddAt(stage.endTime,
                    () => { _logic.ServerCommands.TickClanWar(null); });
            }

            
            /// <summary>
            /// Stops the stage tick, disposes and clears the member tickers, and detaches from
            /// stage changes so the old war object no longer calls into this ticker.
            /// </summary>
            public void Dispose()
            {
                if (_tick != null)
                {
                    _tick.Dispose();
                }

                if (_memberBattleTickers != null)
                {
                    foreach (var battleTicker in _memberBattleTickers)
                    {
                        battleTicker.Dispose();
                    }
                    _memberBattleTickers.Clear();
                }
                
                _war.stageChanged -= OnStageEndTimeChanged;
            }
        }

        /// <summary>
        /// Schedules one TickMatchmaking call at the earliest of three times: the enemy search
        /// deadline, the received invitation expiry and the sent invitation expiry. It recomputes
        /// the time whenever any of them changes.
        /// </summary>
        private class MatchmakingTicker : IDisposable
        {
            private ClanData _clan;
            private Evtedor.SharedLogic.ISharedLogic _logic;
            private ITickEvent _tick;

            public MatchmakingTicker(ClanData clan, Evtedor.SharedLogic.ISharedLogic logic)
            {
                _clan = clan;
                _logic = logic;
                UpdateTick();
                
                _clan.findingEnemyChanged += OnFindingEnemyChanged;

                _clan.warInvitationChanged += OnInvitationChanged;
                _clan.sentWarInvitationChanged += OnInvitationChanged;
            }

            void OnInvitationChanged(ClanWarInvitation invitation)
            {
                UpdateTick();
            }

            void OnFindingEnemyChanged(double? value)
            {
                UpdateTick();
            }

            /// <summary>
            /// Starts from findingEnemy and lowers the time to each invitation's expiry when that
            /// is earlier or when nothing is set yet. Example: search 500 and received invitation
            /// 300, with no sent invitation, give 300. If all three are null, no tick is scheduled.
            /// </summary>
            void UpdateTick()
            {
                if (_tick != null)
                {
                    _tick.Dispose();
                }

                double? the_soonest_time = _clan.findingEnemy;
                if (_clan.warInvitation != null)
                {
                    if (the_soonest_time == null ||
                        (the_soonest_time != null && the_soonest_time.Value > _clan.warInvitation.expireTime))
                    {
                        the_soonest_time = _clan.warInvitation.expireTime;
                    }
                }

                if (_clan.sentWarInvitation != null)
                {
                    if (the_soonest_time == null ||
                        (the_soonest_time != null && the_soonest_time.Value > _clan.sentWarInvitation.expireTime))
                    {
                        the_soonest_time = _clan.sentWarInvitation.expireTime;
                    }
                }

                if (the_soonest_time != null)
                {
                    _tick = _logic.GlobalTicks.AddAt(the_soonest_time.Value,
                        () => { _logic.ServerCommands.TickMatchmaking(null); });
                }
            }

            /// <summary>
            /// Stops the tick and removes all three handlers from the clan, so OnClanChanged can
            /// safely replace this ticker.
            /// </summary>
            public void Dispose()
            {
                if (_tick != null)
                {
                    _tick.Dispose();
                }

                _clan.findingEnemyChanged -= OnFindingEnemyChanged;

                _clan.warInvitationChanged -= OnInvitationChanged;
                _clan.sentWarInvitationChanged -= OnInvitationChanged;

            }
        }
    }
}
