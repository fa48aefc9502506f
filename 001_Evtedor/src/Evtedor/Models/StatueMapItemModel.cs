/*
 * Binds a statue map item to the generic map item model with a statue definition and the common
 * level definition, adding no behaviour; unlike its siblings, it takes the concrete DataCenter.
 */
using Elravan.Common;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
	public class StatueMapItemModel : MapItemModel<StatueMapItemDef, MapItemLevelDef>
	{
		public StatueMapItemModel(StatueMapItem item, StatueMapItemDef def, ISharedLogic sharedLogic,
			ITickScheduler tickScheduler, ObstaclesController obstaclesController, DataCenter dataCenter)
			: base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
		{
		}
	}
}
