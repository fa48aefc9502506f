/*
 * Clan base locked area that may move up whenever a higher level exists and upgrades through the
 * purchase flow. Upgrade sends the upgrade cost to the location's purchasing and then calls the
 * base Upgrade overload.
 */
using Evtedor.Tools;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.Common;

namespace Evtedor.Models {
	public class ClanLockedAreaModel : MapItemModel<LockedAreaDef, LockedAreaLevelDef> {
		public ClanLockedAreaModel(MapItem item, LockedAreaDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter)
			: base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter) {
		}

		public void Upgrade(IGuiManager guiManager) {
			// The completion callback ignores its two flags and always calls Upgrade(false,
			// false).
			_mapItemLocation.ProcessPurchasing(GetUpgradeCost(), true, guiManager, delegate(bool enough, bool builders) { Upgrade(false, false); }, null);
		}

		public override bool CanUpgrade(bool checkEnoughResources = true) {
			// Returns true for any level below the last, whatever the argument.
			if (Level + 1 < Def.levels.Length)
				return true;

			return false;
		}
	}
}
