/*
 * Loads and instantiates the location prefab named by the map definition for the initial state's
 * map id. It exposes the location's level data, lightmap data and level event handler to later
 * tasks. An unknown map id or a null prefab raises Error, while a prefab that cannot be
 * instantiated throws.
 */
using System;
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Common;
using Evtedor.Initialization;
using UnityEngine;
using Grid = Evtedor.Views.Common.Grid;

namespace Evtedor.Battle.Initialization
{
	public class LoadLocationTask : ILoadingTask
	{
		public Action<ILoadingTask> Complete { set; get; }
		public Action<ILoadingTask> Error { set; get; }

		public int Weight { get { return 10; } }
		public float Progress { get { return -1; } }
		public string LoadingText { get { return null; } }
		public bool SendLoadingEvent { get; private set; }
		public string ErrorMsg { get; private set; }
		public string ErrorCode { get { return "LL"; } }

		public GameObject Location { get; private set; }
		public LevelData LevelData { get; private set; }
		public PrefabLightmapData LightmapSettings { get; private set; }
		public Evtedor.Views.Behaviours.LevelEventHandler LevelEventHandler { get; private set; }

		private IResource<GameObject> _locationResource;
		private readonly IBattleDataProvider _battleDataProvider;

		public LoadLocationTask(IBattleDataProvider battleDataProvider)
		{
			_battleDataProvider = battleDataProvider;
		}

		public void Start()
		{
			var mapId = _battleDataProvider.InitState.mapId;
			// Checked first so that a missing map definition reports Error instead of reaching the
			// lookup below.
			if (_battleDataProvider.Defs.maps.exists(mapId))
			{
				var mapDef = _battleDataProvider.Defs.maps.@get(mapId) as evtedor.battle.MapDef;

				_locationResource = ResourceStorage.Instance.Get<GameObject>(mapDef.prefab);
				// Complete or Error is raised later, from OnLocationLoaded.
				_locationResource.GetAsset(OnLocationLoaded);
			}
			else if (Error != null)
			{
				Error(this);
			}
		}

		public void Stop()
		{
			if (_locationResource != null)
			{
				_locationResource.Dispose();
				_locationResource = null;
			}
		}

		private void OnLocationLoaded(GameObject prefab)
		{
			if (prefab != null)
			{
				// Placed at the world origin with no rotation, then parented under the battle
				// root.
				Location = UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);

				if (Location == null)
				{
					throw new Exception("Can't instantiate location prefab");
				}

				GameObjectManager.Instance.MoveToParent(GoType.Battle, Location.transform);

				// Lightmap and level data are read from the root only, while the event handler and
				// grid may be on the root or on any child.
				LightmapSettings = Location.GetComponent<PrefabLightmapData>();
				LevelData = Location.GetComponent<LevelData>();
				LevelEventHandler = Location.GetComponentInChildren<Evtedor.Views.Behaviours.LevelEventHandler>();

				var grid = Location.GetComponentInChildren<Grid>();
				if (grid != null)
				{
					grid.Show(false);
				}

				// Fog settings come from the location's LevelData.
				CameraManager.Instance.SetFogData(LevelData);

				if (Complete != null)
				{
					Complete(this);
				}
			}
			else if (Error != null)
			{
				Error(this);
			}
		}

	}
}
