/*
 * Keeps a clan club map item's ticking strategy in step with the clan's perk grade research. If a
 * clan exists at construction, the model subscribes to research changes and installs a research
 * strategy for any research already under way. Each later change installs either a research
 * strategy or the ordinary ticking strategy, then raises OnResearchStateChanged. Dispose removes
 * the subscription.
 */
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Evtedor.Models.MapItemTickStateStrategies;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.Common;

namespace Evtedor.Models.ClanBase {
	public class ClanClubModel : MapItemModel<ClanClubDef, ClanClubLevelDef> {
		public ClanClubModel(MapItem item, ClanClubDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter)
			: base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter) {
			if (_sharedLogic.Clan == null)
				return;

			_sharedLogic.Clan.perkGradeResearchChanged += OnPerkGradeResearchChanged;
			InitResearchStrategy(_sharedLogic.Clan.perkGradeResearch);
		}

		public bool IsInResearchState => _sharedLogic.Clan.perkGradeResearch != null;
		public event System.Action OnResearchStateChanged;

		public override void Dispose() {
			base.Dispose();
			if (_sharedLogic.Clan != null) {
				_sharedLogic.Clan.perkGradeResearchChanged -= OnPerkGradeResearchChanged;
			}
		}

		private void OnPerkGradeResearchChanged(PerkGradeResearch perkGradeResearch) {
			if (IsInResearchState)
				InitResearchStrategy(perkGradeResearch);
			else
				InitTickingStrategy(false);

			if (OnResearchStateChanged != null)
				OnResearchStateChanged();
		}

		private void InitResearchStrategy(PerkGradeResearch perkGradeResearch) {
			if (perkGradeResearch == null)
				return;

			var perkGradeDef = _sharedLogic.Queries.GetClanPerkGrade(perkGradeResearch.treeId, perkGradeResearch.packId, perkGradeResearch.gradeIndex);
			// Only a grade with a positive research time replaces the strategy; with zero or less
			// the current strategy stays in place.
			if (perkGradeDef.researchTime > 0) {
				// The running strategy is disposed before the new one is assigned, so two
				// strategies are never held at once.
				DisposeTickingStateStrategy(ref _tickingStateStrategy);
				_tickingStateStrategy = new PerkResearchStrategy(this, _sharedLogic, _dataCenter, _tickScheduler, (long)perkGradeDef.researchTime);
			}
		}
	}
}
