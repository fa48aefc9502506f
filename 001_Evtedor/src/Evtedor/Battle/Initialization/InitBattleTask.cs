/*
 * Creates the battle's runtime objects once the map items and the effect manager are loaded. It
 * builds a BattleVisualizer from their results, initialises the shared battle State with the
 * definitions and initial state, and builds a BattleTool over that state, which is then handed
 * back to the visualizer. It finishes by unloading unused resources and batching the obstacles,
 * and raises Complete only when batching calls back.
 */
using System;
using System.Collections.Generic;
using Evtedor.Initialization;
using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Battle.Initialization
{
	public class InitBattleTask : ILoadingTask
	{
		public Action<ILoadingTask> Complete { set; get; }
		public Action<ILoadingTask> Error { set; get; }
		public int Weight { get { return 10; } }
		public string ErrorMsg { get; private set; }
		public float Progress { get { return -1; } }
		public string LoadingText { get { return null; } }
		public bool SendLoadingEvent { get; private set; }
		public string ErrorCode { get { return "BT"; } }

		public BattleVisualizer BattleVisualizer { get; private set; }
		public BattleTool BattleTool { get; private set; }

		private readonly ISharedLogic _logic;
		private readonly IBattleDataProvider _battleDataProvider;

		private readonly InitBattleEffectManagerTask _initEffectManagerTask;
		private readonly LoadMapItemPrefabsTask _loadMapItemPrefabsTask;
		private Dictionary<BattleProjectileType, BattleProjectileType> _projectileTypesSubstitution;


		public InitBattleTask(ISharedLogic logic, IBattleDataProvider battleDataProvider, LoadMapItemPrefabsTask loadMapItemPrefabsTask, InitBattleEffectManagerTask initEffectManagerTask,
			Dictionary<BattleProjectileType, BattleProjectileType> projectileTypesSubstitution)
		{
			_projectileTypesSubstitution = projectileTypesSubstitution;

			_logic = logic;
			_battleDataProvider = battleDataProvider;

			_initEffectManagerTask = initEffectManagerTask;
			_loadMapItemPrefabsTask = loadMapItemPrefabsTask;
		}

		public void Start()
		{
			// Computed here only when the caller passed no map, the same way the effect manager
			// task does it.
			if (_projectileTypesSubstitution == null)
			{
				_projectileTypesSubstitution = BattleEffectManager.GetProjectileTypesSubstitutions(_logic, _battleDataProvider.InitState);
			}

			BattleVisualizer = new BattleVisualizer(_battleDataProvider.InitState.mapId, _loadMapItemPrefabsTask.MapItemPrefabs, _initEffectManagerTask.EffectManager, _projectileTypesSubstitution);

			// Definitions are initialised before State.init receives them, and State.instance is
			// only read after that call.
			_battleDataProvider.Defs.init();
			evtedor.battle.State.init(_battleDataProvider.Defs, _battleDataProvider.InitState, BattleVisualizer);
			BattleTool = new BattleTool(_logic, evtedor.battle.State.instance);

			// Init takes the tool, so it must run after BattleTool is created, linking the
			// visualizer to the state.
			BattleVisualizer.Init(BattleTool);

			Elravan.Resources.ResourceStorage.Instance.UnloadUnused();

			// Completion waits for the batcher's callback instead of being raised here.
			Views.StaticBatcher.Batch(GameObjectManager.Instance.GetParent(GoType.Obstacles), CompleteTask);
		}

		public void Stop()
		{
		}

		private void CompleteTask()
		{
			if (Complete != null)
			{
				Complete(this);
			}
		}
	}
}
