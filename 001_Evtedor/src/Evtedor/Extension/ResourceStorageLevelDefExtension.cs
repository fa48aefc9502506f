using Evtedor.SharedLogic;
using evtedor.modules.perks;
using lanvetor.evtedor.defData;

namespace Evtedor.Extension
{
    public static class ResourceStorageLevelDefExtension
    {
        /// <summary>
        /// What a storage of this level holds of resourceType, with the storage perk applied to
        /// perkable storages and rounded, as the shared logic counts storage limits.
        /// </summary>
        public static int GetCapacity(this ResourceStorageLevelDef levelDef, string resourceType, ISharedLogic logic, string defId, IPerksProvider perkProvider)
        {
            var modifier = logic.Queries.Perks.IsStoragePerkable(defId)
                ? 1.0 + perkProvider.getValue(PerkProviderBase.getResourceTypeEffectId("Store", resourceType))
                : 1.0;
            return (int)System.Math.Floor(levelDef.capacity[resourceType] * modifier + 0.5);
        }
    }
}
