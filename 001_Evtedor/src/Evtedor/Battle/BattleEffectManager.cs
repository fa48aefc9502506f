/*
 * Creates battle effects and launches projectiles from prefab ids looked up by type, reusing
 * hidden instances from pools. CreateBattleEffect and ShowHit both go through TakeFromPool and
 * Prepare, then list the effect with its pool key. Each frame, Update returns effects that have
 * been complete for _completeDelay seconds to the pool of that key. Projectiles go back to a pool
 * by projectile type from their own hit handler, which also shows the hit effect for the damage
 * type. Prepare gives every effect whatever location SetLocation stored last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Log;
using Elravan.Resources;
using evtedor.battle;
using Evtedor.Battle.Fx;
using Evtedor.Battle.View;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using UnityEngine;

namespace Evtedor.Battle
{
    /// <summary>
    /// Lives on the battle's effect manager prefab: names the prefab of each battle effect and
    /// projectile, creates effects and launches projectiles, and takes finished effects back into
    /// per-prefab pools.
    /// </summary>
    public class BattleEffectManager : MonoBehaviour
    {
        [Serializable]
        public class EffectPrefab
        {
            public BattleEffectType Type;
            public string PrefabId;
        }

        /// <summary>
        /// A projectile's own prefab, the optional particle system that draws its tail, and the
        /// effects shown where it hits, by damage type.
        /// </summary>
        [Serializable]
        public class ProjectilePrefabs
        {
            public BattleProjectileType Type;
            public string ProjectilePrefabId;
            public string ParticlesPrefabId;
            public BattleEffectDamageData[] HitEffects = new BattleEffectDamageData[0];

            public IEnumerable<string> GetResources()
            {
                // Yields only the ids that are set, e.g. a projectile with no particles prefab
                // yields just its own prefab id.
                return new[] { ProjectilePrefabId, ParticlesPrefabId }.Where(id => !string.IsNullOrEmpty(id));
            }
        }

        /// <summary>
        /// Projectiles that the location of the player's base skin draws in its own look.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<BattleProjectileType, BattleProjectileType>> SkinProjectiles =
            new Dictionary<string, Dictionary<BattleProjectileType, BattleProjectileType>>
            {
                { "halloween", new Dictionary<BattleProjectileType, BattleProjectileType> { { BattleProjectileType.ArtilleryRocket, BattleProjectileType.ArtilleryHalloweenRocket } } }
            };

        [SerializeField]
        private List<EffectPrefab> _effectPrefabs = new List<EffectPrefab>();
        [SerializeField]
        private List<ProjectilePrefabs> _projectilePrefabs = new List<ProjectilePrefabs>();
        /// <summary>
        /// A finished effect stays shown this long before it goes back to its pool, so one-shot
        /// effects get time to play.
        /// </summary>
        [SerializeField]
        private float _completeDelay = 3f;

        private string _locationId;
        private readonly List<KeyValuePair<string, BattleEffect>> _effects = new List<KeyValuePair<string, BattleEffect>>();
        private readonly Dictionary<BattleEffect, float> _completeSince = new Dictionary<BattleEffect, float>();
        private readonly Dictionary<string, Stack<BattleEffect>> _effectPools = new Dictionary<string, Stack<BattleEffect>>();
        private readonly Dictionary<BattleProjectileType, Stack<ProjectileBase>> _projectilePools = new Dictionary<BattleProjectileType, Stack<ProjectileBase>>();

        public static Dictionary<BattleProjectileType, BattleProjectileType> GetProjectileTypesSubstitutions(ISharedLogic logic, InitState initState)
        {
            var result = new Dictionary<BattleProjectileType, BattleProjectileType>();
            var skin = logic.Data.self.baseSkin;
            BaseSkinDef skinDef;
            Dictionary<BattleProjectileType, BattleProjectileType> projectiles;
            // Every link of the chain must be present (skin, active bonus, skin def, location id,
            // table entry); any missing one gives an empty map.
            if (skin != null && skin.activeSkinBonus != null && logic.Defs.baseSkins.TryGetValue(skin.activeSkinBonus, out skinDef)
                && skinDef.locationId != null && SkinProjectiles.TryGetValue(skinDef.locationId, out projectiles))
            {
                foreach (var pair in projectiles)
                {
                    // The pairs are copied into a new dictionary, so a caller changing the result
                    // leaves the static table as it is.
                    result[pair.Key] = pair.Value;
                }
            }
            return result;
        }

        public void SetLocation(string locationId)
        {
            _locationId = locationId;
        }

        public string GetEffectPrefab(BattleEffectType type)
        {
            // The first entry of a type wins if two share it; null when there is none, which
            // CreateBattleEffect logs as an error.
            var link = _effectPrefabs.FirstOrDefault(e => e.Type == type);
            return link != null ? link.PrefabId : null;
        }

        public ProjectilePrefabs GetProjectilePrefabs(BattleProjectileType type)
        {
            // Null when no entry has this type; LaunchProjectile then logs an error and launches
            // nothing.
            return _projectilePrefabs.FirstOrDefault(p => p.Type == type);
        }

        /// <summary>
        /// Sounds of the hit effects this prefab holds itself; the loaded effect prefabs add theirs.
        /// </summary>
        public HashSet<string> GetSoundsList()
        {
            var sounds = new HashSet<string>();
            foreach (var projectile in _projectilePrefabs)
            {
                // Hit entries with no effect prefab are skipped, and sounds named by several
                // effects collapse into one entry of the set.
                foreach (var hit in projectile.HitEffects.Where(h => h._damagEffect != null))
                {
                    sounds.UnionWith(hit._damagEffect.GetSoundsList());
                }
            }
            return sounds;
        }

        public BattleEffect CreateBattleEffect(BattleEffectType type, Vector3 position, State state, Dictionary<int, MapItem> mapItems,
            Dictionary<int, UnitView> units, haxe.root.Array args, evtedor.battle.actions.Action def = null)
        {
            var prefabId = GetEffectPrefab(type);
            if (string.IsNullOrEmpty(prefabId))
            {
                Tracer.LogError("No prefab for battle effect " + type, TagType.Battle);
                return null;
            }

            // Effects pool by prefab id, so only an earlier instance of the same prefab can be
            // reused here; with an empty pool a new instance is made under this object.
            BattleEffect effect = TakeFromPool(prefabId);
            if (effect == null)
            {
                var prefab = ResourceStorage.Instance.Get<GameObject>(prefabId).Asset;
                effect = Instantiate(prefab, transform).GetComponent<BattleEffect>();
            }
            Prepare(effect, position, state, mapItems, units, args, def);
            // Listed with its pool key so Update can later return it to the pool it came from.
            _effects.Add(new KeyValuePair<string, BattleEffect>(prefabId, effect));
            return effect;
        }

        public void StopEffect(int id)
        {
            // The matches are copied first, so the loop does not enumerate _effects itself; every
            // listed effect with that id is stopped, and none if no id matches.
            foreach (var pair in _effects.Where(e => e.Value.Id == id).ToList())
            {
                pair.Value.StopEffect();
            }
        }

        public void LaunchProjectile(Vector3 from, Vector3 to, int hitDelay, BattleProjectileType type, BattleEffectDamageType damageType, haxe.root.Array args = null)
        {
            var prefabs = GetProjectilePrefabs(type);
            if (prefabs == null)
            {
                Tracer.LogError("No prefabs for projectile " + type, TagType.Battle);
                return;
            }

            ProjectileBase projectile = null;
            Stack<ProjectileBase> pool;
            // A pooled projectile of the same type is reused and shown again; otherwise a new one
            // is made from the prefab.
            if (_projectilePools.TryGetValue(type, out pool) && pool.Count > 0)
            {
                projectile = pool.Pop();
                projectile.gameObject.SetActive(true);
            }
            else
            {
                var prefab = ResourceStorage.Instance.Get<GameObject>(prefabs.ProjectilePrefabId).Asset;
                projectile = Instantiate(prefab, transform).GetComponent<ProjectileBase>();
            }
            projectile.transform.position = from;

            // A reused projectile that already reports particles keeps them, so the particle
            // prefab is instantiated only for a projectile without them.
            if (!projectile.IsParticlesInited && !string.IsNullOrEmpty(prefabs.ParticlesPrefabId))
            {
                var particles = ResourceStorage.Instance.Get<GameObject>(prefabs.ParticlesPrefabId).Asset;
                projectile.SetParticles(Instantiate(particles, transform).GetComponent<ProjectileParticleSystem>());
            }

            // Declared before it is assigned so the handler can remove itself; each launch adds
            // one handler, and removing it on hit keeps a reused projectile from running an
            // earlier launch's handler again.
            Action onHit = null;
            onHit = () =>
            {
                projectile.OnHit -= onHit;
                ShowHit(prefabs, damageType, to, args);
                // A projectile whose Reuse is false is neither hidden nor pooled here.
                if (projectile.Reuse)
                {
                    projectile.gameObject.SetActive(false);
                    if (!_projectilePools.ContainsKey(type))
                    {
                        _projectilePools[type] = new Stack<ProjectileBase>();
                    }
                    _projectilePools[type].Push(projectile);
                }
            };
            // The handler is attached before Init and Launch, so it is in place however soon the
            // hit is raised.
            projectile.OnHit += onHit;
            projectile.Init(from, to, hitDelay);
            projectile.Launch();
        }

        private void ShowHit(ProjectilePrefabs prefabs, BattleEffectDamageType damageType, Vector3 position, haxe.root.Array args)
        {
            // The first hit entry for the damage type is used; with no entry, or one with no
            // effect, nothing is shown.
            var hit = prefabs.HitEffects.FirstOrDefault(h => h._damageType == damageType);
            if (hit == null || hit._damagEffect == null)
            {
                return;
            }
            // Hit effects pool by projectile type and damage type, e.g. ArtilleryRocket with
            // damage type D gives the key "ArtilleryRocket/D", apart from the prefab-id pools of
            // CreateBattleEffect.
            var key = prefabs.Type + "/" + damageType;
            var effect = TakeFromPool(key) ?? Instantiate(hit._damagEffect, transform);
            // Hit effects get only position, location and args; state, map items, units and action
            // stay null.
            Prepare(effect, position, null, null, null, args, null);
            _effects.Add(new KeyValuePair<string, BattleEffect>(key, effect));
            // Hit effects are started here, while CreateBattleEffect only returns its effect and
            // does not start it.
            effect.StartEffect();
        }

        private void Prepare(BattleEffect effect, Vector3 position, State state, Dictionary<int, MapItem> mapItems,
            Dictionary<int, UnitView> units, haxe.root.Array args, evtedor.battle.actions.Action def = null)
        {
            effect.transform.position = position;
            effect.SetLocation(_locationId);
            if (mapItems != null)
            {
                effect.SetMapItems(mapItems);
            }
            if (units != null)
            {
                effect.SetUnits(units);
            }
            // Damage effects take the args through InitDamageEffect before the common Init runs.
            var damageEffect = effect as IDamageBattleEffect;
            if (damageEffect != null)
            {
                damageEffect.InitDamageEffect(args);
            }
            effect.Init(state, args, def);
        }

        private BattleEffect TakeFromPool(string key)
        {
            Stack<BattleEffect> pool;
            if (!_effectPools.TryGetValue(key, out pool) || pool.Count == 0)
            {
                return null;
            }
            var effect = pool.Pop();
            // The effect is reset before its object is shown again.
            effect.ResetEffect();
            effect.gameObject.SetActive(true);
            return effect;
        }

        private void Update()
        {
            // Walks backwards so RemoveAt does not shift an item that is still to be visited.
            for (int i = _effects.Count - 1; i >= 0; i--)
            {
                var effect = _effects[i].Value;
                // An effect whose object was destroyed compares equal to null in Unity; it is
                // dropped from the list, not pooled.
                if (effect == null)
                {
                    _effects.RemoveAt(i);
                    continue;
                }
                if (!effect.IsComplete)
                {
                    // An effect that is no longer complete loses its timer, so its wait starts
                    // again the next time it completes.
                    _completeSince.Remove(effect);
                    continue;
                }
                float since;
                if (!_completeSince.TryGetValue(effect, out since))
                {
                    // The first frame an effect is seen complete only starts its timer, e.g.
                    // complete at 10 s with a 3 s delay, it is pooled on the first frame at or
                    // after 13 s.
                    _completeSince[effect] = Time.time;
                    continue;
                }
                if (Time.time - since < _completeDelay)
                {
                    continue;
                }
                // Back to its pool, hidden, until the same prefab is asked for again.
                _completeSince.Remove(effect);
                effect.gameObject.SetActive(false);
                // A key's pool is made the first time an effect goes back to it.
                if (!_effectPools.ContainsKey(_effects[i].Key))
                {
                    _effectPools[_effects[i].Key] = new Stack<BattleEffect>();
                }
                _effectPools[_effects[i].Key].Push(effect);
                _effects.RemoveAt(i);
            }
        }
    }
}
