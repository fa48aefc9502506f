/*
 * Tracks a clan's headhunting event for the current user and turns the shared game data into
 * events and yes/no checks for the UI. When the container is set, it creates two child models and
 * waits for game data, then for clan changes. On every clan or headhunting data change it detaches
 * from the old headhunting data, attaches to the new one, and replays each current value through
 * its handlers so listeners start in sync. Two timers fire at the event's start or end and at the
 * reward expiry time, and rival group points come from an HTTP request and are ordered into
 * places. Most queries read Logic.Clan directly and expect a clan with headhunting data to be
 * loaded.
 */
namespace Evtedor.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Assets.Scripts.Evtedor.Clans;
    using Elravan.Common;
    using Elravan.Log;
    using Battle.Initialization;
    using Models.Headhunting;
    using Evtedor.ServcieContainer;
    using Elravan.Server;
    using Services.ModelServices;
    using Services.ModelServices.Events;
    using lanvetor.evtedor.clanData;
    using lanvetor.evtedor.gameData;
    using lanvetor.evtedor.defData;

    public class HeadhuntingModel : ModelBase
    {
        /// <summary>
        /// These events start with empty handlers so they can be raised without a null check; the
        /// ones declared without a default are null-checked in their handlers further down.
        /// </summary>
        public event Action EventPeriodChanged = () => {};
        public event Action RewardExpired = () => { };
        public event Action<int> PointsChanged;
        public event Action RewardsAvailableChanged = () => { };
        public event Action AvailableChestRewardsChanged = () => { };
        public event Action FinalRewardCollectedChanged = () => { };
        public event Action<string> RivalGroupIdChanged;
        public event Action<Dictionary<string, ClanHhPointsInfo>> GroupPointsLoaded = groupPoints => { };
        public event Action<ClanHeadhuntingChestDef[]> ChestsChanged; 
        public event Action<ClanHeadhuntingResult> ResultChanged;
        public event Action<ClanHeadhuntingBaseData[]> BasesChanged;  
        public event Action<int[]> ActiveBasesChanged;

        public HeadhuntingCompetitionModel Competition { get; private set; }
        public HeadhuntingUpdater Updater { get; private set; }

        /// <summary>
        /// Holds the points of the last loaded rival group, keyed by clan id. It is replaced by
        /// each completed points request and cleared when the rival group id stops matching the
        /// loaded one.
        /// </summary>
        private Dictionary<string, ClanHhPointsInfo> _groupPoints = new Dictionary<string, ClanHhPointsInfo>();

        public Dictionary<string, ClanHhPointsInfo> GroupPoints
        {
            get { return _groupPoints; }
        }
 
        /// <summary>
        /// Looks the current user up in the members dictionary by user id; the checks below call
        /// IsUserParticipateInEvent before reading it.
        /// </summary>
        public ClanHeadhuntingMemberData UserMember
        {
            get { return GetMember(Logic.Data.self.userId); }
        }

        /// <summary>
        /// Null when the clan has no headhunting data, so IsFinalResultAvailable doubles as that
        /// check.
        /// </summary>
        public ClanHeadhuntingResult FinalResult
        {
            get { return Logic.Clan.HasHeadhunting() ? Logic.Clan.clanHeadhunting.result : null; }
        }

        public IEnumerable<int> AchievedChests
        {
            get
            {
                var headhunting = Logic.Clan.clanHeadhunting;
                // The range covers every chest index, so each chest whose threshold the clan's
                // points reach is reported. For 4 chests, indexes 0..3 are checked.
                var range = Enumerable.Range(0, headhunting.chests.Length);
                return range.Where(index => headhunting.chests[index].points <= headhunting.points);
            }
        }

        /// <summary>
        /// Chest indexes the clan has reached minus those this user has already received; for
        /// example, reached {0,1,2} and received {0} give {1,2}. Reads UserMember, so it needs the
        /// user to be a member.
        /// </summary>
        public IEnumerable<int> AvailableChestsRewards
        {
            get
            {
                var achievedChests = new HashSet<int>(AchievedChests);
                var receivedChests = new HashSet<int>(UserMember.receivedRewardIdxs);
                achievedChests.ExceptWith(receivedChests);
                return achievedChests;
            }
        }

        private ITickEvent _eventTick;
        private ITickEvent _rewardExpiredTick;
        private string _rivalGroupId;
        private ClanHeadhuntingPointsRequest _groupPointsRequest;
        private ClanData _clanData;
        private ClanHeadhuntingData _headhuntingData;

        /// <summary>
        /// Children are created before any subscription, and the updater's UpdateFinished is
        /// forwarded as EventPeriodChanged. If game data already exists, OnDataInited runs at once
        /// instead of waiting for an event that has already fired.
        /// </summary>
        public override void OnContainerSet ()
        {
            base.OnContainerSet();
            Competition = CreateChildModel<HeadhuntingCompetitionModel>();
            Updater = CreateChildModel<HeadhuntingUpdater>();
            Updater.UpdateFinished += () => EventPeriodChanged();
            Logic.DataInited += OnDataInited;
            if (Logic.Data != null)
            {
                OnDataInited(Logic.Data);
            }
        }

        public bool IsMembersAbsent()
        {
            // A null flag counts as members being present.
            return Logic.Clan.clanHeadhunting.emptyMembersOnStart ?? false;
        }

        /// <summary>
        /// "Low" means exactly zero points; a non-member is never low.
        /// </summary>
        public bool IsUserLowPoints()
        {
            return IsUserParticipateInEvent() && UserMember.points == 0;
        }

        public bool IsFinalResultAvailable()
        {
            return FinalResult != null;
        }

        public bool IsFinalRewardAvailable()
        {
            return IsFinalResultAvailable() && FinalResult.reward != null;
        }

        public bool IsFinalRewardCollected()
        {
            if (!IsUserParticipateInEvent()) return false;
            return UserMember.finalRewardCollected ?? false;
        }

        /// <summary>
        /// The reward expires once the current time reaches the expire time; a null expire time
        /// never expires.
        /// </summary>
        public bool IsFinalRewardExpired()
        {
            var rewardExpireTime = Logic.Clan.clanHeadhunting.rewardExpireTime;
            return rewardExpireTime != null && Logic.TimeProvider.GetTime() >=
                   (double) rewardExpireTime;
        }

        public bool IsUserParticipateInEvent()
        {
            return Logic.Clan.HasHeadhunting() &&
                   Logic.Clan.clanHeadhunting.members.Keys.Contains(Logic.Data.self.userId);
        }

        /// <summary>
        /// Membership, a final reward in the result, not expired and not yet collected;
        /// CanUserTakeReward below also requires the user to have more than zero points.
        /// </summary>
        public bool IsRewardReady()
        {
            return
               IsUserParticipateInEvent() &&
               IsFinalRewardAvailable() &&
               !IsFinalRewardExpired() &&
               !IsFinalRewardCollected();
        }

        public bool CanUserTakeReward()
        {
            return
                IsRewardReady() &&
                !IsUserLowPoints();
        }

        /// <summary>
        /// Unlike CanUserTakeReward, this is also true when only chest rewards are still unclaimed;
        /// expiry or zero points block both kinds.
        /// </summary>
        public bool CanUserTakeAnyReward()
        {
            if (!IsUserParticipateInEvent() || IsUserLowPoints() || IsFinalRewardExpired()) return false;
            return (IsFinalRewardAvailable() && !IsFinalRewardCollected()) ||
                   AvailableChestsRewards.Any();
        }

        public bool SkipHeadhuntingState()
        {
            return SkipHeadhuntingState(Logic.Data.self.userId);
        }
        
        /// <summary>
        /// True when no clan is loaded, or when the member's skipHeadhunting flag is set; a null
        /// flag counts as false.
        /// </summary>
        public bool SkipHeadhuntingState(string userId)
        {
            return Logic.Clan == null || ( Logic.Clan.members[userId].skipHeadhunting ?? false );   
        }

        /// <summary>
        /// Does nothing until a rival group is assigned. Any request still in progress is stopped
        /// and replaced, and the new one is keyed by session id, event start time and rival group
        /// id.
        /// </summary>
        public void UpdateRivalsData()
        {
            var data = Logic.Clan.clanHeadhunting;
            if(data.rivalGroupId == null) return;
            if (_groupPointsRequest != null)
            {
                _groupPointsRequest.Stop();
            }
            _groupPointsRequest = new ClanHeadhuntingPointsRequest(Logic.SessionId, data.startTime, data.rivalGroupId);
            _groupPointsRequest.Complete += UpdateGroupPointsComplete;
            _groupPointsRequest.Error += UpdateGroupPointsError;
            _groupPointsRequest.Start();
        }

        private void UpdateGroupPointsError(HttpRequest httpRequest)
        {
            Tracer.LogError("Error while loading group points data!", TagType.ErrorLogic);
            _groupPointsRequest = null;
        }

        /// <summary>
        /// Records which group the points belong to, so OnRivalGroupIdChanged can tell whether the
        /// cached points still match the current rival group.
        /// </summary>
        private void UpdateGroupPointsComplete(HttpRequest httpRequest)
        {
            var request = (ClanHeadhuntingPointsRequest) httpRequest;
            _rivalGroupId = request.GroupId;
            _groupPoints = request.GroupInfo;
            GroupPointsLoaded(_groupPoints);
            _groupPointsRequest = null;
        }

        /// <summary>
        /// A rival group can be set up only once this clan's event matches the configured event and
        /// has started, members were present at start, and no group is assigned yet.
        /// </summary>
        public bool CanInitGroup()
        {
            return IsStartTimePassed(Logic.Clan) && !IsMembersAbsent() && Logic.Clan.clanHeadhunting.rivalGroupId == null;
        }

        /// <summary>
        /// The result window lies strictly after the end time and before the reward expiry. For
        /// example, with end 1000, expiry 2000 and now 1500, it is true if a start time and rival
        /// group exist and no result has been stored.
        /// </summary>
        public bool CanCalculateResult()
        {
            var headhunting = Logic.Clan.clanHeadhunting;
            var time = Logic.TimeProvider.GetTime();

            return headhunting.HasStartTime() &&
                   headhunting.rivalGroupId != null &&
                   headhunting.result == null &&
                   headhunting.endTime < time &&
                   headhunting.rewardExpireTime != null &&
                   headhunting.rewardExpireTime > 0.0 &&
                   headhunting.rewardExpireTime > time;
        }

        /// <summary>
        /// Ammo is checked locally before the server command is sent; the command's callback does
        /// nothing.
        /// </summary>
        public void ResetMap(int enemyBaseIndex)
        {
            if (IsEnoughAmmoToResetBase())
            {
                Logic.ServerCommands.ResetClanHeadhuntingBase(enemyBaseIndex, () => { });
            }
        }

        /// <summary>
        /// A clan without an "ammo" entry counts as having 0 ammo.
        /// </summary>
        public bool IsEnoughAmmoToResetBase()
        {
            int ammo = Use<IDataCenter>().ClanManager.OwnClan.resources.ContainsKey("ammo")
                ? Use<IDataCenter>().ClanManager.OwnClan.resources["ammo"]
                : 0;

            return ammo >= GetResetBaseCost();
        }

        /// <summary>
        /// The cost being checked depends on how much search time remains, see
        /// GetCurrentSpeedupValue.
        /// </summary>
        public void SpeedupMapReset(int enemyBaseIndex)
        {
            if (EnoughMoneyForReset(enemyBaseIndex))
            {
                Logic.ServerCommands.SpeedupClanHeadhuntingBaseReset(enemyBaseIndex, () => { });
            }
        }

        public int AttacksCount()
        {
            if (!IsUserParticipateInEvent()) return 0;
            return UserMember.attacksCount;
        }

        public int BuyableAttacksCount()
        {
            if (!CanByAttacks()) return 0;
            // The number of purchasable attacks is the count of the "clanHhConsumable" item; it is
            // 0 when the consumables dictionary is null or lacks that key.
            return Logic.Data.self.heroBoostConsumables != null && (Logic.Data.self.heroBoostConsumables.ContainsKey("clanHhConsumable"))
                ? Logic.Data.self.heroBoostConsumables["clanHhConsumable"]
                : 0;
        }

        public bool CanByAttacks()
        {
            return IsUserParticipateInEvent() && IsActive(Logic.Clan) && Logic.Defs.clanHeadhunting.canBuyAttacks;
        }

        public bool EnoughMoneyForReset(int enemyBaseIndex)
        {
            // Compares the player's "real" resource with the speedup cost for this base at the
            // current time.
            return Logic.Data.self.player.resources["real"] >= GetCurrentSpeedupValue(enemyBaseIndex);
        }

        public void GotoBattlePreview(int enemyBaseIndex)
        {
            GameStateManager.ClanHeadhuntingMapPreview(
                GetMapIdByIndex(enemyBaseIndex),
                enemyBaseIndex,
                GetMapLocationByIndex(enemyBaseIndex));
        }

        public void StartBattle(int enemyBaseIndex)
        {
            GameStateManager.StartClanHeadhantingBattle(new ClanBattleHHParams
            {
                MapIndex = enemyBaseIndex,
                MapId = GetMapIdByIndex(enemyBaseIndex),
                Level = GetMapLevelByIndex(enemyBaseIndex),
                Points = GetMapPointsByIndex(enemyBaseIndex)
            });
        }

        /// <summary>
        /// The def's league value packs two numbers: division is league % 3 and league is league /
        /// 3, so 7 gives league 2, division 1. All def lookups use the base's level, then its id.
        /// </summary>
        public int GetMapDivisionByIndex(int enemyBaseIndex)
        {
            return Logic.Defs.hhBases[GetMapLevelByIndex(enemyBaseIndex)][GetMapIdByIndex(enemyBaseIndex)].league%3;
        }

        public int GetMapLeagueByIndex(int enemyBaseIndex)
        {
            return Logic.Defs.hhBases[GetMapLevelByIndex(enemyBaseIndex)][GetMapIdByIndex(enemyBaseIndex)].league / 3;
        }

        public string GetMapLocationByIndex(int enemyBaseIndex)
        {
            return Logic.Defs.hhBases[GetMapLevelByIndex(enemyBaseIndex)][GetMapIdByIndex(enemyBaseIndex)].location;
        }

        public int GetMapLevelByIndex(int enemyBaseIndex)
        {
            return Logic.Clan.clanHeadhunting.bases[enemyBaseIndex].level;
        }

        public string GetMapIdByIndex(int enemyBaseIndex)
        {
            return Logic.Clan.clanHeadhunting.bases[enemyBaseIndex].id;
        }

        public bool IsMapAvailable(int enemyBaseIndex)
        {
            // Only the upper bound is checked: the index must be below the number of bases.
            return Logic.Clan.HasHeadhunting() && Logic.Clan.clanHeadhunting.bases.Length > enemyBaseIndex;
        }

        public bool IsMapAvailableForActions(int enemyBaseIndex)
        {
            // Actions need the index to be listed in activeBases and the base's status to be
            // "active"; either condition alone is not enough.
            return Logic.Clan.HasHeadhunting() && Logic.Clan.clanHeadhunting.activeBases.Contains(enemyBaseIndex) && 
                Logic.Clan.clanHeadhunting.bases[enemyBaseIndex].status == "active";
        }

        public bool IsMapAvailableForSpeedup(int enemyBaseIndex)
        {
            return Logic.Clan.HasHeadhunting() &&
                   Logic.Clan.clanHeadhunting.bases[enemyBaseIndex].status == "searching";
        }

        /// <summary>
        /// With no headhunting data this returns true, so the base is reported as busy rather than
        /// free.
        /// </summary>
        public bool IsMapInBattle(int enemyBaseIndex)
        {
            return !Logic.Clan.HasHeadhunting() ||
                   Logic.Clan.clanHeadhunting.bases[enemyBaseIndex].status == "inBattle";
        }

        /// <summary>
        /// Counts bases whose status is "active", "excluded" or "inBattle"; "searching" and any
        /// other status are left out.
        /// </summary>
        public int GetAvailableMapsCount()
        {
            var result = 0;
            foreach (var item in Logic.Clan.clanHeadhunting.bases)
            {
                if (item.status == "active" || item.status == "excluded" || item.status == "inBattle")
                    result++;
            }
            return result;
        }
        
        /// <summary>
        /// A reset is allowed while the available bases number at least minBasesForReset +
        /// basesToShow; with 2 and 3, at least 5 are needed.
        /// </summary>
        public bool IsBeseResetAvailable()
        {
            return (Logic.Defs.clanHeadhunting.minBasesForReset + Logic.Defs.clanHeadhunting.basesToShow) <= GetAvailableMapsCount();
        }

        public ClanHeadhuntingMemberData GetMember(string userId)
        {
            return Logic.Clan.clanHeadhunting.members[userId];
        }

        public Dictionary<string, int> GetMapRewardByIndex(int enemyBaseIndex)
        {
            return new Dictionary<string, int>
            {
                {"clanHeadhantingPoints", GetMapPointsByIndex(enemyBaseIndex)}
            };
        }

        /// <summary>
        /// Points depend on both the base's index and the total number of bases; Logic.Queries
        /// computes the value.
        /// </summary>
        public int GetMapPointsByIndex(int enemyBaseIndex)
        {
            return Logic.Queries.GetClanHeadhuntingBasePoints(
                enemyBaseIndex, Logic.Clan.clanHeadhunting.bases.Length);
        }

        public string GetPlayerNameByMapIndex(int enemyBaseIndex)
        {
            return Logic.Defs.hhBases[GetMapLevelByIndex(enemyBaseIndex)][GetMapIdByIndex(enemyBaseIndex)].playerName;
        }

        /// <summary>
        /// A null search time maps to 0, which makes GetCurrentResetTime return 0 for that base.
        /// </summary>
        public double GetMapSearchingEndTimeByIndex(int enemyBaseIndex)
        {
            return Logic.Clan.clanHeadhunting.bases[enemyBaseIndex].searchingTime == null
                ? 0
                : (double)Logic.Clan.clanHeadhunting.bases[enemyBaseIndex].searchingTime;
        }

        public int GetResetBaseCost()
        {
            return Logic.Defs.clanHeadhunting.resetCost;
        }

        /// <summary>
        /// The remaining search time and the full reset duration go to the speedup-cost query with
        /// the "default" key, and only the "real" entry of its result is used.
        /// </summary>
        public int GetCurrentSpeedupValue(int enemyBaseIndex)
        {
            var remainingTime = GetCurrentResetTime(enemyBaseIndex);
            var duration = GetBaseResetDuration();
            return Logic.Queries.GetSpeedUpCost(remainingTime, duration, "default")["real"];
        }

        public double GetBaseResetDuration()
        {
            return Logic.Defs.clanHeadhunting.baseResetDuration;
        }

        /// <summary>
        /// Orders clans by PointsInfoComparer: most points first, and on equal points the one with
        /// the earlier Updated value first.
        /// </summary>
        public IEnumerable<string> GetClansGroup()
        {
            return GroupPoints.
                OrderBy((item) => item.Value, new PointsInfoComparer()).
                Select((item) => item.Key);
        }

        public double GetRewardExpireTime()
        {
            return Logic.Clan.HasHeadhunting() ? Logic.Clan.clanHeadhunting.rewardExpireTime.GetValueOrDefault() : 0;
        }

        /// <summary>
        /// Zero-based place, counted as the clans ranked ahead of clanId; with order A, B, C, B
        /// gets 1. A clan not in the group gets the total count.
        /// </summary>
        public int GetPlace(string clanId)
        {
            return GetClansGroup().TakeWhile(id => id != clanId).Count();
        }

        public int GetPoints(string clanId)
        {
            ClanHhPointsInfo info;
            return GroupPoints.TryGetValue(clanId, out info) ? info.Points : 0;
        }

        /// <summary>
        /// Remaining time is search end minus now, clamped at 0 and truncated to a whole number; an
        /// end of 1000.9 at now 400 gives 600.
        /// </summary>
        public long GetCurrentResetTime(int enemyBaseIndex)
        {
            var time = (double)Logic.TimeProvider.GetTime();

            var end = GetMapSearchingEndTimeByIndex(enemyBaseIndex);

            double remainTime = end - time;
            if (remainTime < 0) remainTime = 0;

            return (long)remainTime;
        }

        public bool HasStartTime(ClanDataBase clan)
        {
            return clan.clanHeadhunting.HasStartTime();
        }

        /// <summary>
        /// The clan's data counts as initialized only when its start time, truncated to long,
        /// equals the configured event start, tying it to the current configured event.
        /// </summary>
        public bool IsInitialized(ClanDataBase clan)
        {
            if (!clan.HasHeadhunting())
            {
                return false;
            }
            var clanEventStart = (long) clan.clanHeadhunting.startTime;
            var clanBaseStart = (long) Logic.Defs.clanHeadhunting.startTime;
            return clanEventStart == clanBaseStart;
        }

        public bool IsStartTimePassed(ClanDataBase clan)
        {
            var time = Logic.TimeProvider.GetTime();
            return IsInitialized(clan) && clan.clanHeadhunting.IsStartTimePassed(time);
        }

        /// <summary>
        /// A null clan is inactive; otherwise the clan's headhunting data decides against the
        /// current time.
        /// </summary>
        public bool IsActive(ClanDataBase clan)
        {
            var time = Logic.TimeProvider.GetTime();
            return clan != null && clan.clanHeadhunting.IsActive(time);
        }

        /// <summary>
        /// The handler is removed before it is added, so repeated data initialization cannot attach
        /// it twice; the current clan is then replayed.
        /// </summary>
        private void OnDataInited(GameData gameData)
        {
            Logic.ClanChanged -= OnClanChanged;
            Logic.ClanChanged += OnClanChanged;
            if (Logic.Clan != null)
            {
                OnClanChanged(Logic.Clan);
            }
        }

        /// <summary>
        /// Detaches from the previous clan before switching. A null clan drops the headhunting
        /// subscriptions, notifies listeners and stops both timers.
        /// </summary>
        private void OnClanChanged(ClanData clanData)
        {
            if (_clanData != null) _clanData.clanHeadhuntingChanged -= OnClanHeadhuntingChanged;
            _clanData = clanData;
            if (clanData == null)
            {
                Unscribe(_headhuntingData);
                _headhuntingData = null;
                Dispatcher.Dispatch(new HeadhuntingChangedEvent());
                DisposeAllTicks();
                return;
            }
            clanData.clanHeadhuntingChanged += OnClanHeadhuntingChanged;
            OnClanHeadhuntingChanged(clanData.clanHeadhunting);
        }

        /// <summary>
        /// The change event is dispatched first. The old data is detached even when the same
        /// instance comes back, because subscribing again without that would attach every handler
        /// twice.
        /// </summary>
        private void OnClanHeadhuntingChanged(ClanHeadhuntingData headhuntingData)
        {
            Dispatcher.Dispatch(new HeadhuntingChangedEvent());
            Unscribe(_headhuntingData);
            _headhuntingData = headhuntingData;
            if (headhuntingData == null)
            {
                DisposeAllTicks();
                return;
            }
            Subscribe(headhuntingData);
        }

        /// <summary>
        /// Each handler is attached and then called with the current value, so listeners and timers
        /// reflect the present state right away. membersChanged runs Subscribe again when the
        /// member set changes.
        /// </summary>
        private void Subscribe(ClanHeadhuntingData headhuntingData)
        {
            if (headhuntingData == null) return;
            headhuntingData.membersChanged += Subscribe;
            Subscribe(headhuntingData.members);

            headhuntingData.rewardExpireTimeChanged += OnRewardExpireTimeChanged;
            OnRewardExpireTimeChanged(headhuntingData.rewardExpireTime);

            headhuntingData.startTimeChanged += OnStartTimeChanged;
            OnStartTimeChanged(headhuntingData.startTime);

            headhuntingData.endTimeChanged += OnEndTimeChanged;
            OnEndTimeChanged(headhuntingData.endTime);

            headhuntingData.pointsChanged += OnPointsChanged;
            OnPointsChanged(headhuntingData.points);

            headhuntingData.rivalGroupIdChanged += OnRivalGroupIdChanged;
            OnRivalGroupIdChanged(headhuntingData.rivalGroupId);

            headhuntingData.chestsChanged += OnChestChanged;
            OnChestChanged(headhuntingData.chests);

            headhuntingData.resultChanged += OnResultChanged;
            OnResultChanged(headhuntingData.result);

            headhuntingData.basesChanged += OnBasesChanged;
            OnBasesChanged(headhuntingData.bases);

            headhuntingData.activeBasesChanged += OnActiveBasesChanged;
            OnActiveBasesChanged(headhuntingData.activeBases);
        }

        /// <summary>
        /// Only the current user's member entry is watched; if the user is not a member, nothing is
        /// attached.
        /// </summary>
        private void Subscribe(IDictionary<string, ClanHeadhuntingMemberData> memberData)
        {
            if (memberData == null) return;
            ClanHeadhuntingMemberData userMember;
            if (!memberData.TryGetValue(Logic.Data.self.userId, out userMember)) return;
            userMember.receivedRewardIdxsChanged += OnReceivedRewardIdxsChanged;
            userMember.finalRewardCollectedChanged += OnFinalRewardCollectedChanged;
        }

        private void Unscribe(ClanHeadhuntingData headhuntingData)
        {
            if (headhuntingData == null) return;
            headhuntingData.membersChanged -= Subscribe;
            Unscribe(headhuntingData.members);

            headhuntingData.rewardExpireTimeChanged -= OnRewardExpireTimeChanged;
            headhuntingData.startTimeChanged -= OnStartTimeChanged;
            headhuntingData.endTimeChanged -= OnEndTimeChanged;
            headhuntingData.pointsChanged -= OnPointsChanged;
            headhuntingData.rivalGroupIdChanged -= OnRivalGroupIdChanged;
            headhuntingData.chestsChanged -= OnChestChanged;
            headhuntingData.resultChanged -= OnResultChanged;
            headhuntingData.basesChanged -= OnBasesChanged;
            headhuntingData.activeBasesChanged -= OnActiveBasesChanged;
        }

        /// <summary>
        /// Also returns when game data is gone, since the user id is needed to find the entry.
        /// </summary>
        private void Unscribe(IDictionary<string, ClanHeadhuntingMemberData> memberData)
        {
            if (memberData == null || Logic.Data == null) return;
            ClanHeadhuntingMemberData userMember;
            if (!memberData.TryGetValue(Logic.Data.self.userId, out userMember)) return;
            userMember.receivedRewardIdxsChanged -= OnReceivedRewardIdxsChanged;
            userMember.finalRewardCollectedChanged -= OnFinalRewardCollectedChanged;
        }

        private void OnReceivedRewardIdxsChanged(int[] indexes)
        {
            AvailableChestRewardsChanged();
            RewardsAvailableChanged();
        }

        private void OnFinalRewardCollectedChanged(bool? collected)
        {
            FinalRewardCollectedChanged();
            RewardsAvailableChanged();
        }

        private void OnStartTimeChanged(double startTime)
        {
            UpdateEventTick();
        }

        private void OnEndTimeChanged(double endTime)
        {
            UpdateEventTick();
        }

        /// <summary>
        /// A null expiry leaves any existing reward timer as it is.
        /// </summary>
        private void OnRewardExpireTimeChanged(double? expiredTime)
        {
            if (expiredTime == null) return;
            UpdateRewardExpiredTick((double)expiredTime);
        }

        private void OnPointsChanged(int points)
        {
            if(PointsChanged != null) PointsChanged(points);
            RewardsAvailableChanged();
        }

        /// <summary>
        /// When the new id differs from the one the points were loaded for, the cache is cleared
        /// and listeners get the empty dictionary. _rivalGroupId is set back to null, so until a
        /// new load completes, any later id also counts as different.
        /// </summary>
        private void OnRivalGroupIdChanged(string groupId)
        {
            if (_rivalGroupId != groupId)
            {
                _groupPoints.Clear();
                _rivalGroupId = null;
                GroupPointsLoaded(_groupPoints);
            }
            if (RivalGroupIdChanged == null) return;
            RivalGroupIdChanged(groupId);
        }

        private void OnChestChanged(ClanHeadhuntingChestDef[] clanHeadhuntingChestDefs)
        {
            if (ChestsChanged == null) return;
            ChestsChanged(clanHeadhuntingChestDefs);
        }

        private void OnResultChanged(ClanHeadhuntingResult clanHeadhuntingResult)
        {
            if (ResultChanged != null) ResultChanged(clanHeadhuntingResult);
            RewardsAvailableChanged();
        }

        private void OnActiveBasesChanged(int[] bases)
        {
            if (ActiveBasesChanged == null) return;
            ActiveBasesChanged(bases);
        }

        private void OnBasesChanged(ClanHeadhuntingBaseData[] bases)
        {
            if (BasesChanged == null) return;
            BasesChanged(bases);
        }

        /// <summary>
        /// Taken by ref so the field itself is set to null after disposal.
        /// </summary>
        private void DisposeTick(ref ITickEvent tickEvent)
        {
            if (tickEvent != null) tickEvent.Dispose();
            tickEvent = null;
        }

        private void DisposeAllTicks()
        {
            DisposeTick(ref _eventTick);
            DisposeTick(ref _rewardExpiredTick);
        }

        /// <summary>
        /// The old timer is always disposed; a new one is scheduled only for a time still in the
        /// future, so a past time leaves no timer.
        /// </summary>
        private void UpdateTick(ref ITickEvent tickEvent, double time, Action tickHandler)
        {
            DisposeTick(ref tickEvent);
            if (time > Logic.TimeProvider.GetTime())
            {
                tickEvent = Logic.GlobalTicks.AddAt(time, tickHandler);
            }
        }

        /// <summary>
        /// Before the start, the timer targets the start time; afterwards it targets the end time,
        /// and each firing raises EventPeriodChanged and reschedules. With start 100, end 200 and
        /// now 50, it fires at 100, then at 200, and after that the end is no longer in the future,
        /// so the chain stops.
        /// </summary>
        private void UpdateEventTick()
        {
            var headhunting = Logic.Clan.clanHeadhunting;
            var now = Logic.TimeProvider.GetTime();
            var tickTime = now < headhunting.startTime ? headhunting.startTime: headhunting.endTime;
            UpdateTick(ref _eventTick, tickTime, () =>
            {
                EventPeriodChanged();
                UpdateEventTick();
            });
        }

        private void UpdateRewardExpiredTick(double expiredTime)
        {
            UpdateTick(ref _rewardExpiredTick, expiredTime, () =>
            {
                RewardExpired();
                RewardsAvailableChanged();
            });
        }

        /// <summary>
        /// When the event is inactive, the current time is returned, so any remaining time computed
        /// from it is zero.
        /// </summary>
        public double GetEventEndTime(ClanDataBase clan)
        {
            return IsActive(clan)
                ? clan.clanHeadhunting.endTime
                : Logic.TimeProvider.GetTime();
        }

        public int GetExpiredEventDays(ClanDataBase clan)
        {
            return IsActive(clan)
                ? clan.clanHeadhunting.GetExpiredDaysCount(Logic)
                : 0;
        }

        /// <summary>
        /// The clan argument is not used; the total comes from resetsCount in the defs.
        /// </summary>
        public int GetTotalEventDays(ClanDataBase clan)
        {
            return Logic.Defs.clanHeadhunting.resetsCount;
        }

        /// <summary>
        /// The last day is when fewer than 2 days remain; with 7 days total and 6 expired, 1
        /// remains, so this returns true. An inactive event counts 0 expired days.
        /// </summary>
        public bool IsLastEventDay()
        {
            return GetTotalEventDays(Logic.Clan) - GetExpiredEventDays(Logic.Clan) < 2;
        }

        public long GetCurrentDayEndTime(ClanDataBase clan)
        {
            return IsActive(clan)
                ? clan.clanHeadhunting.GetCurrentDayEndTime(Logic)
                : 0;
        }

        /// <summary>
        /// Detaches from both the clan's current headhunting data and the stored instance, stops
        /// the timers and stops any pending points request.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
            var logic = Use<SharedLogic.ISharedLogic>();
            logic.DataInited -= OnDataInited;
            logic.ClanChanged -= OnClanChanged;
            if (_clanData != null) _clanData.clanHeadhuntingChanged -= OnClanHeadhuntingChanged;

            if (logic.Clan != null)
            {
                Unscribe(logic.Clan.clanHeadhunting);
            }
            Unscribe(_headhuntingData);

            DisposeAllTicks();

            if (_groupPointsRequest != null)
            {
                _groupPointsRequest.Stop();
            }

            GroupPointsLoaded = null;
            EventPeriodChanged = () => { };
        }

        /// <summary>
        /// Uses the configured chests when the clan has no headhunting data or its own chest list
        /// is null.
        /// </summary>
        public ClanHeadhuntingChestDef[] GetChestsData()
        {
            if (!Logic.Clan.HasHeadhunting())
                return Logic.Defs.clanHeadhunting.chests;

            return Logic.Clan.clanHeadhunting.chests ?? Logic.Defs.clanHeadhunting.chests;
        }

        /// <summary>
        /// Negative means x ranks first: y.Points compared with x.Points puts higher points first,
        /// and ties go to the smaller Updated value.
        /// </summary>
        private class PointsInfoComparer : IComparer<ClanHhPointsInfo>
        {
            public int Compare(ClanHhPointsInfo x, ClanHhPointsInfo y)
            {
                var result = y.Points.CompareTo(x.Points);
                return result != 0 ? result : x.Updated.CompareTo(y.Updated);
            }
        }
    }
}
