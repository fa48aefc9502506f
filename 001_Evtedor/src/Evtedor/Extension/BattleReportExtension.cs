using lanvetor.evtedor.battleReport;

namespace Evtedor.Extension
{
    public static class BattleReportExtension
    {
        /// <summary>
        /// An attack on a clan's carrier in a clan war (the other clan war battle is on a base).
        /// </summary>
        public static bool IsCarrierBattle(this BattleReport report)
        {
            return report.type == "clanWarBattleCarrier";
        }
    }
}
