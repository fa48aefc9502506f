using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.Utils.UIPool
{
    /// <summary>
    /// Copies of one prefab: Unspawn hides a copy and keeps it, SpawnInParent hands a kept copy
    /// back (or makes a new one) under the parent, shown.
    /// </summary>
    public class Pool
    {
        private readonly GameObject _prefab;
        private readonly Stack<GameObject> _free = new Stack<GameObject>();

        public Pool(GameObject prefab)
        {
            _prefab = prefab;
        }

        public T SpawnInParent<T>(Transform parent, bool worldPositionStays) where T : Component
        {
            GameObject go = null;
            while (go == null && _free.Count > 0)
                go = _free.Pop();
            if (go == null)
            {
                go = Object.Instantiate(_prefab, parent, worldPositionStays);
                (go.GetComponent<PoolObject>() ?? go.AddComponent<PoolObject>()).Pool = this;
            }
            else
            {
                go.transform.SetParent(parent, worldPositionStays);
            }
            go.SetActive(true);
            return go.GetComponent<T>();
        }

        public void Unspawn(GameObject go)
        {
            go.SetActive(false);
            _free.Push(go);
        }
    }
}
