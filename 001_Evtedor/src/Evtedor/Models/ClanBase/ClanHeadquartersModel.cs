/*
 * Clan headquarters as a resource storage model that shortens its upgrade details and lists items
 * unlocked at the next level. Unlocks are drawn from the clan defense, economy and support markets
 * and sorted.
 */
using System.Collections.Generic;
using Evtedor.Gui.Data;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Evtedor.Extension;
using Evtedor.Gui.Controllers;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.Common;

namespace Evtedor.Models.ClanBase {
	public class ClanHeadquartersModel : ResStorageBaseModel<ClanHeadquartersDef, HeadquartersLevelDef>, INewItemsContainable {
		public ClanHeadquartersModel(MapItem item, ClanHeadquartersDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter)
			: base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter) {
		}

		public bool UseStateView {
			get { return false; }
		}

		public override List<ItemDetailsEntry> GetDetailsInfo(bool upgrade)
		{
			List<ItemDetailsEntry> details = base.GetDetailsInfo(upgrade);
			// When upgrade details are asked for and a next level exists, only the first base
			// entry is kept.
			if (upgrade && Level + 1 < Def.levels.Length)
				return new List<ItemDetailsEntry> { details[0] };

			return details;
		}

		public List<NextLevelItemEntry> GetNewLevelItems()
		{
			// At the last level this returns null rather than an empty list, so callers must check
			// for null.
			if (Level + 1 >= MapItemDef.levels.Length)
				return null;

			List<NextLevelItemEntry> list = MapItemDef.GetNewLevelItems(new[] { MarketType.ClanDefense, MarketType.ClanEconomy, MarketType.ClanSupport }, Level, _sharedLogic.Defs);
			list.Sort();
			return list;
		}
	}
}
