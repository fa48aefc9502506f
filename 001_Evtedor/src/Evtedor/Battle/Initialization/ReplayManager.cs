/*
 * Plays back a recorded battle. Init closes the current screens, clears map data and runs a
 * loading queue that extracts preload data, loads unit and map-item prefabs, sets up effects,
 * loads the location, builds the battle and loads battle audio. When the queue completes, the
 * replay screen appears and StartBattle subscribes Update. Update advances the shared battle State
 * by elapsed time and executes each recorded action at its timestamp. ReplayAgain rebuilds only
 * the effect and battle setup and reuses the loaded prefabs; ExitReplay raises End, and Uninit
 * tears everything down.
 */
using Elravan.Auth;
using Elravan.Common;
using Elravan.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.PreviewScreens;
using Evtedor.Initialization;
using Evtedor.Server;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Initialization.Tasks;
using System;
using System.Collections.Generic;
using Elravan.Audio;
using Elravan.Resources;
using Elravan.Utils;
using Evtedor.Battle.Visualization;
using evtedor.battle;
using lanvetor;
using Evtedor.Statistic.Events;

namespace Evtedor.Battle.Initialization
{
    public class ReplayManager : IBattleManager
    {
        public event Action End;
        /// <summary>
        /// Raised with the failing task's ErrorMsg when a loading queue reports an error.
        /// </summary>
        public event Action<BattleManagerErrorArgs> Error;

        public Defs Defs { get; private set; }
        public InitState InitState { get; private set; }

        private readonly IGuiManager _guiManager;
        private readonly Services.ModelServices.IDataCenter _dataCenter;
        private readonly ISharedLogic _logic;

        private ScreenLoading _screenLoading;
        private BattleVisualizer _battleVisualizer;
        /// <summary>
        /// Unity time at which playback started; Update measures elapsed milliseconds from this
        /// point.
        /// </summary>
        private float _battleSyncTime;
        /// <summary>
        /// Non-null only while a queue is running; completion handlers clear it so that Uninit
        /// stops only an unfinished queue.
        /// </summary>
        private LoadingQueue _queue;
        private InitBattleTask _initBattleTask;
        private LoadLocationTask _loadLocationTask;
        private ExtractPreloadDataTask _extractDefsTask;
        private LoadUnitPrefabsTask _loadUnitPrefabsTask;
        private LoadMapItemPrefabsTask _loadMapItemPrefabsTask;
        private UnityEngine.GameObject _location;

        private IReplayDataProvider _replayDataProvider;

        /// <summary>
        /// Working copy of the recorded actions, consumed from the front as they execute.
        /// </summary>
        private List<ActionEntry> _replayActions;

        private BattleTimeManager _timeManager;
        private ScreenReplay _screenReplay;

        private string _agressorName;

        private string _backButtonCaption;

        public ReplayManager(IGuiManager guiManager, Services.ModelServices.IDataCenter dataCenter, ISharedLogic logic)
        {
            _guiManager = guiManager;
            _dataCenter = dataCenter;
            _logic = logic;
        }

        public void Init(IReplayDataProvider replayDataProvider, string backButtonCaption, string agressorName)
        {
            _backButtonCaption = backButtonCaption;
            _agressorName = agressorName;

            _replayDataProvider = replayDataProvider;

            // Speed values 1, 2 and 5 are given to the time manager; GetCurrentSpeed and
            // ChangeSpeed only delegate to it.
            _timeManager = new BattleTimeManager(new[] { 1.0f, 2.0f, 5.0f });

            // Each TryGet closes that screen if the manager has it, so the loading screen created
            // below is the one left showing.
            _guiManager.TryGet<ScreenLocal>(screen => { screen.Close(); });
            _guiManager.TryGet<ScreenGlobal>(screen => { screen.Close(); });
            _guiManager.TryGet<ScreenMain>(screen => { screen.Close(); });
            _guiManager.TryGet<ScreenMine>(screen => { screen.Close(); });
            _guiManager.TryGet<IScreenPreview>(screen => { screen.Close(); });
            _guiManager.TryGet<ScreenReplay>(screen => { screen.Close(); });
            _guiManager.TryGet<ScreenCarrierMain>(screen => { screen.Close(); });
            _screenLoading = _guiManager.TryGetOrCreate<ScreenLoading>(DisplayMode.Screen);

            // Clears existing map and location state before the replay's own data is loaded.
            _dataCenter.MapView.Reset();
            _dataCenter.MapModel.Clear();
            _dataCenter.LocationView.Dispose();
            ResourceStorage.Instance.ClearCounters();

            _queue = new LoadingQueue(1, TaskQueueMode.BreakOnError);

            _extractDefsTask = new ExtractPreloadDataTask(_replayDataProvider);
            _queue.Add(_extractDefsTask);

            // The queue order follows data dependencies: this task reads the lists filled by the
            // extract task, and the effect-manager and battle tasks below take earlier tasks as
            // inputs.
            _loadUnitPrefabsTask = new LoadUnitPrefabsTask(_replayDataProvider, _extractDefsTask);
            _queue.Add(_loadUnitPrefabsTask);

            _loadMapItemPrefabsTask = new LoadMapItemPrefabsTask(_replayDataProvider);
            _queue.Add(_loadMapItemPrefabsTask);

            // Projectile substitutions are computed from the replay's initial state and shared by
            // the effect-manager and battle tasks.
            var prSubstitutions = BattleEffectManager.GetProjectileTypesSubstitutions(_logic, _replayDataProvider.InitState);
            var initBattleEffectManagerTask = new InitBattleEffectManagerTask(_logic, replayDataProvider, _extractDefsTask, _loadUnitPrefabsTask, _loadMapItemPrefabsTask, _logic.Defs, prSubstitutions);
            _queue.Add(initBattleEffectManagerTask);

            _loadLocationTask = new LoadLocationTask(_replayDataProvider);
            _queue.Add(_loadLocationTask);

            _initBattleTask = new InitBattleTask(null, _replayDataProvider, _loadMapItemPrefabsTask, initBattleEffectManagerTask, prSubstitutions);
            _queue.Add(_initBattleTask);

            var loadAudioTask = new LoadAudioTask(EvtedorAudioBundleLoader.Bundle.AudioBattle);
            _queue.Add(loadAudioTask);

            // The loading screen reads its progress from the queue.
            _screenLoading.SetProgressProvider(_queue, true);

            _queue.Complete += OnQueueComplete;
            _queue.Error += OnQueueError;
            _queue.Start();
        }

        public float GetCurrentSpeed()
        {
            return _timeManager.GetCurrentSpeed();
        }

        public void ChangeSpeed()
        {
            _timeManager.ChangeSpeed();
        }

        private void OnQueueComplete(ILoadingTask task)
        {
            // The queue has finished, so it is cleared first; Uninit then has no queue to stop.
            _queue = null;

            _loadLocationTask.LevelData.Initialize();
            _location = _loadLocationTask.Location;
            
            // Shows the replay screen before closing the loading screen; its buttons lead to
            // ReplayAgain and ExitReplay.
            _screenReplay = _guiManager.ShowScreen<ScreenReplay>();
            _screenReplay.Setup(_backButtonCaption);
            _screenReplay.ReplayAgain += ReplayAgain;
            _screenReplay.ExitReplay += ExitReplay;

            _guiManager.Close(_screenLoading);
            _screenLoading = null;

            LocationChangeEvent.ResetFpsMeter();
            StartBattle();
        }

        private void StartBattle()
        {
            // Copying leaves the provider's list intact, so ReplayAgain can start again from the
            // first action.
            _replayActions = new List<ActionEntry>(_replayDataProvider.ReplayActions);

            _battleVisualizer = _initBattleTask.BattleVisualizer;
            _battleVisualizer.BattleEnded += OnBattleEnded;

            // The playback clock starts at zero here, and Update is subscribed right after so that
            // its first tick measures from this moment.
            _battleSyncTime = UnityEngine.Time.time;
            UpdateProvider.Instance.SubscribeUpdate(Update, false);

            var squads = new List<Squad>();
            // Gathers every squad of the battle state, cast to Squad, for the replay screen.
            for (int i = 0; i < State.instance.squads.length; i++)
            {
                squads.Add(State.instance.squads.__unsafe_get(i) as Squad);
            }

            _screenReplay.Init(_replayDataProvider.BattleDuration, _agressorName, squads, _timeManager);
        }

        private void OnQueueError(ILoadingTask task)
        {
            if (Error != null)
            {
                Error(new BattleManagerErrorArgs(task.ErrorMsg));
            }
        }

        public void Uninit()
        {
            // Dropping subscribers first keeps End and Error from firing during teardown.
            End = null;
            Error = null;

            if (_screenReplay != null)
            {
                _screenReplay.ReplayAgain -= ReplayAgain;
                _screenReplay.ExitReplay -= ExitReplay;
            }

            // Stops a queue that is still loading, for example when the replay is left mid-load.
            if (_queue != null)
            {
                _queue.StopImmediately();
            }

            if (_location != null)
            {
                UnityEngine.Object.Destroy(_location);
                _location = null;
            }

            UninitBattle();
            GameObjectManager.Instance.DestroyParent(GoType.Battle);
        }

        private void UninitBattle()
        {
            // Finishes the shared battle state and unsubscribes Update, so Update no longer drives
            // State once it is done.
            if (State.instance != null)
            {
                State.instance.done();
            }
            UpdateProvider.Instance.UnSubscribeUpdate(Update);

            if (_battleVisualizer != null)
            {
                _battleVisualizer.BattleEnded -= OnBattleEnded;
                _battleVisualizer.Uninit();
                _battleVisualizer = null;
            }

            if (_timeManager != null)
            {
                _timeManager.Uninit();
            }
        }

        /// <summary>
        /// Called when the visualizer reports the end of the battle. Playback time stops, and the
        /// finished menu offers a replay or an exit.
        /// </summary>
        private void OnBattleEnded()
        {
            if (_timeManager != null)
            {
                _timeManager.Uninit();
            }

            _screenReplay.ShowReplayFinishedMenu();
        }

        private void ReplayAgain()
        {
            // Tears down the previous run, then rebuilds only the effect-manager and battle tasks.
            // The prefab, map-item and location results from Init are reused, and no loading
            // screen is shown.
            UninitBattle();
            _queue = new LoadingQueue(1, TaskQueueMode.BreakOnError);
            var prSubstitutions = BattleEffectManager.GetProjectileTypesSubstitutions(_logic, _replayDataProvider.InitState);
            var initBattleEffectManagerTask = new InitBattleEffectManagerTask(_logic, _replayDataProvider, _extractDefsTask, _loadUnitPrefabsTask, _loadMapItemPrefabsTask, _logic.Defs, prSubstitutions);
            _queue.Add(initBattleEffectManagerTask);
            _initBattleTask = new InitBattleTask(null, _replayDataProvider, _loadMapItemPrefabsTask, initBattleEffectManagerTask, prSubstitutions);
            _queue.Add(_initBattleTask);

            // The replay screen is already showing, so completion goes straight to StartBattle
            // instead of through OnQueueComplete.
            _queue.Complete += t =>
            {
                _queue = null;
                StartBattle();
            };
            _queue.Error += OnQueueError;
            _queue.Start();
        }
        private void ExitReplay()
        {
            // Only closes the screen and raises End; teardown is left to Uninit.
            _guiManager.Close(_screenReplay);
            _screenReplay = null;

            if (End != null)
            {
                End();
            }
        }

        private void Update()
        {
            // Elapsed milliseconds since playback start. Clamping to the next action's time keeps
            // the state from moving past it: at 1530 ms, with the next action at 1500, State is
            // updated to 1500 and that action runs this frame.
            var time = (int)((UnityEngine.Time.time - _battleSyncTime) * 1000.0f);
            if (_replayActions.Count > 0 && time >= _replayActions[0].time)
            {
                time = _replayActions[0].time;
            }

            State.instance.update(time);
            // Executes every action due at or before the state's time, in recorded order, so
            // several actions sharing one timestamp all run in the same frame.
            while (_replayActions.Count > 0 && State.instance.time >= _replayActions[0].time)
            {
                var action = _replayActions[0];
                State.instance.execute(action.name, action.posX, action.posY, action.arg);
                _replayActions.RemoveAt(0);
            }
        }
    }
}
