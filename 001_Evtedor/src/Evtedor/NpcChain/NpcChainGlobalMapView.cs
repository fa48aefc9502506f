/*
 * Builds and shows the map view of one NPC chain: CreateView clears any earlier view, loads the
 * shared level prefab once, then asks for one item per chain cell through asynchronous resource
 * loads. Each finished load, or failed lookup, counts down itemsToLoad. When the count reaches
 * zero, UpdateChainLines draws the path lines between cells and the onDone callback runs once. The
 * level, container and camera persist across CreateView calls. Items, lines and the available-cell
 * marker are rebuilt each time. Camera zoom changes feed UpdateUiOpacity while a view is open.
 */
using System;
using System.Collections.Generic;
using Elravan.Log;
using Elravan.Resources;
using Evtedor.Common;
using Elravan.SharedLogic;
using Evtedor.GlobalMap;
using UnityEngine;
using Evtedor.Services.ViewServices;
using Assets.Scripts.Evtedor.Common;
using Evtedor.Fx;
using Evtedor.Services.ModelServices;
using evtedor.gameData;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using FogData = Assets.Scripts.Evtedor.Common.FogData;

namespace Evtedor.NpcChain
{
    public class NpcChainGlobalMapView
    {
        private readonly IDataCenter _dataCenter;
        private readonly ISharedLogic _sharedLogic;
        /// <summary>
        /// Name of the scene object found with GameObject.Find, which becomes the parent of the
        /// level.
        /// </summary>
        private const string _containerName = "NpcChainGlobalMap";
        /// <summary>
        /// Path passed to Resources.Load; the level is instantiated from it only on the first Init.
        /// </summary>
        private const string _prefabName = "MillitaryBaseGlobalMap/MillitaryBaseGlobalMap";

        /// <summary>
        /// Created once in Init and reused afterwards, so it doubles as the "already initialised"
        /// flag.
        /// </summary>
        private NpcChainLevel _level;
        private GameObject _globalMapContainer;
        private GameCamera _npcChainGlobalCamera;

        private Action _onDoneCallback;
        private List<NpcChainItem> _npcChainItems;
        private List<GameObject> _chainLines;
        private GameObject _availableCellItem;
        /// <summary>
        /// Slot of the chain being shown; every shared-logic query about stages and cells is keyed
        /// by it.
        /// </summary>
        private string _chainSlotId;
        /// <summary>
        /// Number of item loads still pending; UpdateLoadingProgress finishes the view when it
        /// reaches zero.
        /// </summary>
        private int itemsToLoad;
        private IGuiManager _guiManager;

        public NpcChainGlobalMapView(ISharedLogic sharedLogic, IDataCenter dataCenter, IGuiManager guiManager)
        {
            _guiManager = guiManager;
            _sharedLogic = sharedLogic;
            _dataCenter = dataCenter;
        }

        public FogData FogData
        {
            get
            {
                // Reads the level's fog, so it only works after CreateView has created the level.
                return _level.Fog;
            }
        }

        #region methods
        public void Clear()
        {
            // Destroys the items of the previous view; Init later replaces the list with a new
            // one.
            if (_npcChainItems != null)
            {
                foreach (var item in _npcChainItems)
                {
                    UnityEngine.Object.Destroy(item.gameObject);
                }
                _npcChainItems.Clear();
                _npcChainItems = null;
            }

            if (_availableCellItem != null)
            {
                UnityEngine.Object.Destroy(_availableCellItem);
            }

            ClearChainLines();

            _onDoneCallback = null;

            // Removes the handler that CreateView adds, so repeated views never stack zoom
            // handlers on the camera.
            if (_npcChainGlobalCamera != null)
            {
                _npcChainGlobalCamera.ZoomChanged -= UpdateUiOpacity;
            }
        }

        private void ClearChainLines()
        {
            if (_chainLines != null)
            {
                foreach (var line in _chainLines)
                {
                    UnityEngine.Object.Destroy(line);
                }
                _chainLines.Clear();
                _chainLines = null;
            }
        }

        private void Init()
        {
            // The item list is renewed on every call, but the level below is built only on the
            // first call.
            _npcChainItems = new List<NpcChainItem>();
            if (_level != null)
                return;

            _globalMapContainer = GameObject.Find(_containerName);
            GameObject asset = UnityEngine.Resources.Load<GameObject>(_prefabName);
            _level = asset.InstantiateInParent<NpcChainLevel>(_globalMapContainer);

            if (_level == null)
                throw new Exception("Error initializing clan global map. Object is null");

            _npcChainGlobalCamera = CameraManager.Instance.GetCamera(CameraType.NpcChainGlobalMap);
            // The map starts hidden; a caller shows it through SetEnabled(true).
            SetEnabled(false);
        }

        public void SetEnabled(bool enabled)
        {
            // Skips the work when the container is already in the requested state; on a show it
            // also applies the current zoom opacity.
            if ((_level == null) || (_globalMapContainer.activeSelf == enabled))
                return;

            _level.SetEnabled(enabled);
            _globalMapContainer.SetActive(enabled);

            UpdateUiOpacity();
        }

        public void CreateView(string chainSlotId, Action onDone)
        {
            // Order matters: Clear must run before Init replaces the item list, and the callback
            // is stored only after Clear has reset it.
            Clear();
            _chainSlotId = chainSlotId;
            _dataCenter.NpcChainsModel.LastOpenedNpcChainEventId = _chainSlotId;
            Init();
            if (_npcChainGlobalCamera != null)
            {
                _npcChainGlobalCamera.ZoomChanged += UpdateUiOpacity;
            }
            _onDoneCallback = onDone;

            NpcChainStage chainStage = _sharedLogic.Queries.NpcChain.GetCurrentStage(_chainSlotId);
            Dictionary<int, NpcChainCell> chain = _sharedLogic.Defs.npcChains.chains[chainStage.chain];
            // The counter is set before any item is requested, so callbacks that arrive during the
            // loop still count down from the full total. With an empty chain no item callback
            // runs, so UpdateLoadingProgress is never reached.
            itemsToLoad = chain.Count;

            foreach (var itemData in chain.Keys)
            {
                CreateNpcChainItem(itemData, chain[itemData], _chainSlotId, _level.EnemyPlacement.GetCellTransform(chain[itemData].coords.x, chain[itemData].coords.y), item =>
                {
                    // A null item means its resource was missing; it still counts as loaded but is
                    // not stored.
                    if (item != null)
                        _npcChainItems.Add(item);
                    UpdateLoadingProgress();
                });
            }
        }

        /// <summary>
        /// Lines are drawn only after the last item arrives, because UpdateChainLines walks the
        /// unlocks of all items.
        /// </summary>
        private void UpdateLoadingProgress()
        {
            itemsToLoad--;
            if (itemsToLoad <= 0)
            {
                UpdateChainLines();
                InvokeOnDoneCallback();
            }
        }

        private void UpdateChainLines()
        {
            // Drops the lines of any earlier pass before building new ones.
            ClearChainLines();
            _chainLines = new List<GameObject>();
            NpcChainStage chainStage = _sharedLogic.Queries.NpcChain.GetCurrentStage(_chainSlotId);
            Dictionary<int, NpcChainCell> chain = _sharedLogic.Defs.npcChains.chains[chainStage.chain];
            List<Vector3> pathPoints = new List<Vector3>();
            List<bool> doneGraphList = new List<bool>();

            // The path starts at cell 0 and each leg ends at its cell's place, which stands whether
            // or not the cell's item loaded.
            pathPoints.Add(_level.EnemyPlacement.GetCellTransform(chain[0].coords.x, chain[0].coords.y).position);
            doneGraphList.Add(_sharedLogic.Queries.NpcChain.IsCellComplete(_chainSlotId, "0"));

            // Adds one path point for each unlock of each loaded item, so the path follows item
            // order, not cell id order.
            for (int i = 0; i < _npcChainItems.Count; i++)
            {
                NpcChainCell currentCell = chain[_npcChainItems[i].ChainMapCellId];
                Transform currentCellPosition = _npcChainItems[i].transform.parent;
                foreach (var cellId in currentCell.unlocks)
                {
                    Transform closeCellPosition = _level.EnemyPlacement.GetCellTransform(chain[cellId].coords.x, chain[cellId].coords.y);
                    bool isGraphDone = _sharedLogic.Queries.NpcChain.IsCellComplete(_chainSlotId, cellId.ToString());
                    pathPoints.Add(closeCellPosition.position);
                    doneGraphList.Add(isGraphDone);
                }
            }

            // Smooths the path points into one curve that passes through each of them; the curve
            // is then cut back into one line per leg.
            var spline = new BezierPath();
            spline.Interpolate(pathPoints, 0.35f);
            var splinePoints = spline.GetDrawingPoints2();

            int currentNumber = 0;
            List<Vector3> linePoints = new List<Vector3>();
            for (int i = 0; i < splinePoints.Count; i++)
            {
                // A leg ends where the curve hits the next path point, or at the curve's last
                // point. Its done flag is doneGraphList[currentNumber], the flag of the leg's
                // starting point. With points A, B, C, leg A to B uses cell 0's flag and leg B to
                // C uses B's flag.
                if ((i == splinePoints.Count - 1) || (splinePoints[i] == pathPoints[currentNumber + 1]))
                {
                    linePoints.Add(splinePoints[i]);
                    GameObject gridLine = _level.LinePrefab.InstantiateInParent(_level.EnemyPlacement.GetContainer());
                    gridLine.GetComponent<LineEffect>().Init(linePoints, doneGraphList[currentNumber]);
                    _chainLines.Add(gridLine);
                    linePoints.Clear();
                    currentNumber++;
                }
                // The closing point is also added to the new leg, so adjoining lines share an
                // endpoint.
                if (i != splinePoints.Count - 1)
                    linePoints.Add(splinePoints[i]);
            }
        }

        /// <summary>
        /// Completed cells use the destroyed prefab. If the resource is missing the callback still
        /// fires with null, keeping the count correct, and no item is stored in the list.
        /// </summary>
        private void CreateNpcChainItem(int itemId, NpcChainCell chainDefData, String chainEventId, Transform position, Action<NpcChainItem> doneCallback)
        {
            // Completed cells load the destroyed prefab; the lookup is by prefab name through
            // ResourceStorage.
            var isComplete = _sharedLogic.Queries.NpcChain.IsCellComplete(_chainSlotId, itemId.ToString());
            var itemName = isComplete ? _level.NpcChainItemDestroyedPrefab.Name : _level.NpcChainItemPrefab.Name;
            var resource = ResourceStorage.Instance.Get<GameObject>(itemName);
            if( resource != null )
            {
                resource.GetAsset(asset => {
                    NpcChainItem npcChainItem = asset.InstantiateInParent<NpcChainItem>(position);
                    npcChainItem.Init(itemId, chainDefData, chainEventId, _sharedLogic.Defs, _sharedLogic, _dataCenter, _guiManager);

                    // The cell whose id matches the chain's current cell gets an extra available
                    // marker parented to the same cell transform.
                    bool isAvailable = _sharedLogic.Queries.NpcChain.GetCurrentCellId(_chainSlotId) == itemId.ToString();
                    if( isAvailable )
                    {
                        _availableCellItem = _level.AvailableCellPrefab.InstantiateInParent(position);
                    }
                    // The callback runs only after instantiation, which is what lets CreateView
                    // count finished loads.
                    doneCallback(npcChainItem);
                });
            }
            else
            {
                //ERROR!
                Tracer.LogError("No battle item: " + itemName, TagType.UI);
                doneCallback(null);
            }
        }

        public void HighlightItem(int cellId, bool highlight)
        {
            // Cells whose item is not loaded are silently ignored.
            var item = _npcChainItems.Find(x => x.ChainMapCellId == cellId);
            if (item != null)
                (item as IHighlightable).Highlight(highlight);
        }

        public Vector3 GetItemPosition(int cellId)
        {
            var item = _npcChainItems.Find(x => x.ChainMapCellId == cellId);
            if (item != null)
                return item.transform.position;
            // A missing item is logged and yields the origin, so callers get a position in every
            // case.
            Tracer.LogError(string.Format("GetItemPosition error. No npcCellItem view with id = {0}", cellId), TagType.UI);
            return Vector3.zero;
        }
        #endregion methods

        #region LogicEvents
        private void UpdateUiOpacity()
        {
            float zoom = _npcChainGlobalCamera.GetDistanceNormalized();
            // Full glow up to a normalised distance of 0.4, then 0.8 minus the distance, clamped
            // to 0..1. For example, 0.3 gives 1.0, 0.5 gives 0.3, and 0.9 gives 0.
            float glow = Mathf.Clamp((zoom > 0.4f) ? (0.8f - zoom) : 1.0f, 0, 1.0f);

            UpdateOpacity(glow);
        }

        public void UpdateOpacity(float opacity)
        {

        }
        #endregion LogicEvents

        #region private methods
        private void InvokeOnDoneCallback()
        {
            // The callback is cleared after it runs, so it fires at most once per CreateView.
            if (_onDoneCallback != null)
            {
                _onDoneCallback();
                _onDoneCallback = null;
            }
        }
        #endregion private methods
    }
}
