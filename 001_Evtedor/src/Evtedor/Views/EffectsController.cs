/*
 * Spawns pooled effect prefabs attached to parent transforms and tracks at most one live effect
 * per parent and effect type. Prefab names and parents come from an IEffectDataProvider, and one
 * GameObjectPool is kept per prefab name, created on first use. Creating an effect replaces any
 * effect of the same type on that parent. Effects with a SelfDestruction component are returned to
 * the pool by a timer instead. ShowEffects toggles one type on all parents and remembers the value
 * for effects created later, and Dispose releases every effect and clears the pools.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Log;
using Evtedor.Fx;
using UnityEngine;

namespace Evtedor.Views.Behaviours {
    public class EffectsController : IDisposable {
        /// <summary>
        /// Pairs a live effect with the pool it came from and its optional release timer.
        /// </summary>
        private class EffectInstance {
            private Timer _destroyTimer;
            public EffectInstance(GameObject effect, GameObjectPool pool, Timer destroyTimer = null) {
                Effect = effect;
                Pool = pool;
                DestroyTimer = destroyTimer;
            }

            public GameObject Effect { get; private set; }
            public GameObjectPool Pool { get; private set; }

            public Timer DestroyTimer {
                get {
                    return _destroyTimer;
                }
                private set {
                    _destroyTimer = value;
                }
            }

            /// <summary>
            /// Stops the release timer, if any, and then returns the object to its own pool.
            /// </summary>
            public void Release() {
                if (DestroyTimer != null)
                    Timer.DestroyTimer(ref _destroyTimer);

                _destroyTimer = null;
                Pool.Release(this.Effect);
            }
        }

        readonly Dictionary<string, GameObjectPool> _pools = new Dictionary<string, GameObjectPool>();
        /// <summary>
        /// Maps each parent transform to its effect types, and each type to its live instance.
        /// </summary>
        readonly Dictionary<Transform, Dictionary<EffectType, EffectInstance>> _effects = new Dictionary<Transform, Dictionary<EffectType, EffectInstance>>();
        /// <summary>
        /// Last visibility passed to ShowEffects for each type, applied to effects created
        /// afterwards.
        /// </summary>
        readonly Dictionary<EffectType, bool> _deferredValues = new Dictionary<EffectType, bool>();

        public void CreateEffect(IEffectDataProvider owner, EffectType type, Action<GameObject> callback = null) {
            var effectName = owner.GetPrefabName(type);
            var dockTo = owner.GetParent(type);

            if (string.IsNullOrEmpty(effectName) || dockTo == null) {
                Tracer.LogError("Failed to create effect for " + type + ". EffectName or EffectParent is null", TagType.Loading);
                return;
            }

            if (!_pools.ContainsKey(effectName))
                _pools[effectName] = new GameObjectPool(effectName, false);

            var pool = _pools[effectName];

            // The rest runs in the pool's callback, once an object is available.
            pool.Get(effect => {
                // Any existing effect of this type on the same parent is released first, so the
                // new one replaces it.
                DestroyEffect(dockTo, type);

                effect.transform.SetParent(dockTo);
                effect.transform.localPosition = Vector3.zero;

                var selfDestruct = effect.GetComponent<SelfDestruction>();
                Timer destroyTimer = null;
                if (selfDestruct != null) {
                    // The component is disabled, and its time is reused for a timer that releases
                    // the effect through DestroyEffect, which returns it to the pool.
                    selfDestruct.enabled = false;
                    destroyTimer = Timer.Create(selfDestruct.Time, () => DestroyEffect(dockTo, type));
                }

                if (!_effects.ContainsKey(dockTo))
                    _effects.Add(dockTo, new Dictionary<EffectType, EffectInstance>());

                // Applies the visibility stored by ShowEffects for this type, if one was set.
                if (!_effects[dockTo].ContainsKey(type) && _deferredValues.ContainsKey(type))
                    effect.SetActive(_deferredValues[type]);

                _effects[dockTo][type] = new EffectInstance(effect, pool, destroyTimer);

                if(callback != null)
                    callback(effect);
            });
        }

        /// <summary>
        /// Releases all of the owner's effects, while the owner's now empty entry stays.
        /// </summary>
        public void DestroyEffects(Transform owner) {
            if (!_effects.ContainsKey(owner))
                return;

            foreach (var effectInstance in _effects[owner].Values)
                effectInstance.Release();

            _effects[owner].Clear();
        }

        public void DestroyEffect(Transform owner, EffectType type) {
            if (!_effects.ContainsKey(owner))
                return;

            if (!_effects[owner].ContainsKey(type))
                return;

            _effects[owner][type].Release();
            _effects[owner].Remove(type);
        }

        public void ShowEffects(bool show, EffectType type) {
            _deferredValues[type] = show;
            foreach (var pair in _effects) {
                // Skips parents whose Unity objects have been destroyed.
                if (pair.Key == null)
                    continue;

                var instances = pair.Value;
                if (!instances.ContainsKey(type))
                    continue;

                var instance = instances[type];
                if (instance != null)
                    instance.Effect.SetActive(show);
            }
        }

        /// <summary>
        /// True only when the effect object exists and is active in the hierarchy, so an effect
        /// hidden by ShowEffects counts as absent.
        /// </summary>
        public bool HasEffect(Transform owner, EffectType type) {
            if (!_effects.ContainsKey(owner))
                return false;

            if (!_effects[owner].ContainsKey(type))
                return false;

            return _effects[owner][type].Effect != null && _effects[owner][type].Effect.activeInHierarchy;
        }

        public void Dispose() {
            // Iterates over a copy of the keys.
            foreach (Transform owner in new List<Transform>(_effects.Keys))
                DestroyEffects(owner);
            _effects.Clear();

            foreach (var pool in _pools.Values)
                pool.Clear();
            _pools.Clear();

            _deferredValues.Clear();
        }
    }
}
