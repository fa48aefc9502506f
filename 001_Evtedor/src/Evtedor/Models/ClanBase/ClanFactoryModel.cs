/*
 * Clan factory generator that prices and sends isotope speed-ups and re-raises its state whenever
 * the clan's last factory time changes. Subscription happens in the constructor only when a clan
 * exists, and Dispose removes it.
 */
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.Common;

namespace Evtedor.Models.ClanBase {
	public class ClanFactoryModel : ResGeneratorModel {
		public ClanFactoryModel(MapItem item, ClanFactoryDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter)
			: base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter) {
			State = item.state;
			if (_sharedLogic.Clan != null) {
				_sharedLogic.Clan.lastFactoryTimeChanged += OnLastFactoryTimeChanged;
			}
		}

		public override void Dispose() {
			base.Dispose();
			if (_sharedLogic.Clan != null) {
				_sharedLogic.Clan.lastFactoryTimeChanged -= OnLastFactoryTimeChanged;
			}
		}

		public void SpeedUpIsotopes(int count) {
			_sharedLogic.ServerCommands.SpeedUpFactory(ItemId, count, null);
		}

		public PlayerResources GetIsoSpeedUpCost(int speedUpCount) {
			// Speed-up time is the count of ticks times the clan factory tick timeout, truncated
			// to int, e.g. 3 ticks at 600 gives 1800.
			var speedUpTime = (int)(speedUpCount * _sharedLogic.Defs.clan.factoryTickTimeout);
			var dict = _sharedLogic.Queries.GetSpeedUpCost(speedUpTime, speedUpTime, "clansSpeedups");
			var playerResources = PlayerResources.Create(dict);
			var speedUpCostMultiplier = (_sharedLogic.Defs.mapItems[DefId].levels[Level] as ClanFactoryLevelDef).speedUpCostMultiplier;
			// Only the "real" resource is scaled by the current level's multiplier, truncated,
			// e.g. 100 at 1.5 becomes 150.
			playerResources.SetResource("real", (int)(playerResources["real"] * speedUpCostMultiplier));
			return playerResources;
		}

		private void OnLastFactoryTimeChanged(double? time) {
			// Re-raises the unchanged state so listeners refresh after the factory time moves.
			OnStateChanged(State);
		}
	}
}
