/*
 * Outpost map item that adds nothing to the generic map-item model. It binds that model to
 * OutpostDef and the plain MapItemLevelDef and forwards every dependency to the base constructor
 * unchanged.
 */
using Elravan.Common;
using Elravan.SharedLogic;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
    public class OutpostModel : MapItemModel<OutpostDef, MapItemLevelDef>
    {
        public OutpostModel(
            MapItem item,
            OutpostDef def,
            ISharedLogic sharedLogic,
            ITickScheduler tickScheduler,
            ObstaclesController obstaclesController,
            IDataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
      
        }
    }
}
