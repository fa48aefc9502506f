/*
 * Turns a battle report into what a report list shows: a label key, icon and sub-icon keys, a
 * colour key and the prefab path for the detail view. Create reads the report's type string, picks
 * one of the private nested variants and gives it the report and shared logic. Instances therefore
 * come only from Create, and every property reads from that stored pair. The base class supplies
 * the cell lookup and the sub-icon and colour defaults that the player and npc variants keep. Clan
 * war variants override those defaults, and the clan battle variants decide by comparing the
 * aggressor clan with the player's own clan.
 */
using Elravan.Log;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.battleReport;
using lanvetor.evtedor.defData;
using System.Linq;

namespace Evtedor.Gui.Data
{
    public abstract class LogEventType
    {
        /// <summary>
        /// Resource paths of the detail-view prefabs returned by ReportInfoPrefab; the clan war
        /// battle prefab is shared by both clan battle variants.
        /// </summary>
        protected const string _battleReportInfoPrefab = "Gui/BattleReports/BattleReportInfo";
        protected const string _battleReportInfoNpcPrefab = "Gui/BattleReports/BattleReportInfoNpc";
        protected const string _battleReportClanWarBeginPrefab = "Gui/BattleReports/BattleReportClanWarBegin";
        protected const string _battleReportClanWarEndPrefab = "Gui/BattleReports/BattleReportClanWarEnd";
        protected const string _battleReportClanWarBattlePrefab = "Gui/BattleReports/BattleReportClanWarBattle";
        protected const string _battleReportInfoRevengedPrefab = "Gui/BattleReports/BattleReportInfoRevenged";

        /// <summary>
        /// Colour keys returned by Color; every override returns one of these two.
        /// </summary>
        protected const string _unselectedWin = "unselected_win";
        protected const string _unselectedFail = "unselected_fail";

        /// <summary>
        /// Both fields are assigned only in Create, right after construction, and the properties
        /// read them without null checks.
        /// </summary>
        protected BattleReport _battleReport;
        private ISharedLogic _logic;

        public abstract string Label { get; }

        /// <summary>
        /// Logs an error and returns null when the type string matches no case, so callers must
        /// check the result. The report itself must be non-null because its type is read first.
        /// Example: type "npc" gives a SpawnEventType whose prefab is the npc info prefab.
        /// </summary>
        public static LogEventType Create(BattleReport battleReport, ISharedLogic logic)
        {
            LogEventType type = null;
            switch (battleReport.type)
            {
                case "player":
                    type = new PlayerLogEventType();
                    break;

                case "npc":
                    type = new SpawnEventType();
                    break;

                case "clanWarBegin":
                    type = new ClanWarStartEventType();
                    break;

                case "clanWarEnd":
                    type = new ClanWarEndEventType();
                    break;

                case "clanWarBattleCarrier":
                    type = new ClanBaseBattleEventType();
                    break;

                case "clanWarBattleBase":
                    type = new ClanMemberBattleEventType();
                    break;

                default:
                    Tracer.LogError("unknown battle report type: " + battleReport);
                    return null;
            }
            type._battleReport = battleReport;
            type._logic = logic;
            return type;
        }

        /// <summary>
        /// An explicit targetCellId wins; otherwise the id is looked up from targetMapId. Returns
        /// null when neither yields an id or the id is missing from the global map cells, because
        /// TryGetValue leaves cell null on a miss.
        /// </summary>
        protected GlobalMapCellDef GetCellDef(BattleReport battleReport)
        {
            string cellId = battleReport.targetCellId;
            if (cellId == null)
                cellId = _logic.Queries.GetCellIdByMapId(battleReport.targetMapId);

            GlobalMapCellDef cell = null;
            if (cellId != null)
                _logic.Defs.globalMap.cells.TryGetValue(cellId, out cell);
            return cell;
        }

        public abstract string ReportInfoPrefab { get; }

        /// <summary>
        /// Null when the cell cannot be resolved or has no icon; the player and npc variants fall
        /// back to their own table in that case.
        /// </summary>
        public virtual string IconKey
        {
            get
            {
                GlobalMapCellDef cell = GetCellDef(_battleReport);
                return cell != null ? cell.battleReportIcon : null;
            }
        }

        /// <summary>
        /// Player and npc reports keep this default and the Color default below. A successful
        /// report shows the defeat sub-icon and the fail colour; an unsuccessful one shows no
        /// sub-icon and the win colour.
        /// </summary>
        public virtual string SubIconKey
        {
            get { return _battleReport.success ? "icon_defeat" : null; }
        }

        public virtual string Color
        {
            get { return _battleReport.success ? _unselectedFail : _unselectedWin; }
        }

        private class PlayerLogEventType : LogEventType
        {
            /// <summary>
            /// Example: targetType "zone" with success false gives "battle_report_title_zone_fail".
            /// </summary>
            public override string Label
            {
                get
                { return "battle_report_title_" + _battleReport.targetType + "_" + (_battleReport.success ? "win" : "fail"); }
            }
            /// <summary>
            /// The cell's own icon takes precedence, and the switch runs only when GetCellDef
            /// yields none, so this property never returns null.
            /// </summary>
            public override string IconKey
            {
                get
                {
                    string icon = base.IconKey;
                    if (icon != null)
                        return icon;

                    switch (_battleReport.targetType)
                    {
                        case "playerBase":
                            return "headquarters";

                        case "zone":
                        case "story":
                            return "zone";

                        // Picks the icon from the first key of the mine's rate; for example, a
                        // first key of "iron" gives "mine". Rate needs at least one entry because
                        // First throws on an empty sequence. A cell that is not a mine definition,
                        // or an unlisted resource, ends at "headquarters".
                        case "mine":
                            GlobalMapCellMineDef minCell = GetCellDef(_battleReport) as GlobalMapCellMineDef;
                            if (minCell != null)
                            {
                                switch (minCell.rate.First(pair => true).Key)
                                {
                                    case "wood":
                                        return "sawmill";
                                    case "stone":
                                        return "quarry";
                                    case "iron":
                                        return "mine";
                                }
                            }
                            return "headquarters";

                        // Unknown target types are logged and still get an icon.
                        default:
                            Tracer.LogError("Unknown type " + _battleReport.targetType);
                            return "headquarters";
                    }
                }
            }

            public override string ReportInfoPrefab
            {
                get
                {
                    // Only a value equal to true selects the revenged prefab; anything else gives
                    // the standard info prefab.
                    return _battleReport.successfullRevenge == true ? _battleReportInfoRevengedPrefab : _battleReportInfoPrefab;
                }
            }
        }

        /// <summary>
        /// Same label and icon rules as the player variant; it differs only in always using the npc
        /// prefab.
        /// </summary>
        private class SpawnEventType : LogEventType
        {
            public override string Label
            {
                get { return "battle_report_title_" + _battleReport.targetType + "_" + (_battleReport.success ? "win" : "fail"); }
            }

            public override string IconKey
            {
                get
                {
                    string icon = base.IconKey;
                    if (icon != null)
                        return icon;

                    switch (_battleReport.targetType)
                    {
                        case "playerBase":
                            return "headquarters";

                        case "zone":
                        case "story":
                            return "zone";

                        case "mine":
                            GlobalMapCellMineDef minCell = GetCellDef(_battleReport) as GlobalMapCellMineDef;
                            if (minCell != null)
                            {
                                switch (minCell.rate.First(pair => true).Key)
                                {
                                    case "wood":
                                        return "sawmill";
                                    case "stone":
                                        return "quarry";
                                    case "iron":
                                        return "mine";
                                }
                            }
                            return "headquarters";

                        default:
                            Tracer.LogError("Unknown type " + _battleReport.targetType);
                            return "headquarters";
                    }
                }
            }

            public override string ReportInfoPrefab
            {
                get
                {
                    return _battleReportInfoNpcPrefab;
                }
            }
        }

        /// <summary>
        /// Clan war start reports use fixed keys and never read the success flag.
        /// </summary>
        private class ClanWarStartEventType : LogEventType
        {
            public override string Label
            {
                get { return "battle_report_cell_clan_war_begin"; }
            }

            public override string IconKey
            {
                get { return "clan"; }
            }

            public override string ReportInfoPrefab
            {
                get { return _battleReportClanWarBeginPrefab; }
            }

            public override string Color
            {
                get { return _unselectedWin; }
            }

            public override string SubIconKey
            {
                get { return null; }
            }
        }

        private class ClanWarEndEventType : LogEventType
        {
            public override string Label
            {
                get
                {
                    // Equal war points mean a draw, checked before success. For example, 120
                    // against 120 gives the draw label whatever success says. Both clanWarInfo
                    // objects must be non-null.
                    if (_battleReport.clanWarInfo1.warPoint == _battleReport.clanWarInfo2.warPoint)
                        return "battle_report_cell_clan_war_end_draw";
                    return _battleReport.success ? "battle_report_cell_clan_war_end_win" : "battle_report_cell_clan_war_end_fail";
                }
            }

            public override string IconKey
            {
                get { return "clan"; }
            }

            public override string SubIconKey
            {
                get
                {
                    // A draw shows no sub-icon, matching the draw label.
                    if (_battleReport.clanWarInfo1.warPoint == _battleReport.clanWarInfo2.warPoint)
                        return null;
                    return _battleReport.success ? "icon_win" : "icon_defeat";
                }
            }

            public override string ReportInfoPrefab
            {
                get { return _battleReportClanWarEndPrefab; }
            }

            public override string Color
            {
                // Unlike the base default, success here maps to the win colour.
                get { return _battleReport.success ? _unselectedWin : _unselectedFail; }
            }
        }

        /// <summary>
        /// Carrier battles during a clan war; each property first checks whether the aggressor clan
        /// is the player's own clan.
        /// </summary>
        private class ClanBaseBattleEventType : LogEventType
        {
            public override string Label
            {
                get
                {
                    // Example: the own clan attacking with success true gives
                    // "battle_report_cell_kill_enemy_carrier"; an enemy attack with success false
                    // gives "battle_report_cell_hurt_our_carrier".
                    if (_battleReport.aggressorClanId == _logic.Data.self.clanId)
                        return _battleReport.success ? "battle_report_cell_kill_enemy_carrier" : "battle_report_cell_hurt_enemy_carrier";
                    return _battleReport.success ? "battle_report_cell_kill_our_carrier" : "battle_report_cell_hurt_our_carrier";
                }
            }

            public override string IconKey
            {
                get { return _battleReport.aggressorClanId == _logic.Data.self.clanId ? "clan_enemy" : "clan_own"; }
            }

            public override string ReportInfoPrefab
            {
                get { return _battleReportClanWarBattlePrefab; }
            }

            public override string Color
            {
                // Colour depends only on which side attacked, not on success.
                get { return _battleReport.aggressorClanId == _logic.Data.self.clanId ? _unselectedWin : _unselectedFail; }
            }
        }

        private class ClanMemberBattleEventType : LogEventType
        {
            public override string Label
            {
                get
                {
                    // Label depends only on which side attacked; success is not read.
                    return _battleReport.aggressorClanId == _logic.Data.self.clanId ? "battle_report_cell_hurt_enemy_base" : "battle_report_cell_hurt_our_base";
                }
            }

            public override string IconKey
            {
                get { return _battleReport.aggressorClanId == _logic.Data.self.clanId ? "zone" : "headquarters"; }
            }

            public override string ReportInfoPrefab
            {
                get { return _battleReportClanWarBattlePrefab; }
            }

            public override string Color
            {
                get {
                    // Win colour when the own clan attacked and succeeded, or when an enemy
                    // attacked and failed. For example, an enemy aggressor with success false
                    // gives the win colour, and with success true the fail colour.
                    bool aggressor = _battleReport.aggressorClanId == _logic.Data.self.clanId;
                    bool success = _battleReport.success;
                    return aggressor && success || !aggressor && !success ? _unselectedWin : _unselectedFail;
                }
            }
        }
    }
}
