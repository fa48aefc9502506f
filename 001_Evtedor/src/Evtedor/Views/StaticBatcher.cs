/*
 * Combines the static meshes under a parent into batches and starts unloading unused assets. A
 * temporary object polls in Update until that unload finishes, then destroys itself and calls the
 * completion callback once.
 */
using Elravan.Log;
using System;
using UnityEngine;

namespace Evtedor.Views
{
    public class StaticBatcher : MonoBehaviour
    {
        private Action _onComplete;

        private AsyncOperation _unload;

        public static StaticBatcher Batch(Transform parent, Action onComplete)
        {
            GameObject go = new GameObject("ObstacleBatcher");
            var batcher = go.AddComponent<StaticBatcher>();
            batcher.StartBatching(parent, onComplete);
            return batcher;
        }

        protected void StartBatching(Transform parent, Action onComplete)
        {
            _onComplete = onComplete;

            // A null parent skips batching, but the callback still waits for the unload.
            if (parent != null)
            {
                StaticBatchingUtility.Combine(parent.gameObject);
            }

            _unload = Resources.UnloadUnusedAssets();
        }

        private void Update()
        {
            if (_unload == null || !_unload.isDone)
            {
                return;
            }
            _unload = null;
            Destroy(gameObject);

            if (_onComplete != null)
            {
                _onComplete();
            }
        }
    }
}
