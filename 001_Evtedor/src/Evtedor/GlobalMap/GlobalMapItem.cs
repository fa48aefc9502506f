/*
 * Wraps one global map cell for the client. The constructor copies the cell's ids and time, looks
 * up its def by cell id and subscribes to the cell's change events. It also replays an existing
 * reward so Reward is set from the start. Cell events update the cached properties; some are
 * re-raised as this class's own events, while the map ids and clan id change silently. Ownership,
 * takeover state and the reward with bonus are read live from the cell or the shared logic, and
 * Dispose detaches every handler attached here.
 */
using System;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.Common;
using Elravan.Locale;

namespace Evtedor.GlobalMap
{
    public class GlobalMapItem
    {
        protected readonly ISharedLogic _logic;
        protected readonly IDataCenter _dataCenter;
        protected readonly ITickScheduler _tickScheduler;
        protected readonly GlobalMapCell _cell;

        public event Action RewardChanged;
        public event Action<string, string> PlayerIdChanged;
        public event Action<long> TakeoverTimeChanged;
        public event Action<int?> LevelChanged;
        public event Action<string> NameChanged;

        public GlobalMapCellDef Def { get; private set; }
        public BattleRewardAtStake Reward { get; private set; }

        public string PlayerMapId { get; private set; }
        public string PlayerClanId { get; private set; }
        public string PlayerId { get; private set; }
        /// <summary>
        /// Read through the shared-logic query on every access and truncated to long.
        /// </summary>
        public long LastTributeTime { get { return (long)_logic.Queries.GetLastTributeTime(CellId); } }
        public double? Time { get; private set; }
        public string NpcMapId { get; private set; }

        public string CellId { get; private set; }
        public int? Level { get; protected set; }
        /// <summary>
        /// True when the cell's player id equals the current user id from shared data.
        /// </summary>
        public bool IsOwn { get { return PlayerId == _logic.Data.self.userId; } }
        public bool IsEverTakeover { get { return _cell.takeoverTime.HasValue; } }
        /// <summary>
        /// Returns -1 for a cell that was never taken over; the value is read live from the cell,
        /// not cached.
        /// </summary>
        public double TakeoverTime { get { return _cell.takeoverTime ?? -1; } }
        public int TakeCount { get { return _cell.takenCount ?? 0; } }

        public GlobalMapItem(GlobalMapCell cell, ISharedLogic logic, IDataCenter dataCenter, ITickScheduler tickScheduler)
        {
            _cell = cell;
            _logic = logic;
            _dataCenter = dataCenter;
            _tickScheduler = tickScheduler;

            Time = cell.time;
            PlayerMapId = cell.playerMapId;
            PlayerClanId = cell.playerClanId;
            NpcMapId = cell.npcMapId;
            PlayerId = cell.playerId;
            CellId = cell.cellId;

            // InitLevel runs before Def is assigned, so an override must not read Def.
            InitLevel();
            Def = _logic.Defs.globalMap.cells[CellId];

            cell.nameChanged += OnCellNameChanged;
            cell.timeChanged += OnCellTimeChanged;
            cell.battleRewardChanged += OnRewardChanged;
            cell.playerIdChanged += PlayerIdOnChanged;
            cell.npcMapIdChanged += CellOnNpcMapIdChanged;
            cell.playerMapIdChanged += CellOnPlayerMapIdChanged;
            cell.playerClanIdChanged += CellOnPlayerClanIdChanged;
            cell.takeoverTimeChanged += OnTakeoverTimeChanged;
            // Passing a present reward through the handler sets Reward; RewardChanged can have no
            // outside subscribers yet at this point.
            if (cell.battleReward != null)
                OnRewardChanged(cell.battleReward);
        }

        private void OnCellNameChanged(string a)
        {
            // The raw name argument is ignored; listeners get the computed Name, which can differ
            // from the cell name.
            if (NameChanged != null)
                NameChanged(Name);
        }

        protected virtual void InitLevel()
        {
            // A missing level becomes 0. An override replaces both this default and the
            // levelChanged subscription, which Dispose removes either way.
            Level = _cell.level ?? 0;
            _cell.levelChanged += OnLevelChanged;
        }

        void CellOnPlayerMapIdChanged(string s)
        {
            PlayerMapId = s;
        }

        void CellOnPlayerClanIdChanged(string s)
        {
            PlayerClanId = s;
        }

        void CellOnNpcMapIdChanged(string s)
        {
            NpcMapId = s;
        }

        private void PlayerIdOnChanged(string i)
        {
            PlayerId = i;
            if (PlayerIdChanged != null)
                PlayerIdChanged(CellId, i);
        }

        private void OnCellTimeChanged(double? time)
        {
            // A null time leaves the previous Time in place.
            if (time != null)
                Time = (double)time;
        }

        public virtual string Name
        {
            get
            {
                // Order matters: player and clan base defs take priority over the cell name. NPC
                // cells (no playerMapId) use their name as a locale key, while player cells show
                // the raw name, or a localized fallback when it is empty.
                if (Def is GlobalMapCellPlayerBaseDef)
                    return Locale.TryGet("player_base_name");
                if (Def is GlobalMapCellClanBaseDef)
                    return _logic.Clan != null ? _logic.Clan.name : Locale.TryGet("clans_header");
                if (_cell.playerMapId == null)
                    return Locale.TryGet(_cell.name);
                return string.IsNullOrEmpty(_cell.name) ? Locale.TryGet("player") : (_cell.name);
            }
        }

        public virtual BattleRewardAtStake GetRewardWithBonus()
        {
            // Computed fresh from the cell id and the current time on each call, unlike Reward,
            // which holds the last value the cell pushed.
            return _logic.Queries.CalculateCellRewardWithBonus(CellId, _logic.TimeProvider.GetTime());
        }

        private void OnRewardChanged(BattleRewardAtStake globalMapCellReward)
        {
            Reward = globalMapCellReward;

            if (RewardChanged != null)
                RewardChanged();
        }

        private void OnTakeoverTimeChanged(double? time)
        {
            // A cleared takeover time is reported as 0, and fractional seconds are truncated.
            if (TakeoverTimeChanged != null)
                TakeoverTimeChanged(time.HasValue ? (long)time.Value : 0);
        }

        private void OnLevelChanged(int? level)
        {
            // A null level keeps the old Level but still notifies listeners.
            if (level.HasValue)
                Level = level.Value;
            InvokeLevelChanged();
        }

        protected void InvokeLevelChanged()
        {
            if (LevelChanged != null)
                LevelChanged(Level);
        }

        public void ChangeEnemy()
        {
            _logic.Commands.ChangeEnemy(CellId);
        }

        /// <summary>
        /// All handlers are detached from the cell, and only the reward and name
        /// events are cleared.
        /// </summary>
        public virtual void Dispose()
        {
            _cell.nameChanged -= OnCellNameChanged;
            _cell.levelChanged -= OnLevelChanged;
            _cell.timeChanged -= OnCellTimeChanged;
            _cell.battleRewardChanged -= OnRewardChanged;
            _cell.playerIdChanged -= PlayerIdOnChanged;
            _cell.takeoverTimeChanged -= OnTakeoverTimeChanged;
            _cell.npcMapIdChanged -= CellOnNpcMapIdChanged;
            _cell.playerMapIdChanged -= CellOnPlayerMapIdChanged;
            _cell.playerClanIdChanged -= CellOnPlayerClanIdChanged;

            RewardChanged = null;
            NameChanged = null;
        }

        public bool AttackRemovesShield()
        {
            // Qualifies only for zone or mine cells held by another player; unowned and own cells
            // do not.
            return (Def is GlobalMapCellZoneDef || Def is GlobalMapCellMineDef) && PlayerId != null && !IsOwn;
        }

        public bool NeedShowMissionBubble()
        {
            return _dataCenter.Missions.CheckCompleteMissionConditionForStoryCell(Def);
        }

        public virtual bool IsEnabled()
        {
            // A cell with neither an NPC map nor a player map is disabled when it is a zone or a
            // mission.
            if (string.IsNullOrEmpty(NpcMapId) && PlayerMapId == null)
            {
                //абстрактные зоны/збоши без npc - бревно на карте.
                if (Def.IsZone() || Def.IsMission())
                {
                    return false;
                }
            }

            //всегда кликабельные клетки, даже если есть awaitingBattle
            //их всего две - HookZone, которая открывается с 3-го уровня глоб. миссий, и HeroPartsCellDef
            //обе работают по тому же принципу, что и /Boss/ как их понимает клиент - т.е. 
            //когда user может захваить keypoint в чужом городе
            if (PlayerId == _dataCenter.PlayerModel.PlayerId && !Def.IsAlwaysDisplayable())
            {
                // Reached for the player's own cell whose def is not always displayable.
                return false;
            }

            return true;
        }
    }
}
