/*
 * Builds and drives the clan war global map. The level prefab is instantiated once under a scene
 * container, then one of two view logics fills it with items for the clan and its war enemy.
 * CreateView clears any previous view. In the first war period it shows district items plus one
 * main ship per clan, and it rebuilds itself when the war stage changes; otherwise it shows full
 * fleets of main and member ships. Both logics load clan info and spawn ships through a serial
 * task queue and report completion through a one-shot callback, while camera zoom fades ship UI
 * and a timer plays the clan chest points effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Common.Resources;
using Elravan.Log;
using Elravan.Resources;
using Evtedor.Fx.ClanChestPoints;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using static Evtedor.Models.ClanInfoManager;
using ClanInfo = Evtedor.Models.ClanInfoManager.ClanInfo;
using Evtedor.Common;
using Evtedor.Extension;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.GlobalMap
{
    public class ClanGlobalMapView
    {
        private readonly IDataCenter _dataCenter;
        private readonly IGuiManager _guiManager;
        private readonly ISharedLogic _sharedLogic;

        private const string _containerName = "ClanGlobalMap";
        private const string _prefabName = "ClanBattleLevel/ClanBattleLevel";
        private ClanBattleLevel _level;
        private GameObject _globalMapContainer;
        private GameCamera _globalClanCamera;

        private IViewLogic _viewLogic;
        /// <summary>
        /// Holds the caller's completion callback so a stage-change rebuild can pass it on. It is
        /// cleared once invoked or when Clear runs.
        /// </summary>
        private Action _onDoneCallback;
        /// <summary>
        /// Holds the pending chest effect timer. Each PlayClanChestEffects call replaces it, and
        /// SetEnabled destroys it.
        /// </summary>
        private Timer _timer;

        public ClanGlobalMapView(ISharedLogic sharedLogic, IDataCenter dataCenter, IGuiManager guiManager)
        {
            _sharedLogic = sharedLogic;
            _dataCenter = dataCenter;
            _guiManager = guiManager;
        }

        /// <summary>
        /// Reads the level's fog, so Init must have run first; CreateView takes care of that.
        /// </summary>
        public Assets.Scripts.Evtedor.Common.FogData FogData
        {
            get { return _level.Fog; }
        }

        /// <summary>
        /// Runs only once: after the level exists, later calls return at once. It finds the
        /// container by name, instantiates the level prefab under it and fetches the global map
        /// camera. Everything is left hidden, so SetEnabled(true) is needed to show it.
        /// </summary>
        private void Init()
        {
            if (_level != null)
            {
                return;
            }

            _globalMapContainer = GameObject.Find(_containerName);
            var battleRoot = Resources.Load<GameObject>(_prefabName);
            _level = battleRoot.InstantiateInParent<ClanBattleLevel>(_globalMapContainer);
            // A failed instantiation throws here, so CreateView never continues with a null level.
            if (_level == null)
            {
                throw new Exception("Error initializing clan global map. Object is null");
            }

            _globalClanCamera = CameraManager.Instance.GetCamera(CameraType.ClanGlobalMap);

            SetEnabled(false);
        }

        /// <summary>
        /// Forwards to the current view logic. Before CreateView, or after Clear, there is no logic
        /// and the call does nothing.
        /// </summary>
        public void SetBubblesInteractable(bool value)
        {
            if (_viewLogic != null)
            {
                _viewLogic.SetBubblesInteractable(value);
            }
        }

        public void SetBuildingsHighlightState(bool highlight, bool own, bool mainBase)
        {
            if (_viewLogic != null)
            {
                _viewLogic.SetBuildingsHighlightState(highlight, own, mainBase);
            }
        }

        public void CreateView(Action onDone)
        {
            // Clear runs first so that a repeated call drops the previous logic, callback and
            // event handlers instead of stacking them.
            Clear();
            Init();

            // Without clan data the view stays empty and onDone is never called.
            if (_sharedLogic.Clan == null)
            {
                Tracer.LogError("no clan data", TagType.SHARED_GUI);
                return;
            }

            if (_globalClanCamera != null)
            {
                _globalClanCamera.ZoomChanged += UpdateUiOpacity;
            }
            _onDoneCallback = onDone;

            // During the first period the view also listens for stage changes, so it can rebuild
            // itself as soon as the stage moves on.
            if (_sharedLogic.Clan.war != null && _sharedLogic.Clan.war.IsFirstPeriod())
            {
                CreateFirstDayView(InvokeOnDoneCallback);
                _sharedLogic.Clan.war.stageChanged += OnFirstPeriodFinished;
            }
            else
            {
                CreateSecondDayView(InvokeOnDoneCallback);
            }
        }

        /// <summary>
        /// The callback is one-shot: it is dropped after its first call, so a later rebuild does
        /// not report completion twice.
        /// </summary>
        private void InvokeOnDoneCallback()
        {
            if (_onDoneCallback != null)
            {
                _onDoneCallback();
                _onDoneCallback = null;
            }
        }

        /// <summary>
        /// Any stage change rebuilds the view; the stage value is ignored. The pending callback is
        /// read before CreateView clears it. So a rebuild that starts before the first view
        /// finished still reports to the original caller, while a rebuild after completion passes
        /// null.
        /// </summary>
        private void OnFirstPeriodFinished(ClanWarStage stage)
        {
            CreateView(_onDoneCallback);
        }

        private void CreateFirstDayView(Action onDone)
        {
            _viewLogic = new FirstDayViewLogic(this, _sharedLogic, _dataCenter, _guiManager);
            _viewLogic.Init(onDone);
        }

        private void CreateSecondDayView(Action onDone)
        {
            _viewLogic = new SecondDayViewLogic(this, _sharedLogic, _dataCenter);
            _viewLogic.Init(onDone);
        }

        /// <summary>
        /// Visibility is 1 up to a normalized distance of 0.4; above that it is 0.8 minus the
        /// distance, clamped to 0..1. For example, 0.3 gives 1, 0.5 gives 0.3, and 0.9 gives -0.1,
        /// which is clamped to 0.
        /// </summary>
        private void UpdateUiOpacity()
        {
            var distanceNormalized = _globalClanCamera.GetDistanceNormalized();
            var percentageUiVisibility = Mathf.Clamp(distanceNormalized > 0.4f ? 0.8f - distanceNormalized : 1, 0, 1);
            if (_viewLogic != null)
            {
                _viewLogic.UpdateOpacity(percentageUiVisibility);
            }
        }

        /// <summary>
        /// First-period view: one item per district, ordered by difficulty, plus a main ship for
        /// the own clan and, when there is a war, one for the enemy.
        /// </summary>
        private class FirstDayViewLogic : IViewLogic
        {
            private readonly ISharedLogic _logic;
            private readonly IDataCenter _dataCenter;
            private readonly IGuiManager _guiManager;

            private readonly List<ClanShip> _clanShips;
            private List<ClanWarFirstDayItem> _firstDayItems;
            private readonly ClanGlobalMapView _globalMap;

            public FirstDayViewLogic(ClanGlobalMapView globalMap, ISharedLogic logic, IDataCenter dataCenter, IGuiManager guiManager)
            {
                _globalMap = globalMap;
                // District borders are shown only in this period; the second-day logic turns them
                // off.
                _globalMap._level.SetDistrictBordersEnabled(true);
                _guiManager = guiManager;
                _logic = logic;
                _dataCenter = dataCenter;
                _clanShips = new List<ClanShip>();
            }

            /// <summary>
            /// Relies on Init having created _firstDayItems, which is null before then.
            /// </summary>
            public void SetBubblesInteractable(bool value)
            {
                foreach (ClanWarFirstDayItem ship in _firstDayItems)
                {
                    ship.SetInteractable(value);
                }
            }

            /// <summary>
            /// The own and mainBase flags are ignored here; every district item is highlighted or
            /// unhighlighted.
            /// </summary>
            public void SetBuildingsHighlightState(bool highlight, bool own, bool mainBase)
            {
                foreach (ClanWarFirstDayItem ship in _firstDayItems)
                {
                    if (highlight)
                    {
                        ship.Hilight();
                    }
                    else
                    {
                        ship.Unhilight();
                    }
                }
            }

            public void Init(Action onDone)
            {
                _firstDayItems = new List<ClanWarFirstDayItem>();
                var firstPeriodData = _logic.Data.self.clanWarFirstPeriod;
                if (firstPeriodData != null)
                {
                    var districts = new List<KeyValuePair<int, ClanWarFirstPeriodDistrict>>(firstPeriodData.districts);
                    // Districts are ordered easy, medium, hard, then any other difficulty.
                    districts.Sort((a, b) => DifficultyIndex(a.Value.difficulty) - DifficultyIndex(b.Value.difficulty));

                    var itemPositions = new List<Transform>(_globalMap._level.FirstDayPlacement.ItemPositions);
                    // Surplus positions are dropped from the front. With 5 positions and 3
                    // districts, the first 2 positions go and the districts fill the last 3. With
                    // more districts than positions, the error is logged and the surplus districts
                    // sorted last are not shown.
                    var extraItems = itemPositions.Count - districts.Count;
                    if (extraItems < 0)
                    {
                        Tracer.LogError("Number of districts is larger than number of positions to place their views", TagType.SHARED_GUI);
                        districts.RemoveRange(itemPositions.Count, -extraItems);
                    }
                    else if (extraItems > 0)
                    {
                        itemPositions.RemoveRange(0, extraItems);
                    }

                    var i = 0;
                    foreach (var kvp in districts)
                    {
                        var firstDayItem = _globalMap._level.FirstDayItemPrefab.InstantiateInParent<ClanWarFirstDayItem>(itemPositions[i]);
                        firstDayItem.Init(kvp.Key, kvp.Value, firstPeriodData.levelIndex, _logic.Defs, _dataCenter, _guiManager);
                        _firstDayItems.Add(firstDayItem);
                        i++;
                    }
                }

                // The queue is serial with a single slot. Each ship task reads the ClanInfo of the
                // request queued right before it, so that order has to be kept.
                var loadTasks = new TaskQueue<ICommonTask>(1, TaskQueueMode.SERIAL);

                var ownClanTask = new RequestClanInfoTask(_dataCenter, _logic.Clan.id, true);
                loadTasks.Add(ownClanTask);
                loadTasks.Add(new CreateMainShipTask(this, ownClanTask, _globalMap._level.OwnClanPlacement));

                if (_logic.Clan.war != null)
                {
                    var enemyTask = new RequestClanInfoTask(_dataCenter, _logic.Clan.war.enemyClanId, true);
                    loadTasks.Add(enemyTask);
                    loadTasks.Add(new CreateMainShipTask(this, enemyTask, _globalMap._level.EnemyClanPlacement));
                }

                // Any failed task sends the player to the carrier state for the own clan. onDone
                // runs only when the whole queue completes.
                loadTasks.Error += OnQueueError;
                loadTasks.Complete += task => { onDone(); };
                loadTasks.Start();
            }

            /// <summary>
            /// Any unknown difficulty maps to 3, so those districts sort after hard ones.
            /// </summary>
            private int DifficultyIndex(string difficulty)
            {
                switch (difficulty)
                {
                    case "easy":
                        return 0;
                    case "medium":
                        return 1;
                    case "hard":
                        return 2;
                    default:
                        return 3;
                }
            }

            /// <summary>
            /// Returns false when the clan has no war data, which makes the task report an error.
            /// Otherwise the ship is created and onDone runs from its callback, even when the ship
            /// arrives as null.
            /// </summary>
            private bool CreateMainShip(ClanInfo clanInfo, ClanGlobalMapPlacement placement, Action onDone)
            {
                if (clanInfo.clanData.war == null)
                {
                    return false;
                }

                // A clan counts as the enemy when its id differs from the own clan's id.
                var isEnemy = clanInfo.id != _logic.Clan.id;
                _globalMap.CreateClanBattleItem(clanInfo.clanData, placement.MainItemPosition, isEnemy, ship =>
                {
                    if (ship != null)
                    {
                        _clanShips.Add(ship);
                    }
                    onDone();
                });
                return true;
            }

            private void OnQueueError(ICommonTask task)
            {
                GameStateManager.GoToCarrier(_logic.Clan.id);
            }

            public void UpdateOpacity(float opacity)
            {
                foreach (ClanShip ship in _clanShips)
                {
                    ship.UpdateItemsOpacity(opacity);
                }
            }

            /// <summary>
            /// Empties the ship list and calls Clear on each placement this logic fills, including
            /// the district placement.
            /// </summary>
            public void Dispose()
            {
                if (_clanShips != null)
                {
                    _clanShips.Clear();
                }

                _globalMap._level.OwnClanPlacement.Clear();
                _globalMap._level.EnemyClanPlacement.Clear();
                _globalMap._level.FirstDayPlacement.Clear();
            }

            /// <summary>
            /// Wraps CreateMainShip so the queue waits until the ship callback reports completion.
            /// </summary>
            private class CreateMainShipTask : ICommonTask
            {
                private readonly FirstDayViewLogic _firstDayViewLogic;
                private readonly RequestClanInfoTask _clanInfoTask;
                private readonly ClanGlobalMapPlacement _placement;

                public CreateMainShipTask(FirstDayViewLogic firstDayViewLogic, RequestClanInfoTask clanInfoTask, ClanGlobalMapPlacement placement)
                {
                    _firstDayViewLogic = firstDayViewLogic;
                    _clanInfoTask = clanInfoTask;
                    _placement = placement;
                }

                public void Start()
                {
                    var result = _firstDayViewLogic.CreateMainShip(_clanInfoTask.ClanInfo, _placement, OnDone);
                    // Error is raised only when a handler is attached.
                    if (!result && Error != null)
                    {
                        Error(this);
                    }
                }

                public void Stop()
                {
                }

                private void OnDone()
                {
                    Complete(this);
                }

                public Action<ICommonTask> Complete { get; set; }
                public Action<ICommonTask> Error { get; set; }
            }
        }

        /// <summary>
        /// Later-period view: for each clan, a heavy main ship plus one light ship per war member,
        /// placed in member order.
        /// </summary>
        private class SecondDayViewLogic : IViewLogic
        {
            private readonly LinkedList<ClanShip> _clanShips;
            private readonly ClanGlobalMapView _globalMap;
            private readonly ISharedLogic _logic;
            private readonly IDataCenter _dataCenter;

            private Action _onCreateFleetDone;
            private int _creationFleetCounter;

            public SecondDayViewLogic(ClanGlobalMapView globalMap, ISharedLogic logic, IDataCenter dataCenter)
            {
                _globalMap = globalMap;
                _logic = logic;
                _dataCenter = dataCenter;
                _globalMap._level.SetDistrictBordersEnabled(false);
                _clanShips = new LinkedList<ClanShip>();
            }

            public void SetBubblesInteractable(bool value)
            {
                foreach (ClanShip ship in _clanShips)
                {
                    ship.SetBubbleInteractable(value);
                }
            }

            /// <summary>
            /// mainBase selects heavy ships and otherwise light ships; own selects ships whose
            /// IsEnemy is false. For example, highlight true, own false and mainBase false
            /// highlights only the enemy's member ships.
            /// </summary>
            public void SetBuildingsHighlightState(bool highlight, bool own, bool mainBase)
            {
                foreach (ClanShip ship in _clanShips)
                {
                    if (mainBase && !(ship as ClanHeavyShip))
                    {
                        continue;
                    }

                    if (!mainBase && !(ship as ClanLightShip))
                    {
                        continue;
                    }

                    if (ship.IsEnemy != own)
                    {
                        if (highlight)
                        {
                            ship.Hilight();
                        }
                        else
                        {
                            ship.Unhilight();
                        }
                    }
                }
            }

            public void UpdateOpacity(float opacity)
            {
                foreach (ClanShip ship in _clanShips)
                {
                    ship.UpdateItemsOpacity(opacity);
                }
            }

            public void Init(Action onDone)
            {
                // Uses the same serial layout as the first-day logic, with fleet tasks in place of
                // single ships. A fleet task completes only when its whole fleet has reported
                // back, so the own and enemy fleets never use the shared counter at the same time.
                var loadTasks = new TaskQueue<ICommonTask>(1, TaskQueueMode.SERIAL);

                var ownClanTask = new RequestClanInfoTask(_dataCenter, _logic.Clan.id, true);
                loadTasks.Add(ownClanTask);
                var ownFleetTask = new CreateFleetTask(this, ownClanTask, _globalMap._level.OwnClanPlacement);
                loadTasks.Add(ownFleetTask);

                if (_logic.Clan.war != null)
                {
                    var enemyTask = new RequestClanInfoTask(_dataCenter, _logic.Clan.war.enemyClanId, true);
                    loadTasks.Add(enemyTask);
                    var enemyFleetTask = new CreateFleetTask(this, enemyTask, _globalMap._level.EnemyClanPlacement);
                    loadTasks.Add(enemyFleetTask);
                }

                loadTasks.Error += OnQueueError;
                loadTasks.Complete += task => { onDone(); };
                loadTasks.Start();
            }

            private void OnQueueError(ICommonTask task)
            {
                GameStateManager.GoToCarrier(_logic.Clan.id);
            }

            public bool CreateFleet(ClanInfo clanInfo, ClanGlobalMapPlacement itemsPlacement, Action onDone)
            {
                if (clanInfo.clanData.war == null)
                {
                    return false;
                }

                var currentId = clanInfo.id;
                var all = clanInfo.clanData.war.members.Keys.ToList();
                // Members are sorted by their war orderId, and member i goes to ItemPositions[i].
                // Every war member id must appear in memberInfos, and there must be at least as
                // many positions as members.
                all.Sort((a, b) => clanInfo.memberInfos[a].warMember.orderId - clanInfo.memberInfos[b].warMember.orderId);

                // The counter covers the main ship plus each member; for example, 4 members give
                // 5. It is set before any creation starts, so callbacks that arrive immediately
                // cannot reach zero early.
                _creationFleetCounter = 1 + all.Count;
                _onCreateFleetDone = onDone;

                var isEnemy = currentId != _logic.Clan.id;
                _globalMap.CreateClanBattleItem(clanInfo.clanData, itemsPlacement.MainItemPosition, isEnemy,
                    ReleaseCreationFleetCounter);

                var i = 0;
                foreach (var id in all)
                {
                    var clanMemberInfo = clanInfo.memberInfos[id];
                    _globalMap.CreateMemberBattleItem(clanMemberInfo, itemsPlacement.ItemPositions[i], isEnemy,
                        ReleaseCreationFleetCounter);
                    ++i;
                }

                return true;
            }

            private void ReleaseCreationFleetCounter(ClanShip clanShip)
            {
                // A ship that failed to load arrives as null and is not added to the list, but
                // it still counts towards completion.
                if (clanShip != null)
                {
                    _clanShips.AddLast(clanShip);
                }

                // onDone fires when the last callback arrives and is then cleared, so a counter
                // that drops below zero cannot call it again.
                _creationFleetCounter--;
                if (_creationFleetCounter <= 0)
                {
                    if (_onCreateFleetDone != null)
                    {
                        _onCreateFleetDone();
                    }

                    _onCreateFleetDone = null;
                }
            }

            /// <summary>
            /// Unlike the first-day logic, this one has no district placement to clear.
            /// </summary>
            public void Dispose()
            {
                if (_clanShips != null)
                {
                    _clanShips.Clear();
                }

                _globalMap._level.OwnClanPlacement.Clear();
                _globalMap._level.EnemyClanPlacement.Clear();
            }
        }

        /// <summary>
        /// Spawns the clan's main ship from the level's main item prefab and, if it was created,
        /// initializes it with the clan manager and clan data. The result is passed to onDone even
        /// when it is null.
        /// </summary>
        void CreateClanBattleItem(ClanDataBase clanData, Transform position, bool isEnemy, Action<ClanShip> onDone) 
        {
            CreateBattleItem<ClanHeavyShip>(_level.MainBattleItemPrefab.Name, position, item =>
            {
                if (item != null)
                {
                    item.Init(_dataCenter.ClanManager, _sharedLogic.Defs, isEnemy, clanData);
                }
                onDone(item);
            });
        }

        /// <summary>
        /// Spawns a member ship from the level's member item prefab and initializes it with the
        /// player model and member info. The result is passed to onDone even when it is null.
        /// </summary>
        void CreateMemberBattleItem(ClanMemberInfo memberInfo, Transform position, bool isEnemy, Action<ClanShip> onDone) 
        {
            CreateBattleItem<ClanLightShip>(_level.BattleItemPrefab.Name, position, item =>
            {
                if (item != null)
                {
                    item.Init(_dataCenter.PlayerModel, _sharedLogic.Defs, isEnemy, memberInfo);
                }
                onDone(item);
            });
        }

        /// <summary>
        /// Looks the prefab up by name in the resource storage. When it is found, its asset is
        /// fetched and instantiated under the given position; otherwise the error is logged and the
        /// callback gets null right away.
        /// </summary>
        private void CreateBattleItem<T>(string prefabId, Transform position, Action<T> doneCallback) where T : ClanShip
        {
            IResource<GameObject> item = ResourceStorage.Instance.Get<GameObject>(prefabId);
            if (item != null)
            {
                item.GetAsset(asset => doneCallback(asset.InstantiateInParent<T>(position)));
            }
            else
            {
                Tracer.LogError("No battle item: " + prefabId, TagType.SHARED_GUI);
                doneCallback(null);
            }
        }

        /// <summary>
        /// Removing an event handler that was never added does nothing in C#, so Clear can run in
        /// any state, including before the first CreateView.
        /// </summary>
        public void Clear() 
        {
            _onDoneCallback = null;

            if (_viewLogic != null)
            {
                _viewLogic.Dispose();
                _viewLogic = null;
            }

            if (_sharedLogic.Clan != null && _sharedLogic.Clan.war != null)
            {
                _sharedLogic.Clan.war.stageChanged -= OnFirstPeriodFinished;
            }

            if (_globalClanCamera != null)
            {
                _globalClanCamera.ZoomChanged -= UpdateUiOpacity;
            }
        }

        /// <summary>
        /// Returns early when the level has not been created yet or the container is already in the
        /// requested state. A real change also recomputes UI opacity and cancels any pending chest
        /// effect timer.
        /// </summary>
        public void SetEnabled(bool enabled) 
        {
            if (_level == null || _globalMapContainer.activeSelf == enabled)
            {
                return;
            }

            _level.SetEnabled(enabled);
            _globalMapContainer.SetActive(enabled);
            UpdateUiOpacity();

            if (_timer != null)
            {
                Timer.DestroyTimer(ref _timer);
            }
            _timer = null;
        }

        /// <summary>
        /// The shared surface of the two period views: CreateView picks one, and Clear disposes it.
        /// </summary>
        private interface IViewLogic : IDisposable
        {
            void SetBubblesInteractable(bool value);
            void SetBuildingsHighlightState(bool highlight, bool own, bool mainBase);
            void Init(Action onDone);
            void UpdateOpacity(float opacity);
        }

        /// <summary>
        /// Does nothing when no earned points are returned. Otherwise any pending effect is
        /// cancelled and a new one starts after 0.5 seconds. It is shown at the screen position of
        /// the last viewed member ship, as seen through the active camera.
        /// </summary>
        public void PlayClanChestEffects()
        {
            var earnedPoints = _dataCenter.ClanChestModel.FetchEarnedPoints();

            if (earnedPoints == null)
            {
                return;
            }

            if (_timer != null)
            {
                Timer.DestroyTimer(ref _timer);
            }

            _timer = Timer.Create(0.5f, () =>
            {
                Vector3 pos = ClanLightShip.GetLastViewedItemPos();
                Vector3 screenPos = CameraManager.Instance.ActiveCamera.WorldToScreenPoint(pos);
                new FadeInOutEffect(earnedPoints.Value).Start(screenPos);
            });
        }

        /// <summary>
        /// Wraps CreateFleet for the queue, which moves on only after every ship of the fleet has
        /// reported back.
        /// </summary>
        private class CreateFleetTask : ICommonTask
        {
            private readonly SecondDayViewLogic _secondDayViewLogic;
            private readonly RequestClanInfoTask _clanInfoTask;
            private readonly ClanGlobalMapPlacement _itemsPlacement;

            public CreateFleetTask(SecondDayViewLogic secondDayViewLogic, RequestClanInfoTask clanInfoTask, ClanGlobalMapPlacement itemsPlacement)
            {
                _secondDayViewLogic = secondDayViewLogic;
                _clanInfoTask = clanInfoTask;
                _itemsPlacement = itemsPlacement;
            }

            public void Start()
            {
                var result = _secondDayViewLogic.CreateFleet(_clanInfoTask.ClanInfo, _itemsPlacement, OnDone);
                if (!result && Error != null)
                {
                    Error(this);
                }
            }

            private void OnDone()
            {
                Complete(this);
            }

            public void Stop()
            {
            }

            public Action<ICommonTask> Complete { get; set; }
            public Action<ICommonTask> Error { get; set; }
        }
    }
}
