/*
 * Binds a supply map item to the generic map item model with a supply definition and the common
 * level definition, adding nothing beyond a constructor that forwards all dependencies.
 */
using Elravan.Common;
using evtedor.battle;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
	public class SupplyMapItemModel : MapItemModel<SupplyMapItemDef, MapItemLevelDef>
	{
		public SupplyMapItemModel(MapItem item, SupplyMapItemDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler,
			ObstaclesController obstaclesController, IDataCenter dataCenter)
			: base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
		{
		}
	}
}
