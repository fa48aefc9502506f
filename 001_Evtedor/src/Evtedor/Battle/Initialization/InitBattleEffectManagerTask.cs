/*
 * Loads the battle effect manager prefab, then finds and preloads the effect and projectile
 * prefabs the coming battle may need. Start requests the manager asset, and its callback
 * instantiates the manager. The callback then asks the manager for prefab ids per action, battle
 * type, hero ability effect and projectile, and queues a resource loader for each resource found
 * in _loaders. Each loader's callback collects sounds, removes itself and updates Progress, and
 * Complete fires once the list is empty. The preload data, unit prefab and map item tasks must
 * have finished first, since their collected ids, battle types and projectile sets are read here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common.Resources;
using Elravan.Log;
using Elravan.Resources;
using Evtedor.Battle.Fx;
using Evtedor.Initialization;
using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Battle.Initialization
{
	public class InitBattleEffectManagerTask : ILoadingTask
	{
		public Action<ILoadingTask> Complete { set; get; }
		public Action<ILoadingTask> Error { set; get; }
		public int Weight { get { return 10; } }
		public string ErrorMsg { get; private set; }
		public float Progress { get; private set; }
		public string LoadingText { get { return null; } }
		public bool SendLoadingEvent { get; private set; }
		public string ErrorCode { get { return "BEM"; } }

		/// <summary>
		/// Set once the manager prefab is instantiated, and null before that or if the asset came
		/// back null. The battle setup task reads it to build the visualizer.
		/// </summary>
		public BattleEffectManager EffectManager { get; private set; }

		private IResource<GameObject> _effectManagerResource;
		/// <summary>
		/// Loaders still pending. Entries are removed as their assets arrive, so the number left
		/// drives Progress and completion.
		/// </summary>
		private readonly List<IResource<GameObject>> _loaders = new List<IResource<GameObject>>();

		private readonly ExtractPreloadDataTask _preloadDataTask;
		private readonly LoadUnitPrefabsTask _loadUnitsTask;
		private readonly LoadMapItemPrefabsTask _loadMapItemPrefabsTask;
		private readonly lanvetor.evtedor.defData.DefData _defs;
		/// <summary>
		/// Maps a projectile type to the type whose prefabs are loaded in its place. The caller may
		/// pass null, and Start then computes the map.
		/// </summary>
		private Dictionary<BattleProjectileType, BattleProjectileType> _projectileTypesSubstitution;

		private ISharedLogic _logic;

		private IBattleDataProvider _battleDataProvider;

		/// <summary>
		/// Number of loaders when loading began, used as the denominator of Progress.
		/// </summary>
		private int _loadersCount;

		public InitBattleEffectManagerTask(ISharedLogic logic, IBattleDataProvider provider, ExtractPreloadDataTask preloadDataTask, LoadUnitPrefabsTask loadUnitsTask, LoadMapItemPrefabsTask loadMapItemPrefabsTask, lanvetor.evtedor.defData.DefData defs,
			Dictionary<BattleProjectileType, BattleProjectileType> projectileTypesSubstitution)
		{
			_projectileTypesSubstitution = projectileTypesSubstitution;

			_logic = logic;
			_battleDataProvider = provider;
			_preloadDataTask = preloadDataTask;
			_loadUnitsTask = loadUnitsTask;
			_loadMapItemPrefabsTask = loadMapItemPrefabsTask;
			_defs = defs;
		}

		public void Start()
		{
			// A map given by the caller is used as is. Otherwise it is derived from the shared
			// logic and the battle's initial state.
			if (_projectileTypesSubstitution == null)
			{
				_projectileTypesSubstitution = BattleEffectManager.GetProjectileTypesSubstitutions(_logic, _battleDataProvider.InitState);
			}

			_effectManagerResource = ResourceStorage.Instance.Get<GameObject>("BattleEffectManager");
			// Loading continues asynchronously in OnEffectManagerLoaded, and Complete or Error is
			// raised from there, not from Start.
			_effectManagerResource.GetAsset(OnEffectManagerLoaded);
		}

		public void Stop()
		{
			// Releases the manager resource and clears the field, so a second Stop does nothing.
			if (_effectManagerResource != null)
			{
				_effectManagerResource.Dispose();
				_effectManagerResource = null;
			}
		}

		private void OnEffectManagerLoaded(UnityEngine.Object effectManager)
		{
			// A null asset means the manager could not be loaded, so the task reports Error and
			// queues nothing.
			if (effectManager != null)
			{
				GameObject managerObject = UnityEngine.Object.Instantiate(effectManager) as GameObject;

				GameObjectManager.Instance.MoveToParent(GoType.Battle, managerObject.transform);

				// The helper calls below read EffectManager, so it must be assigned before any of
				// them run.
				EffectManager = managerObject.GetComponent<BattleEffectManager>();

				var resourceStorage = ResourceStorage.Instance;

				var soundsList = EffectManager.GetSoundsList();
				Elravan.Audio.EvtedorAudioBundleLoader.Instance.CollectBattleSounds(soundsList);


				foreach (var actionDefId in _preloadDataTask.ActionDefIds)
				{
					// Two action ids need a status effect on top of the action's own visual:
					// "enrage" adds AttackIncrease and "freeze" adds DamageStun.
					switch (actionDefId)
					{
						case "enrage":
							AddBattleEffectResource(BattleEffectType.AttackIncrease);
							break;
						case "freeze":
							AddBattleEffectResource(BattleEffectType.DamageStun);
							break;
					}

					// An id that BattleAction.Create cannot build gives null and adds nothing
					// more.
					var action = BattleAction.Create(actionDefId);

					if (action != null)
					{
						var actionPrefabId = EffectManager.GetEffectPrefab(action.Effect);
						if (!string.IsNullOrEmpty(actionPrefabId))
						{
							// Every resource in the bundle holding the effect prefab is queued,
							// not only the prefab itself.
							var bundleName = resourceStorage.GetBundleByResourceName(actionPrefabId);

							var resourcesList = resourceStorage.GetBundleResourcesList(bundleName);

							foreach (var resource in resourcesList)
							{
								_loaders.Add(resourceStorage.Get<GameObject>(resource));
							}
						}
						if (action.Projectile != BattleProjectileType.None)
						{
							AddProjectileResources(action.Projectile);
						}
					}

				}

				// Battle types come from both the preload data and the map objects, so effects
				// tied to either source are covered.
				var effectTypes = _preloadDataTask.BattleTypes.Concat(_loadMapItemPrefabsTask.BattleTypes);

				foreach (var effectType in effectTypes)
				{
					foreach (var battleEffectType in BattleTypeEffect.GetEffects(effectType))
					{
						AddBattleEffectResource(battleEffectType);
					}
				}

				foreach (var effect in _preloadDataTask.HeroAbilityEffects)
				{
					foreach (var battleEffectType in GetHeroAbilityEffect(effect))
					{
						AddBattleEffectResource(battleEffectType);
					}
				}

				// Projectile types found on unit prefabs and on map item prefabs are resolved
				// through the substitution map before loading.
				foreach (var projectile in _loadUnitsTask.Projectiles)
				{
					AddProjectileResources(projectile);
				}

				foreach (var projectile in _loadMapItemPrefabsTask.Projectiles)
				{
					AddProjectileResources(projectile);
				}

				// Fixed once all queuing is done, since later removals shrink _loaders but not
				// this total. Example: with 8 loaders and 2 done, Progress = 1 - 6/8 = 0.25.
				_loadersCount = _loaders.Count;

				if (_loadersCount > 0)
				{
					// A copy is iterated because a callback that runs at once would remove from
					// _loaders while it is being enumerated, which throws.
					var resources = new List<IResource<GameObject>>(_loaders);

					foreach (var resoure in resources)
					{
						// Copied into a local so each callback captures its own loader.
						var loader = resoure;

						loader.GetAsset(go =>
						{
							if (go != null)
							{
								BattleEffect battleEffect = go.GetComponent<BattleEffect>();
								if (battleEffect != null)
								{
									Elravan.Audio.EvtedorAudioBundleLoader.Instance.CollectBattleSounds(battleEffect.GetSoundsList());
								}
							}
							else
							{
								// A failed load is logged but still counted as done, so a missing
								// prefab does not keep the task from completing.
								Tracer.LogError("prefab is null for " + loader.ResourceName, TagType.RESOURCES);
							}

							if (_loaders.Contains(loader))
							{
								_loaders.Remove(loader);
							}

							Progress = 1.0f - _loaders.Count / (float)_loadersCount;

							if (_loaders.Count == 0)
							{
								if (Complete != null)
								{
									Complete(this);
								}
							}
						});
					}
				}
				else if (Complete != null)
				{
					// Nothing to preload, so the task completes at once.
					Complete(this);
				}
			}
			else if (Error != null)
			{
				Error(this);
			}
		}

		/// <summary>
		/// Maps a hero ability effect definition to the battle effect types whose prefabs it needs.
		/// Fields are checked in order and the first non-null one decides, so a definition with
		/// several fields set gets only the first match. A definition with none set gives an empty
		/// array.
		/// </summary>
		private BattleEffectType[] GetHeroAbilityEffect(string effectId)
		{
			var def = _defs.heroAbilityEffects[effectId];

			if (def.effect.hitHeal != null)
			{
				return new[] { BattleEffectType.HitHeal };
			}
			if (def.effect.buildingShield != null)
			{
				return new[] { BattleEffectType.BuildingShield, BattleEffectType.BuildingShieldActive };
			}
			if (def.effect.buildingHitHeal != null)
			{
				return new[] { BattleEffectType.HitHeal };
			}
			if (def.effect.boostMedkit != null)
			{
				return new[] { BattleEffectType.ArmorIncrease };
			}
			if (def.effect.boostFreeze != null)
			{
				return new[] { BattleEffectType.ArmorDecrease };
			}
			if (def.effect.crit != null)
			{
				return new[] { BattleEffectType.Crit };
			}
			if (def.effect.damageStun != null)
			{
				return new[] { BattleEffectType.DamageStun };
			}
			if (def.effect.reflectDamage != null)
			{
				return new[] { BattleEffectType.ReflectDamage };
			}
			if (def.effect.damageMissChance != null)
			{
				return new[] { BattleEffectType.MissChance, BattleEffectType.Miss };
			}
			if (def.effect.boostArtillery != null)
			{
				return new[] { BattleEffectType.MissChance, BattleEffectType.Miss };
			}
			if (def.effect.evasion != null)
			{
				return new[] { BattleEffectType.Evade };
			}
			if (def.effect.splash != null)
			{
				return new[] { BattleEffectType.Splash };
			}
			if (def.effect.buildingActionArmor != null)
			{
				return new[] { BattleEffectType.ActionArmorIncrease };
			}
			if (def.effect.resurrection != null)
			{
				return new[] { BattleEffectType.ResurrectActive, BattleEffectType.Resurrect, BattleEffectType.ResurrectHeal };
			}
			if (def.effect.berserk != null || def.effect.buildingAttackBoost != null)
			{
				return new[] { BattleEffectType.AttackIncrease };
			}
			if (def.effect.boostParatroops != null || def.effect.damageAttackSlow != null)
			{
				return new[] { BattleEffectType.AttackDecrease };
			}

			return new BattleEffectType[0];
		}

		/// <summary>
		/// Queues every resource in the bundle that holds this effect type's prefab. A type with no
		/// prefab id in the manager adds nothing.
		/// </summary>
		private void AddBattleEffectResource(BattleEffectType effectType)
		{
			var prefabId = EffectManager.GetEffectPrefab(effectType);
			if (!string.IsNullOrEmpty(prefabId))
			{
				var bundleName = ResourceStorage.Instance.GetBundleByResourceName(prefabId);

				var resourcesList = ResourceStorage.Instance.GetBundleResourcesList(bundleName);

				foreach (var resource in resourcesList)
				{
					_loaders.Add(ResourceStorage.Instance.Get<GameObject>(resource));
				}

			}
		}

		private void AddProjectileResources(BattleProjectileType projectile)
		{
			// Example: if the map sends type A to type B, B's prefabs are loaded. A type not in
			// the map, or a null map, loads its own prefabs.
			var actionProjectile = (_projectileTypesSubstitution != null && _projectileTypesSubstitution.ContainsKey(projectile))
				? _projectileTypesSubstitution[projectile]
				: projectile;

			var prefabs = EffectManager.GetProjectilePrefabs(actionProjectile);
			// A null prefab set means the manager has none for this type, and the type is skipped.
			if (prefabs != null)
			{
				foreach (var resource in prefabs.GetResources())
				{
					_loaders.Add(ResourceStorage.Instance.Get<GameObject>(resource));
				}
			}
		}
	}
}
