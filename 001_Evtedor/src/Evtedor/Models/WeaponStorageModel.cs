/*
 * Ties a weapon storage map item to its definition using only the shared map item behaviour, with
 * no added state or members.
 */
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
    /// <summary>
    /// Its levels use the generic MapItemLevelDef, so no storage-specific level data is exposed.
    /// </summary>
    public class WeaponStorageModel : MapItemModel<WeaponStorageDef, MapItemLevelDef>
    {
        public WeaponStorageModel(MapItem item, WeaponStorageDef def, ISharedLogic sharedLogic, Elravan.Common.ITickScheduler tickScheduler, ObstaclesController obstaclesController, Services.ModelServices.IDataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
        }
    }
}
