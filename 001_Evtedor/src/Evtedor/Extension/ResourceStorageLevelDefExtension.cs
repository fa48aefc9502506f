using System.Collections.Generic;
using Elravan.Common;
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

        /// <summary>
        /// The capacity the level def gives, without perks; 0 for a resource it does not store.
        /// </summary>
        public static int GetBaseCapacity(this ResourceStorageLevelDef levelDef, string resourceType)
        {
            int capacity;
            levelDef.capacity.TryGetValue(resourceType, out capacity);
            return capacity;
        }

        /// <summary>
        /// The storage perk's share of GetCapacity, keyed by the perk's effect id, for the tooltip.
        /// </summary>
        public static List<Pair<string, float>> GetCapacityPerks(this ResourceStorageLevelDef levelDef, string resourceType, ISharedLogic logic, string defId, IPerksProvider perkProvider)
        {
            var effectId = PerkProviderBase.getResourceTypeEffectId("Store", resourceType);
            var value = logic.Queries.Perks.IsStoragePerkable(defId) ? perkProvider.getValue(effectId) : 0.0;
            return new List<Pair<string, float>> { new Pair<string, float>(effectId, (float)(levelDef.GetBaseCapacity(resourceType) * value)) };
        }
    }
}
