/*
 * Loads every transport, unit and hero prefab listed by a preload-data task. As each asset
 * arrives, it passes the prefab's sound keys to the battle audio loader and records the projectile
 * types of its AttackVisualizer components. Start creates one resource handle per prefab and
 * requests them all. Each callback removes its handle from the pending list, updates Progress, and
 * fires Complete once none remain. The preload task must have finished first, since Start reads
 * its lists.
 */
using System;
using System.Collections.Generic;
using Elravan.Audio;
using Elravan.Common.Resources;
using Elravan.Log;
using Elravan.Resources;
using Evtedor.Battle.View;
using Evtedor.Common.Tasks;
using Evtedor.Initialization;
using UnityEngine;
using evtedor.battle;
using Evtedor.Battle.Visualization;

namespace Evtedor.Battle.Initialization
{
    public class LoadUnitPrefabsTask : ILoadingTask
    {
        public Action<ILoadingTask> Complete { get; set; }
        public Action<ILoadingTask> Error { get; set; }
        public int Weight { get { return 20; } }
        public float Progress { get; private set; }

        public string LoadingText { get { return null; } }
        public bool SendLoadingEvent { get; private set; }

        public string ErrorMsg { get; private set; }
        public string ErrorCode { get { return "LUP"; } }

        private readonly IBattleDataProvider _battleDataProvider;
        private readonly ExtractPreloadDataTask _preloadDataTask;

        /// <summary>
        /// Handles still waiting for their asset; callbacks remove entries as assets arrive, and
        /// Stop disposes whatever is left.
        /// </summary>
        private readonly List<IResource<GameObject>> _loaders = new List<IResource<GameObject>>();
        /// <summary>
        /// Total handle count captured before any request is made, used as the fixed denominator
        /// for Progress.
        /// </summary>
        private int _loadersCount;

        /// <summary>
        /// Projectile types found on loaded prefabs; being a set, a type shared by several prefabs
        /// is kept once. Exposed through Projectiles for the effect-manager task that receives this
        /// task.
        /// </summary>
        private readonly HashSet<BattleProjectileType> _projectiles = new HashSet<BattleProjectileType>();

        public LoadUnitPrefabsTask(IBattleDataProvider battleDataProvider, ExtractPreloadDataTask preloadDataTask)
        {
            _battleDataProvider = battleDataProvider;
            _preloadDataTask = preloadDataTask;
        }

        public IEnumerable<BattleProjectileType> Projectiles { get { return _projectiles; } }

        public void Start()
        {
            foreach (var transport in _preloadDataTask.Transports)
            {
                _loaders.Add(ResourceStorage.Instance.Get<GameObject>(transport));
            }

            foreach (var unitDefId in _preloadDataTask.UnitDefIds)
            {
                // The def must be a UnitDef; otherwise the as-cast yields null and reading prefab
                // throws.
                var def = _battleDataProvider.Defs.units.get(unitDefId) as UnitDef;
                _loaders.Add(ResourceStorage.Instance.Get<GameObject>(def.prefab));
            }

            foreach (var heroDefId in _preloadDataTask.HeroDefIds)
            {
                var heroDef = _battleDataProvider.Defs.heroes.get(heroDefId) as UnitDef;
                _loaders.Add(ResourceStorage.Instance.Get<GameObject>(heroDef.prefab));
            }

            _loadersCount = _loaders.Count;

            if (_loadersCount > 0)
            {
                // Iterate over a copy because the callbacks remove items from _loaders, which
                // would break enumeration if a callback ran synchronously inside GetAsset.
                IList<IResource<GameObject>> loaders = new List<IResource<GameObject>>(_loaders);
                foreach (var loader in loaders)
                {
                    loader.GetAsset((go) =>
                    {
                        if (go != null)
                        {
                            CollectSounds(go);

                            var visualizers = go.GetComponents<AttackVisualizer>();
                            if (visualizers != null)
                            {
                                foreach (var visualizer in visualizers)
                                {
                                    _projectiles.Add(visualizer.ProjectileType);
                                }
                            }
                        }
                        else
                        {
                            // A missing prefab is only logged; it still counts as finished below,
                            // so loading does not stall on it.
                            Tracer.LogError("prefab is null for " + loader.ResourceName, TagType.Battle);
                        }

                        if (_loaders.Contains(loader))
                        {
                            _loaders.Remove(loader);
                        }

                        // The cast applies before the division. With 4 handles and 3 still
                        // pending, Progress = 1 - 3/4 = 0.25; it reaches 1 when the last asset
                        // arrives.
                        Progress = 1 - (float) _loaders.Count/_loadersCount;
                        if (_loaders.Count == 0 && Complete != null)
                        {
                            Complete(this);
                        }
                    });
                }
            }
            else if (Complete != null)
            {
                // Nothing to load, so complete at once instead of leaving the queue waiting.
                Complete(this);
            }
        }

        /// <summary>
        /// Checks three components independently; each one present contributes its own sound list,
        /// so the same key may be passed more than once.
        /// </summary>
        private void CollectSounds(GameObject gameObject)
        {
            SkinMeshAnimator skinnedAnimator = gameObject.GetComponent<SkinMeshAnimator>();
            if (skinnedAnimator != null)
            {
                HashSet<string> keys = skinnedAnimator.GetSoundsList();
                EvtedorAudioBundleLoader.Instance.CollectBattleSounds(keys);
            }

            UnitView unitView = gameObject.GetComponent<UnitView>();
            if (unitView != null)
            {
                HashSet<string> keys = unitView.BattleAudio.GetSoundsList();
                EvtedorAudioBundleLoader.Instance.CollectBattleSounds(keys);
            }

            AudioData audioData = gameObject.GetComponent<AudioData>();
            if (audioData != null)
            {
                HashSet<string> keys = audioData.GetSoundsList();
                EvtedorAudioBundleLoader.Instance.CollectBattleSounds(keys);
            }
        }

        public void Stop()
        {
            // Only handles whose asset has not arrived yet are still in the list, so only those
            // are disposed here.
            foreach (var loader in _loaders)
            {
                loader.Dispose();
            }
            _loaders.Clear();
        }
    }
}
