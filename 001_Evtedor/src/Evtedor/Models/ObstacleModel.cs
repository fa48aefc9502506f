/*
 * Obstacle map items whose prefab id and display name may contain a "{terrainType}" placeholder.
 * The placeholder is filled with the terrain type from the data center's map model, so one
 * definition resolves differently per terrain. Clearing goes through the shared logic's command
 * layer by item id.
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
    public class ObstacleModel : MapItemModel<ObstacleDef, ObstacleLevelDef>
    {
        private const string _terrainTypePlaceholder = "{terrainType}";

        public ObstacleModel(
            MapItem item,
            ObstacleDef def,
            ISharedLogic sharedLogic,
            ITickScheduler tickScheduler,
            ObstaclesController obstaclesController,
            IDataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
           
        }

        /// <summary>
        /// Passes spendReal straight to the ClearObstacle command and does not change the model's
        /// own state.
        /// </summary>
        public void Clear(bool spendReal)
        {
            _sharedLogic.Commands.ClearObstacle(ItemId, spendReal, null);
        }

        /// <summary>
        /// Replaces every occurrence of the placeholder, so "rock_{terrainType}" with "sand" gives
        /// "rock_sand". An id without the placeholder comes back unchanged.
        /// </summary>
        public static string GetModifiedPrefabId(string prefabId, string terrainType)
        {
            prefabId = prefabId.Replace(_terrainTypePlaceholder, terrainType);
            return prefabId;
        }

        public override string GetPrefabId()
        {
            var prefabId = base.GetPrefabId();
            return GetModifiedPrefabId(prefabId, _dataCenter.MapModel.GetTerrainType());
        }

        public override string GetObjectNameText()
        {
            if (MapItemDef == null)
            {
                return string.Empty;
            }

            // The substituted name is a locale key, not display text, and Locale.TryGet resolves
            // it.
            var name = MapItemDef.name;
            var terrainType = _dataCenter.MapModel.GetTerrainType();

            name = name.Replace(_terrainTypePlaceholder, terrainType);
            return Elravan.Locale.Locale.TryGet(name);
        }
    }
}
