/*
 * Filters the player's stored battle reports by type, counts unviewed ones, and turns clan-war
 * battles into per-player and per-clan statistics. Which type list applies depends on the game
 * state: carrier and clan global map states use the clan-war types, and all other states use the
 * ordinary types. Init hooks item changes on the report collection. Every non-null change raises
 * ReportsCountChanged, and a "clanWarEnd" report raises WarEndReportReceived. That war-end event
 * waits until OnInitializerDone if the game has not finished loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Elravan.SharedLogic;
using Evtedor.Clan;
using Evtedor.SharedLogic;
using lanvetor.evtedor.battleReport;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
    public class BattleReportsManager
    {
        #region Constructor
        public BattleReportsManager(ISharedLogic sharedLogic)
        {
            _sharedLogic = sharedLogic;
        }
        #endregion

        #region Event
        public event Action<BattleReport> WarEndReportReceived;
        public event Action ReportsCountChanged;
        #endregion

        #region Public Methods
        public void Init()
        {
            // The subscription is made only if the collection exists at this moment; nothing else
            // in this class subscribes to it.
            if (_sharedLogic.Data.self.battleReports != null)
            {
                _sharedLogic.Data.self.battleReports.ItemChanged += OnBattleReportsItemChanged;
            }
        }

        public void OnInitializerDone()
        {
            // The flag is set before the deferred action runs, so any handler call from here on
            // dispatches at once instead of being queued.
            _isGameLoaded = true;
            if (_onInitializerDone != null)
            {
                _onInitializerDone();
            }

            // Clearing the action ensures a queued war-end report is delivered only once.
            _onInitializerDone = null;
        }

        public List<BattleReport> GetBattleReports()
        {
            // The same state check appears in NewBattleReportsCount and MarkReportsAsViewed, so
            // listing, counting and marking always agree on one type list.
            List< string > allowedTypes = (GameStateTools.IsCarrier(GameStateManager.GameState) || GameStateTools.IsClanGlobalMap(GameStateManager.GameState)) ? _allowedClanWarBattleReportTypes : _allowedBattleReportTypes;

            return GetBattleReports(allowedTypes);
        }
       
        public List<BattleReport> GetClanBattleReports()
        {
           return GetBattleReports(_allowedClanWarBattleReportTypes);
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Returns a new list that the caller owns. The list is empty when the collection is null
        /// or no report matches.
        /// </summary>
        private List<BattleReport> GetBattleReports(List<string> allowedTypes)
        {
            List<BattleReport> reports = new List<BattleReport>();
            if (_sharedLogic.Data.self.battleReports == null)
            {
                return reports;
            }

            foreach (var report in _sharedLogic.Data.self.battleReports.Values)
            {
                if (allowedTypes.Contains(report.type))
                {
                    reports.Add(report);
                }
            }

            reports.Sort((BattleReport a, BattleReport b) =>
                {
                    // Sorts newest first: with a.time 100 and b.time 250 the result is 150, which
                    // is positive, so b comes before a.
                    return (int)(b.time - a.time);
                }
            );

            return reports;
        }
        /// <summary>
        /// Unlike the list overload, this requires battleReports to be non-null. The query is lazy
        /// and only runs when the caller enumerates it.
        /// </summary>
        private IEnumerable GetClanWarBattlesBatlleReports(double startTime)
        {
            return _sharedLogic.Data.self.battleReports.Values.Where(z => _clanWarBattlesTypes.Contains(z.type) && z.time >= startTime);
        }
        /// <summary>
        /// Builds attack and defence lists keyed by player id from clan-war battles at or after
        /// startTime. A player appears only if they attacked or defended a base.
        /// </summary>
        public Dictionary<string, PlayerBattlesStatistic> GetPlayersBattleReport(double startTime)
        {
            Dictionary<string, PlayerBattlesStatistic> battlesReport = new Dictionary<string, PlayerBattlesStatistic>();
            IEnumerable battles = GetClanWarBattlesBatlleReports(startTime);
            foreach (BattleReport battle in battles)
            {
                // A carrier battle targets a clan, so the defender id is the clan id and no
                // defence entry is recorded for it. A base battle targets a player.
                bool isClanAttack = battle.type == "clanWarBattleCarrier";
                string defenderId = isClanAttack ? battle.targetClanId : battle.targetId;
                
                // Battles with no aggressor are skipped entirely, so their defender gets no
                // defence entry either.
                if (battle.aggressorId != null)
                {
                    if (!battlesReport.ContainsKey(battle.aggressorId))
                    {
                        battlesReport.Add(battle.aggressorId, new PlayerBattlesStatistic());
                    }
                    // For a carrier battle the first argument is always true and the damage is
                    // used (0 if absent). For a base battle the first argument is battle.success
                    // and the damage is 0.
                    battlesReport[battle.aggressorId].PlayerAttacks.Add(new PlayerBattleInfo(battle.success || isClanAttack, defenderId, isClanAttack, isClanAttack && battle.damage.HasValue ? battle.damage.Value : 0));

                    if (!isClanAttack && defenderId != null)
                    {
                        if (!battlesReport.ContainsKey(defenderId))
                        {
                            battlesReport.Add(defenderId, new PlayerBattlesStatistic());
                        }
                        // The defender's entry takes the inverse outcome. For example, a base
                        // battle with success false gives the attacker a false attack entry and
                        // the defender a true defence entry.
                        battlesReport[defenderId].PlayerDefends.Add(new PlayerBattleInfo(!battle.success, battle.aggressorId, isClanAttack));
                    }
                }
            }
            return battlesReport;
        }

        public Dictionary<string, ClanWarBattlesStatisticData> GetClanBattlesStatistic(double startTime)
        {
            IEnumerable battles = GetClanWarBattlesBatlleReports(startTime);
            // The player's own clan is seeded, so it is always in the result, even with zero
            // battles.
            Dictionary<string, ClanWarBattlesStatisticData> battlesReport = new Dictionary<string, ClanWarBattlesStatisticData>() { { _sharedLogic.Clan.id, new ClanWarBattlesStatisticData() } };
            foreach (BattleReport battle in battles)
            {
                // Only the aggressor clan is counted. A clan that only defended does not appear
                // unless it is the player's own seeded clan.
                if(battle.aggressorClanId != null)
                {
                    if (!battlesReport.ContainsKey(battle.aggressorClanId))
                    {
                        battlesReport.Add(battle.aggressorClanId, new ClanWarBattlesStatisticData());
                    }

                    if (battle.success)
                    {
                        battlesReport[battle.aggressorClanId].WinsCount += 1;
                    }
                    else
                    {
                        battlesReport[battle.aggressorClanId].LooseCount += 1;
                    }
                }
            }

            return battlesReport;
        }

        public int NewBattleReportsCount()
        {
            int count = 0;
            // Returns 0 when the collection is null.
            if (_sharedLogic.Data.self.battleReports != null)
            {
                List<string> allowedTypes = (GameStateTools.IsCarrier(GameStateManager.GameState) || GameStateTools.IsClanGlobalMap(GameStateManager.GameState)) ? _allowedClanWarBattleReportTypes : _allowedBattleReportTypes;

                foreach (var report in _sharedLogic.Data.self.battleReports.Values)
                {
                    if (allowedTypes.Contains(report.type) && !report.viewed)
                    {
                        count++;
                    }
                }
            }

            return count;
        }

        public void MarkReportsAsViewed()
        {
            List<string> allowedTypes = (GameStateTools.IsCarrier(GameStateManager.GameState) || GameStateTools.IsClanGlobalMap(GameStateManager.GameState)) ? _allowedClanWarBattleReportTypes : _allowedBattleReportTypes;
            // Only reports whose types match the current state's list are marked.
            _sharedLogic.Commands.MarkReportsAsViewed(allowedTypes.ToArray());
        }

        public void RemoveAllClanBattleReports()
        {
            // Always removes the clan-war types, whatever the current game state.
            _sharedLogic.Commands.RemoveBattleReports(_allowedClanWarBattleReportTypes.ToArray());
        }
        #endregion
        #region Event Handlers
        private void OnBattleReportsItemChanged(int index, BattleReport report)
        {
            // The count event fires for any non-null change, even when the report's type is
            // outside the current list.
            if (report  != null && ReportsCountChanged != null)
            {
                ReportsCountChanged();
            }
            if(report != null && report.type == "clanWarEnd")
            {
                if(!_isGameLoaded)
                {
                    // Only one pending action is held, so a second war-end report that arrives
                    // before loading replaces the first.
                    _onInitializerDone = () => OnWarEndReportReceived(report);
                }
                else
                {
                    OnWarEndReportReceived(report);
                }
            }
        }

        private void OnWarEndReportReceived(BattleReport report)
        {
            if (WarEndReportReceived != null)
            {
                WarEndReportReceived(report);
            }
        }
        #endregion

        #region Protected Fields
        /// <summary>
        /// Types shown outside carrier and clan global map states.
        /// </summary>
        protected List<string> _allowedBattleReportTypes = new List<string>() { "player", "npc", "repair" };
        protected List<string> _allowedClanWarBattleReportTypes = new List<string>() { "clanWarBegin", "clanWarBattleCarrier", "clanWarBattleBase", "clanWarEnd" };
        /// <summary>
        /// The subset of clan-war types used for statistics. It excludes the begin and end markers.
        /// </summary>
        protected List<string> _clanWarBattlesTypes = new List<string>() { "clanWarBattleCarrier", "clanWarBattleBase" };

        #endregion

        #region Private Properties
        readonly private ISharedLogic _sharedLogic;
        private bool _isGameLoaded;
        private Action _onInitializerDone;

        #endregion


    }
}
