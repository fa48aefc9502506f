/*
 * Walks the battle's initial map objects, works out which prefabs each distinct definition, level
 * and state combination needs, and loads each prefab id once. The results go into a nested
 * MapItemPrefabs table keyed by definition id, level and state, along with the distinct battle
 * types. As prefabs arrive, their sounds are collected and attack visualizers add projectile
 * types. Sniper towers add a loader for their unit prefab, so the set of pending loads can grow
 * mid-run. Complete fires once no loaders remain, and BattleTypes and Projectiles are read
 * afterwards by the effect manager task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common.Resources;
using Elravan.Log;
using Elravan.Resources;
using Evtedor.Initialization;
using Evtedor.Models;
using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Battle.Initialization
{
	public class LoadMapItemPrefabsTask : ILoadingTask
	{
		public Action<ILoadingTask> Complete { set; get; }
		public Action<ILoadingTask> Error { set; get; }

		public int Weight { get { return 20; } }
		public float Progress { get; private set; }
		public string LoadingText { get { return null; } }
		public bool SendLoadingEvent { get; private set; }
		public string ErrorMsg { get; private set; }
		public string ErrorCode { get { return "LMIP"; } }

		public IEnumerable<BattleProjectileType> Projectiles
		{
			get { return _projectiles; }
		}
		/// <summary>
		/// Keyed by object definition id, then level, then state. Each leaf holds the main, extra
		/// and destroyed prefab ids for that combination.
		/// </summary>
		public Dictionary<string, Dictionary<int, Dictionary<string, MapItemPrefabs>>> MapItemPrefabs { get; private set; }
		public IEnumerable<string> BattleTypes { get; private set; }

		private readonly IBattleDataProvider _battleDataProvider;
		private int _loadersCount;

		/// <summary>
		/// Pending loaders keyed by prefab id, so each prefab is requested only once. Entries are
		/// removed as their assets arrive.
		/// </summary>
		private readonly Dictionary<string, IResource<GameObject>> _loaders = new Dictionary<string, IResource<GameObject>>();
		/// <summary>
		/// A set, so a projectile type shared by many prefabs is recorded only once.
		/// </summary>
		private readonly HashSet<BattleProjectileType> _projectiles = new HashSet<BattleProjectileType>();

		public LoadMapItemPrefabsTask(IBattleDataProvider battleDataProvider)
		{
			_battleDataProvider = battleDataProvider;
		}

		public void Start()
		{
			var mapItems = new Dictionary<string, Dictionary<int, Dictionary<string, MapItemPrefabs>>>();

			var battleTypes = new List<string>();

			for (var i = 0; i < _battleDataProvider.InitState.objects.length; i++)
			{
				var objectState = (evtedor.battle.ObjectState)_battleDataProvider.InitState.objects[i];
				if (!mapItems.ContainsKey(objectState.def))
				{
					mapItems[objectState.def] = new Dictionary<int, Dictionary<string, MapItemPrefabs>>();
				}

				if (!mapItems[objectState.def].ContainsKey(objectState.level))
				{
					mapItems[objectState.def][objectState.level] = new Dictionary<string, MapItemPrefabs>();
				}

				// An object that repeats an already seen definition, level and state triple is
				// skipped, because its prefabs are already queued.
				if (mapItems[objectState.def][objectState.level].ContainsKey(objectState.state))
				{
					continue;
				}

				var mapObjectDef = _battleDataProvider.Defs.objects.get(objectState.def) as evtedor.battle.MapObjectDef;

				if (!battleTypes.Contains(mapObjectDef.battleType))
				{
					battleTypes.Add(mapObjectDef.battleType);
				}

				var levelDef = mapObjectDef.levels.get(objectState.level) as evtedor.battle.MapObjectLevelDef;

				string prefab;
				string extraPrefab;

				// A level with per-state definitions takes its prefab and extra prefab from the
				// state. Otherwise the level's single prefab is used and there is no extra prefab.
				if (levelDef.states != null)
				{
					var state = levelDef.states.get(objectState.state) as evtedor.battle.MapObjectStateDef;

					prefab = state.prefab;
					extraPrefab = state.extraPrefab;
				}
				else
				{
					prefab = levelDef.prefab;
					extraPrefab = null;
				}

				var mapId = _battleDataProvider.InitState.mapId;
				var mapDef = _battleDataProvider.Defs.maps.@get(mapId) as evtedor.battle.MapDef;
				// Obstacle prefab ids are rewritten for the map's terrain type, and the rewritten
				// id is the one both loaded and stored.
				if (mapObjectDef.battleType == "Obstacle")
				{
					prefab = ObstacleModel.GetModifiedPrefabId(prefab, mapDef.terrainType);
				}

				AddLoader(prefab);
				if (extraPrefab != null)
				{
					AddLoader(extraPrefab);
				}

				if (mapObjectDef.destroyedPrefab != null)
				{
					AddLoader(mapObjectDef.destroyedPrefab);
				}

				mapItems[objectState.def][objectState.level].Add(objectState.state, new MapItemPrefabs(prefab, extraPrefab, mapObjectDef.destroyedPrefab));
			}

			MapItemPrefabs = mapItems;
			BattleTypes = battleTypes;

			// Counts the distinct prefab ids queued above. AddLoader raises it later when towers
			// add unit prefabs.
			_loadersCount = _loaders.Count;

			if (_loadersCount > 0)
			{
				// Iterates a copy because callbacks remove from _loaders, and may add to it, which
				// would break enumeration of the live collection.
				var resources = new List<IResource<GameObject>>(_loaders.Values);

				foreach (var resoure in resources)
				{
					var loader = resoure;
					loader.GetAsset(go =>
						{
							OnLoaded(go, loader);
						});
				}
			}
			else if (Complete != null)
			{
				Complete(this);
			}
		}

		public void Stop()
		{
			foreach (var kvp in _loaders)
			{
				kvp.Value.Dispose();
			}
			_loaders.Clear();
		}

		/// <summary>
		/// Returns the pending loader if the id already has one. Otherwise it creates a loader and
		/// raises the Progress denominator, and the caller starts the loader with GetAsset.
		/// </summary>
		private IResource<GameObject> AddLoader(string prefabId)
		{
			if (_loaders.ContainsKey(prefabId))
			{
				return _loaders[prefabId];
			}
			var loader = ResourceStorage.Instance.Get<GameObject>(prefabId);
			_loaders.Add(prefabId, loader);
			_loadersCount++;

			return loader;
		}

		private void OnLoaded(GameObject go, IResource<GameObject> loader)
		{
			if (go != null)
			{
				CollectSounds(go);

				var attackVisualizer = go.GetComponent<AttackVisualizer>();
				if (attackVisualizer != null)
				{
					_projectiles.Add(attackVisualizer.ProjectileType);
				}

				var mapItem = go.GetComponent<View.MapItem>();
				if (mapItem != null)
				{
					var sniperTower = mapItem as View.SniperTower;
					if (sniperTower != null)
					{
						// The unit prefab is queued and started before the tower's own loader is
						// removed below, so _loaders does not empty early while the unit is
						// pending. Example: with 2 pending out of 3, a tower arriving makes it 3
						// pending out of 4, then removes itself, giving Progress = 1 - 2/4 = 0.5.
						if (!_loaders.ContainsKey(sniperTower.BattleUnitPrefabId))
						{
							var unitLoader = AddLoader(sniperTower.BattleUnitPrefabId);
							unitLoader.GetAsset(towerUnit => OnLoaded(towerUnit, unitLoader));
						}
					}
				}

			}
			else
			{
				// A null asset is logged and still counted as finished.
				Tracer.LogError("prefab is null for " + loader.ResourceName, TagType.RESOURCES);
			}

			if (_loaders.ContainsValue(loader))
			{
				// Removal goes by value because the callback holds only the loader, not its key.
				_loaders.Remove(_loaders.First(kvp => kvp.Value == loader).Key);
			}

			Progress = 1.0f - _loaders.Count / (float)_loadersCount;

			if (_loaders.Count == 0)
			{
				if (Complete != null)
				{
					Complete(this);
				}
			}
		}

		/// <summary>
		/// Registers battle sounds from any of three optional components on the prefab root, each
		/// one found handled separately.
		/// </summary>
		private void CollectSounds(GameObject gameObject)
		{
			var viewData = gameObject.GetComponent<Evtedor.Common.ViewData>();

			if (viewData != null)
			{
				var soundsList = viewData.BattleAudio.GetSoundsList();
				Elravan.Audio.EvtedorAudioBundleLoader.Instance.CollectBattleSounds(soundsList);
			}

			var tasksAudio = gameObject.GetComponent<Evtedor.Common.Tasks.AudioData>();
			if (tasksAudio != null)
			{
				var soundsList = tasksAudio.GetSoundsList();
				Elravan.Audio.EvtedorAudioBundleLoader.Instance.CollectBattleSounds(soundsList);
			}

			var animator = gameObject.GetComponent<Evtedor.Battle.Visualization.SkinMeshAnimator>();
			if (animator != null)
			{
				var soundsList = animator.GetSoundsList();
				Elravan.Audio.EvtedorAudioBundleLoader.Instance.CollectBattleSounds(soundsList);
			}
		}
	}
}
