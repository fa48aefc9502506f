/*
 * Resource storage model for a safe box map item; all of its behavior comes from
 * ResStorageBaseModel bound to the safe box def and level def types.
 */
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.Common;
using Evtedor.Services.ModelServices;

namespace Evtedor.Models
{
    public class SafeBoxModel : ResStorageBaseModel<SafeBoxDef, SafeBoxLevelDef>
    {
        public SafeBoxModel(MapItem item, SafeBoxDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter) : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {

        }
    }
}
