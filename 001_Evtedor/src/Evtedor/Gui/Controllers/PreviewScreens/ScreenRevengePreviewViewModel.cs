/*
 * Revenge preview built from a stored battle report: Init looks up the report by id and derives
 * the enemy values. It then passes them and the report's reward to the base Init. Reinit repeats
 * that call from the static id and map, and TryAttack starts the report battle.
 */
using Evtedor.Models;
using lanvetor.evtedor.battleReport;

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    public class ScreenRevengePreviewViewModel : ScreenPreviewViewModel
    {
        /// <summary>
        /// Static so that Reinit can rebuild from it; every instance shares the last id.
        /// </summary>
        private static int _battleReportId;
        private BattleReport _report;

        public ScreenRevengePreviewViewModel(IViewModelFactory factory)
            : base(factory)
        { }

        public void Init(int battleReportId, string id)
        {
            CanRefreshBindings = true;
            _mapId = id;
            _battleReportId = battleReportId;
            _report = Logic.Data.self.battleReports[_battleReportId];

            var owner = Logic.Data.owner;
            var isOwner = owner != null;
            // When Logic.Data.owner is set, level and rating come from the owner's player data,
            // with null counted as 0; otherwise the report's aggressor values are used.
            var level = isOwner ? Logic.Queries.GetLevel(owner.player.exp ?? 0) : _report.aggressorLevel;
            var name = _report.aggressorName;
            var rating = isOwner ? (owner.player.rating ?? 0) : _report.aggressorRating;
            var reward = Logic.Data.self.battleReports[_battleReportId].battleReward;
            Init(name, level, rating, reward);
        }

        public override void Reinit()
        { Init(_battleReportId, _mapId); }

        public override void TryAttack()
        {
            GameStateManager.StartBattleReportBattle(_battleReportId, _mapId);
        }

        protected override int GetClanChestRewardFromDef()
        {
            return Logic.Defs.clanChest.pointsPerWin.revenge;
        }

        protected override PlayerResources GetTotalResources()
        {
            return PlayerResources.Create(Logic.Queries.CalculateBattleReportRewardWithBonus(_battleReportId).resources);
        }
    }
}
