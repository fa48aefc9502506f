/*
 * Keeps one Pool per prefab, creating it on the first request and returning that same pool for
 * every later request, so callers share its kept copies.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.Utils.UIPool
{
    /// <summary>
    /// One pool per prefab, made on first request.
    /// </summary>
    public static class PoolManager
    {
        private static readonly Dictionary<GameObject, Pool> _pools = new Dictionary<GameObject, Pool>();

        public static Pool GetPool(GameObject prefab)
        {
            Pool pool;
            // A prefab not yet seen gets a new pool stored under it; a null prefab makes
            // TryGetValue throw.
            if (!_pools.TryGetValue(prefab, out pool))
                _pools[prefab] = pool = new Pool(prefab);
            return pool;
        }
    }
}
