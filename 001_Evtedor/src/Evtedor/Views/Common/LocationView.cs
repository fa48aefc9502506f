/*
 * Shows one map location in the scene. It listens to the map model, loads the location prefab
 * asynchronously through the resource storage, instantiates it, and exposes the level data, event
 * handler, build grid and transport paths found inside it. A model change either only recomputes
 * the deploy edges and the locked-area slot, or also moves the camera start point and reloads the
 * whole prefab. Init must run before model changes reach this view. Members that read the
 * instance, such as Initialize and GetTransportPath, need the load callback to have finished.
 */
using System;
using System.Collections.Generic;
using Elravan.Common.Resources;
using Evtedor.Common;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using UnityEngine;
using Object = UnityEngine.Object;
using CameraType = Evtedor.Common.CameraType;

namespace Evtedor.Views.Common
{
    public class LocationView :IDisposable
    {
        private Grid _grid;
        /// <summary>
        /// Cache of transport path components keyed by their concrete type; it is created on first
        /// use and cleared only by Dispose.
        /// </summary>
        private Dictionary<Type, TransportPath> _pathes;

        private GameObject _location;

        private MapModel _model;
        private IResource<GameObject> _locationRes;
        private IGuiManager _guiManger;

        public event Action LevelLoadDone;
        public event Action<LocationMode, Vector3> LocationModeChanged;
        public string PrefabId { get; private set; }
        public bool Loaded { get; private set; }
        public LevelData LevelData { get; private set; }
        public LevelEventHandler LevelEventHandler { get; private set; }
        public LocationMode LocationMode { get; private set; }
        public Vector3 LeftDeployEdge { get; private set; }
        public Vector3 RightDeployEdge { get; private set; }
        public  SportingBoat SportingBoat
        { 
            get 
            {
                if (LevelData != null)
                {
                    return LevelData.SportingBoat;
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// Last state given to SetEnabled; it starts true, so a first call with true does nothing.
        /// </summary>
        private bool _isEnabled = true;

        public LocationView(MapModel model)
        {
            if (model == null) {
                throw new ArgumentNullException ("model");
            }
            _model = model;
        }

        /// <summary>
        /// The view subscribes to the model only here, so location changes raised before Init never
        /// reach it; the mode starts at Normal.
        /// </summary>
        public void Init(IDataCenter dataCenter, IGuiManager guiManger)
        {
            _guiManger = guiManger;
            LocationMode = LocationMode.Normal;
            _model.LocationChanged += LocationChanged;
        }

        public void ChangeLocation(LocationDef location)
        {
            LocationChanged(location, true);
        }

        /// <summary>
        /// Re-runs level data setup and fog on the already loaded level; LevelData is null until
        /// LocationLoaded runs, so an earlier call throws.
        /// </summary>
        public void Initialize()
        {
            LevelData.Initialize();
            CameraManager.Instance.SetFogData(LevelData);
        }

        public void SetLocationMode(LocationMode mode, Vector3 centerPoint)
        {
            LocationMode = mode;

            // The grid is visible only in Normal and Moving modes; its bounds are read from the
            // model again on every call, not only at load.
            bool showGrid = mode == LocationMode.Normal || mode == LocationMode.Moving;
            if (_grid != null)
            {
                _grid.SetBounds(_model.GetBuildLocationBounds());
                _grid.Show(showGrid);
                _grid.SetCenterPoint(centerPoint, _model.GetBitmap());
            }

            if (LocationModeChanged != null)
            {
                LocationModeChanged(mode, centerPoint);
            }
        }

        /// <summary>
        /// Deploy edges are recomputed on every change. When reloadMainPrefab is false, only the
        /// locked-area slot moves; otherwise the camera start point is set from the model center
        /// and the prefab is loaded again.
        /// </summary>
        private void LocationChanged(LocationDef location, bool reloadMainPrefab)
        {
            UpdateDeployEdges(location.deploy);

            if (!reloadMainPrefab)
            {
                UpdateLockedArea();
                return;
            }
            CameraManager.Instance.SetStartLookPoint(CameraType.LocalIsland, _model.GetCenterPoint());

            LoadLocation(location.prefabId);
        }

        /// <summary>
        /// Moves the slot named lockedArea to the min x of the build bounds, with y and z at zero;
        /// it does nothing before a level is loaded or when the level has no such slot.
        /// </summary>
        private void UpdateLockedArea()
        {
            if (LevelData != null)
            {
                var lockedArea = LevelData.GetSlotPosition("lockedArea");
                if (lockedArea != null)
                {
                    lockedArea.position = new Vector3(_model.GetBuildLocationBounds().min.x, 0f, 0f);
                }
            }
        }

        /// <summary>
        /// Picks two extreme points over all deploy polygons, with map y becoming world z.
        /// LeftDeployEdge is the point with the smallest y, ties going to the larger x;
        /// RightDeployEdge is the point with the smallest x, ties going to the larger y. With
        /// (2,1), (5,1), (0,4), Left ends as (5,0,1) and Right as (0,0,4); with no points, both
        /// keep their starting sentinels.
        /// </summary>
        private void UpdateDeployEdges(lanvetor.evtedor.vector.Vector[][] deploy)
        {
            LeftDeployEdge = new Vector3(float.MinValue, 0f, float.MaxValue);
            RightDeployEdge = new Vector3(float.MaxValue, 0f, float.MinValue);

            foreach (var poly in deploy)
            {
                foreach (var point in poly)
                {
                    // float.Epsilon is the smallest positive float, so the tie branch applies only
                    // when the two values are exactly equal.
                    if (LeftDeployEdge.z - point.y > float.Epsilon || 
                        Mathf.Abs(LeftDeployEdge.z - point.y) < float.Epsilon &&
                        LeftDeployEdge.x < point.x)
                    {
                        LeftDeployEdge = new Vector3(point.x, 0f, point.y);
                    }

                    if (RightDeployEdge.x - point.x > float.Epsilon ||
                        Mathf.Abs(RightDeployEdge.x - point.x) < float.Epsilon &&
                        RightDeployEdge.z < point.y)
                    {
                        RightDeployEdge = new Vector3(point.x, 0f, point.y);
                    }
                }
            }
        }

        /// <summary>
        /// Searches inactive children too, once per type, and serves later calls from the cache. It
        /// needs a loaded location; when no such component exists, nothing is cached and the
        /// indexer throws KeyNotFoundException.
        /// </summary>
        public TransportPath GetTransportPath<T>() where T : TransportPath
        {
            if (_pathes == null)
            {
                _pathes = new Dictionary<Type, TransportPath>();
            }
            Type type = typeof(T);
            if (_pathes.ContainsKey(type) == false) {
                T item = _location.GetComponentInChildren<T>(true);
                if (item != null) {
                    _pathes.Add(type, item);
                }
            }
            return _pathes [type];
        }

        /// <summary>
        /// Loaded and LevelData are cleared before the asynchronous request, so readers see no
        /// level until LocationLoaded runs.
        /// </summary>
        private void LoadLocation (string locationPrefabId)
        {
            Loaded = false;
            LevelData = null;
            PrefabId = locationPrefabId;
            _locationRes = Elravan.Resources.ResourceStorage.Instance.Get<GameObject>(locationPrefabId);
            _locationRes.GetAsset (LocationLoaded);
        }

        /// <summary>
        /// Replaces any previous instance, hides the grid, and initializes level data, fog, camera,
        /// boat and locked area. Loaded is set and LevelLoadDone raised last, so listeners see a
        /// fully set-up level.
        /// </summary>
        private void LocationLoaded (Object prefab)
        {
            if (prefab == null) {
                throw new Exception ( "Can't load location prefab");
            }

            if (_location != null) {
                RemoveCurrentLocation ();
            }

            _location = Object.Instantiate (prefab, Vector3.zero, Quaternion.identity) as GameObject;
            if (_location == null) {
                throw new Exception ("Can't instantiate location prefab"); 
            }

            GameObjectManager.Instance.MoveToParent(GoType.Location, _location.transform);

            _grid = _location.GetComponentInChildren<Grid> (true);
            Bounds bounds = _model.GetBuildLocationBounds();
            if (_grid != null) {
                _grid.SetBounds (bounds);
                _grid.Show (false);
            }

            LevelData = _location.GetComponent<LevelData>();
            LevelData.Initialize();
            CameraManager.Instance.SetFogData(LevelData);
            CameraManager.Instance.GetCamera(CameraType.LocalIsland).SetStartLookPoint(bounds.center);

            LevelEventHandler = _location.GetComponentInChildren<LevelEventHandler>();
            if (SportingBoat != null)
            {
                SportingBoat.Init(_guiManger);
            }

            UpdateLockedArea();

            Loaded = true;

            if (LevelLoadDone != null) {
                LevelLoadDone ();
            }
        }

        /// <summary>
        /// The boat is disposed before LevelData is cleared because SportingBoat is read through
        /// LevelData.
        /// </summary>
        public void Dispose()
        {
            _model.LocationChanged -= LocationChanged;
            if (SportingBoat != null)
            {
                SportingBoat.Dispose();
            }

            if (_locationRes != null) {
                _locationRes.Dispose();
            }

            _pathes = null;
            LevelLoadDone = null;

            LevelData = null;

            RemoveCurrentLocation ();
        }

        private void RemoveCurrentLocation () {
            Object.Destroy (_location);
            _location = null;
        }


        /// <summary>
        /// Repeated calls with the same value return early; obstacles are toggled whether or not a
        /// location is loaded.
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            if (_isEnabled == enabled)
            {
                return;
            }

            _isEnabled = enabled;
           
            // If _location is null, fake items can still be shown
            // so at least we turn off this items' game object.
            if (_location != null)
            {
                _location.SetActive(enabled);
            }

            GameObjectManager.Instance.SetEnabled(GoType.Obstacles, enabled);
        }
    }
}
