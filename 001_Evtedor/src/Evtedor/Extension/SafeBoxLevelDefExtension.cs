using System;
using lanvetor.evtedor.defData;

namespace Evtedor.Extension
{
    public static class SafeBoxLevelDefExtension
    {
        /// <summary>
        /// How much of count a plunder leaves: the safe box keeps up to its capacity of the
        /// resource, as the shared logic's plundering subtracts it.
        /// </summary>
        public static int GetSafeResources(this SafeBoxLevelDef def, string resourceType, int count)
        {
            int capacity;
            return def.capacity != null && def.capacity.TryGetValue(resourceType, out capacity) ? Math.Min(count, capacity) : 0;
        }
    }
}
