/*
 * Keeps the scene objects of a grid map in step with a global map model: one item view per cell
 * id, fog state per grid cell, price labels, selection and the popups that open cells. The
 * constructor subscribes to player, informer and mission events, while Init subscribes to the map
 * model's events, takes over the scene object, creates views for cells that are already open and
 * hooks the camera. The full pass over every cell (HandleAllCells) runs only once the model is
 * initialized and a FogOfWar component exists; until then the player-event handlers do nothing.
 * Clicks flow from the placement component or from item views into OnClick, then SelectCell, a
 * popup, and finally OpenCell, which spends resources and asks the model to open the cell.
 * Per-cell fog changes are only recorded by HandleCell and SetCellState; they reach the scene when
 * a caller runs FogOfWar.Apply.
 */
using Assets.Scripts.Evtedor.Common;
using Elravan.Common;
using Elravan.Common.Resources;
using Elravan.Locale;
using Elravan.Audio;
using Evtedor.Battle;
using Evtedor.Common;
using Evtedor.Fx.ClanChestPoints;
using Evtedor.GlobalMap.HeroPartsCell;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Tools;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Elravan.SharedLogic;
using Elravan.Resources;
using vector = lanvetor.evtedor.vector;
using lanvetor;
using lanvetor.evtedor;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;
using Elravan.Log;

namespace Evtedor.GlobalMap
{

    public class GlobalMapView : IClickEventListener, IDisposable
    {
        /// <summary>
        /// Resource path of the shared base prefab; every item view starts as an instance of it,
        /// and the factory turns that instance into the concrete view.
        /// </summary>
        private const string _mainPrefabName = "Common/GlobalItemBase";
        private const string _lockedHeroCellPopupPrefab = "Gui/GlobalMap/HeroCellPopup";

        /// <summary>
        /// Live item views keyed by cell id. A cell appears here only after its prefab has loaded,
        /// so a view may be missing for a short time after AddGlobalMapItem is called.
        /// </summary>
        private readonly Dictionary<string, GlobalMapItemView> _views = new Dictionary<string, GlobalMapItemView>();
        private readonly GlobalMapModel _mapModel;
        private readonly IDataCenter _dataCenter;
        private readonly IGuiManager _guiManager;
        
        private readonly GlobalViewFactory _viewFactory;

        private SetLightmapPerPrefab _lightMapSettings;
        private GameObject _globalMap;

        private FogOfWar _fogOfWar;
        private GlobalMapItemPlacement _cellPlacement;
        /// <summary>
        /// Grid coordinates of the selected cell, or null. SetSelectedCell uses the previous value
        /// to restore that cell's real fog state.
        /// </summary>
        private Vector2? _selectedCell;
        private readonly EffectsController _effectsController;
        private bool _globalMapInitialized = false;
	    /// <summary>
	    /// Set by item clicks, grid clicks and programmatic selection. The background click handler
	    /// clears the selection only when the flag is false and then resets it, so a click that an
	    /// item has already handled does not undo its own selection.
	    /// </summary>
	    private bool _isValidClick = false;
        /// <summary>
        /// Grid coordinates of the neighbouring cells that were painted Selected around the current
        /// selection. SetSelectedCell drains this queue to return them to Unavailable.
        /// </summary>
        private Queue<Vector2> _higlitedCells = new Queue<Vector2>();

        /// <summary>
        /// Grid coordinates of cells whose price label is shown. AddPriceCell keeps the list free
        /// of duplicates, and zoom changes refade each entry.
        /// </summary>
        private readonly List<Pair<int, int>> _priceCells = new List<Pair<int, int>>();
        private GameCamera _globalMapCamera;

        public event Action Initialized;
        public event Action<string, bool> MenuStatusChanged;

        public FogData FogData { get; private set; }

        /// <summary>
        /// World position of the last own view that was marked for disposal after an ownership
        /// change. PlayEffects shows the clan chest points there, or at Vector3.zero if nothing has
        /// been recorded yet.
        /// </summary>
        private Vector3 _lastDestroyedPos;

        private ISharedLogic _logic;

        /// <summary>
        /// Only player, informer and mission events are subscribed here. Their handlers check
        /// _globalMapInitialized and _fogOfWar, so they stay inert until Init has wired up the
        /// scene.
        /// </summary>
        public GlobalMapView(ISharedLogic logic, IDataCenter dataCenter, IGuiManager guiManager, ITickScheduler tickScheduler)
        {
            _logic = logic;
            _mapModel = dataCenter.GlobalMapModel;
            _dataCenter = dataCenter;
            _guiManager = guiManager;

            _dataCenter.PlayerModel.ResourceChanged += OnResourceChanged;
            _dataCenter.InformersModel.InformersChanged += InformersModelOnInformersChanged;
            _dataCenter.PlayerModel.HeadquarterLevelChanged += HandleAllCells;
            _dataCenter.Missions.ProcessedMissionComplete += OnProcessedMissionComplete;

            _viewFactory = new GlobalViewFactory(logic, dataCenter, _guiManager, tickScheduler);

            _effectsController = new EffectsController();
        }

        public GlobalMapItemView GetItem(string cellId)
        {
            GlobalMapItemView item;
            _views.TryGetValue(cellId, out item);

            return item;
        }

        public void Init(GameObject globalMap)
        {
            // The model events are subscribed before InitGlobalMap runs, so a GlobalMapInitialized
            // raised during setup still reaches OnGlobalMapInitialized.
            _mapModel.MapItemCreated += OnMapItemCreated;
            _mapModel.MapItemDestroyed += DestroyMapItemView;

            _mapModel.GlobalMapInitialized += OnGlobalMapInitialized;
            _mapModel.MapItemOwnerChanged += OnGlobalMapItemOwnerChanged;
            // The model may have signalled before this view listened (the world loads first),
            // its open cells made then: they get their views here.
            _globalMapInitialized = _mapModel.Initialized;

            // InitGlobalMap raises Initialized before the loop below runs, so listeners of that
            // event do not yet see views for cells that are already open.
            InitGlobalMap(globalMap);
            foreach (GlobalMapItem item in _mapModel.GetOpenCells())
            {
                AddGlobalMapItem(item.CellId, item.Def, item);
            }
            SetupCamera();
        }

        /// <summary>
        /// The selection is cleared both in this class and in the static MapItemBase state. Fog is
        /// applied at once only when asked.
        /// </summary>
        public void ClearSelection(bool instantlyUpdateFog = false)
        {
            SetSelectedCell(null);
            MapItemBase.ClearSelection();

            if (instantlyUpdateFog) { _fogOfWar.Apply(true); }
        }

        public void SetEnabled(bool enabled)
        {
            // Visibility is toggled on the parent of the map object, and the call does nothing
            // when the parent is already in the requested state.
            if (_globalMap == null || _globalMap.transform.parent.gameObject.activeSelf == enabled) { return; }

            if (enabled)
            {
                // Fog data and lightmaps are re-initialised before activation so that the map
                // shows with current settings when it becomes visible again.
                if (FogData != null) { FogData.Initialize(); }
                if (_lightMapSettings != null) { _lightMapSettings.Initialize(); }
            }

            _globalMap.transform.parent.gameObject.SetActive(enabled);
        }

        public void Uninit()
        {
            if (_globalMap != null) { UnityEngine.Object.Destroy(_globalMap); }
        }

        private void SetupCamera()
        {
            // This is the same camera InitGlobalMap hooks for zoom. Starting a drag deselects the
            // cell.
            GameCamera gameCamera = CameraManager.Instance.GetCamera(CameraType.GlobalMap);
            gameCamera.DragStarted += OnCameraDragStarted;
        }

        private void OnCameraDragStarted()
        {
            SetSelectedCell(null);
        }

        /// <summary>
        /// Takes over the scene object: it moves the object under the global map parent, reads the
        /// fog, lightmap and placement components, wires the background click and zoom, tries the
        /// cell pass, installs this object as the level click listener, hides the map and signals
        /// Initialized.
        /// </summary>
        private void InitGlobalMap(GameObject globalMap)
        {
            _globalMap = globalMap;

            // A null object stops setup here with an exception, before any component is read.
            if (_globalMap == null)
            {
                throw new Exception("Error initializing global map. Object is null");
            }

            GameObjectManager.Instance.MoveToParent(GoType.GlobalMap, _globalMap.transform);

            FogData = _globalMap.GetComponent<Assets.Scripts.Evtedor.Common.FogData>();
            _lightMapSettings = _globalMap.GetComponent<SetLightmapPerPrefab>();

            _globalMapCamera = CameraManager.Instance.GetCamera(CameraType.GlobalMap);
            _globalMapCamera.ZoomChanged += OnCameraZoomChanged;

            _cellPlacement = _globalMap.GetComponent<GlobalMapItemPlacement>();
            // Raised for clicks on the map background. The check on _isValidClick keeps a click
            // that an item or OnClick has already handled from clearing its fresh selection.
            _cellPlacement.Click += () =>
                {
                    // Background click (not UI)
                    if (!_isValidClick)
                    {
                        ClearSelection(false);
                    }
                    _isValidClick = false;
                };

            _fogOfWar = _globalMap.GetComponent<FogOfWar>();

            // If the model is already initialized, the fog is built and every cell is handled now.
            // Otherwise OnGlobalMapInitialized does this later.
            TryInitializeCells();

            _globalMap.GetComponentInChildren<LevelEventHandler>().SetListener(this);

            // The map starts hidden. A later SetEnabled(true) shows it.
            SetEnabled(false);

            if (Initialized != null) { Initialized(); }
        }

        /// <summary>
        /// Works out a cell's fog state from the model and brings its price label and view in line
        /// with it. Open cells lose their price. Locked cells get a view only when displayable
        /// while locked. Every other cell counts as Unavailable, shows its price when it is buyable
        /// and has a cost, and gets a view when it is always displayable or a story cell. Nothing
        /// is applied here, and callers such as HandleAllCells call Apply afterwards.
        /// </summary>
        private void HandleCell(string cellId)
        {
            GlobalMapCellDef cellDef = _dataCenter.Defs.globalMap.cells[cellId];
            vector.Vector coords = cellDef.coords;

            int x = coords.x;
            int y = coords.y;

            // Cells outside the placement grid are skipped entirely: they get no fog state, price
            // or view.
            if (_cellPlacement.InBounds(x, y))
            {
                CellState cellState;

                if (_mapModel.IsCellOpen(cellId))
                {
                    cellState = CellState.Open;
                    _cellPlacement.HideCellPrice(x, y);
                    RemovePriceCell(cellId);
                }
                else if (_mapModel.IsCellLocked(cellId))
                {
                    // AddGlobalMapItem is given no model item here, so a clan base cell gets no
                    // view from this path.
                    cellState = CellState.Locked;
                    if (cellDef.IsDisplayableWhenLocked())
                    {
                        AddGlobalMapItem(cellId, cellDef, null);
                    }
                }
                else
                {
                    cellState = CellState.Unavailable;
                    if (_mapModel.IsCellBuyable(cellId))
                    {
                        // A buyable cell without a cost shows no price label and is not tracked in
                        // _priceCells.
                        if (cellDef.cost != null)
                        {
                            PlayerResources cost = PlayerResources.Create(cellDef.cost);
                            // The last argument tells the label whether the player can currently
                            // afford the cost. OnResourceChanged calls back into this method to
                            // refresh it.
                            _cellPlacement.ShowCellPrice(x, y, cost, _dataCenter.PlayerModel.IsResourcesEnough(cost));
                            AddPriceCell(cellId);
                        }
                    }

                    // A story cell gets a view only once its mission conditions are met. Story and
                    // always-displayable cells that already have a view only get their bubble
                    // refreshed, except mines.
                    if (cellDef.IsAlwaysDisplayable() || cellDef.IsStory())
                    {
                        if (!_views.ContainsKey(cellId))
                        {
                            bool isStoryConditionsFullfilled = true;
                            if (cellDef.IsStory())
                            {
                                isStoryConditionsFullfilled = _dataCenter.Missions.CheckCompleteMissionConditionForStoryCell(cellDef);
                            }
                            
                            if (isStoryConditionsFullfilled)
                            {
                                AddGlobalMapItem(cellId, cellDef, null);
                            }
                        }
                        else if (!cellDef.IsMine())
                        {
                            _views[cellId].UpdateBubble();
                        }
                    }
                }

                // Records the state only. The fog is redrawn when a caller calls Apply.
                _fogOfWar.SetCellState(x, y, cellId, cellState);
            }
        }

        /// <summary>
        /// Grid-coordinate form used for neighbours and restored selections. It quietly ignores
        /// out-of-bounds coordinates and grid positions that have no cell id.
        /// </summary>
        private void HandleCell(int x, int y)
        {
            if (!_cellPlacement.InBounds(x, y)) { return; }

            string cellId = _mapModel.GetCellId(x, y);
            if (!string.IsNullOrEmpty(cellId)) { HandleCell(cellId); }
        }

        /// <summary>
        /// Called from InitGlobalMap and from OnGlobalMapInitialized, so whichever of the two runs
        /// last, with both conditions true, builds the fog and runs the full cell pass.
        /// ActivateCells runs on every call.
        /// </summary>
        private void TryInitializeCells()
        {
            _cellPlacement.ActivateCells();

            if (_globalMapInitialized && _fogOfWar != null)
            {
                _fogOfWar.Init(_mapModel, _cellPlacement.Width, _cellPlacement.Height);
                HandleAllCells();
            }
        }

        public EffectsController GetEffectsController()
        {
            return _effectsController;
        }

        /// <summary>
        /// Runs for cells that are currently open. Own views are queued for an effect. An own view
        /// that is not always displayable is marked for disposal, and its position is kept for the
        /// clan chest points effect. A zone or mission taken by another player gets a view if it
        /// has none, and story cells are re-evaluated. A story cell triggers a full cell pass.
        /// </summary>
        private void OnGlobalMapItemOwnerChanged(string cellId, string playerId)
        {
            GlobalMapItem cellItem = _mapModel.GetOpenCell(cellId);

            if (cellItem != null)
            {
                DeployEffects(cellId, cellItem);

                // Disposal is only marked here. PlayEffects later hides the view and destroys it
                // after a delay.
                if (!cellItem.Def.IsAlwaysDisplayable() && cellItem.PlayerId == _dataCenter.PlayerModel.PlayerId && _views.ContainsKey(cellId))
                {
                    GlobalMapItemView view = GetItem(cellId);
                    view.IsWaitingForDisposal = true;
                    _lastDestroyedPos = view.transform.position;
                }

                if (cellItem.Def.IsZone() || cellItem.Def.IsMission())
                {
                    if (cellItem.PlayerId != _dataCenter.PlayerModel.PlayerId && !_views.ContainsKey(cellId))
                    {
                        AddGlobalMapItem(cellId, cellItem.Def, cellItem);
                    }

                    UpdateStories();
                }
                else if (cellItem.Def.IsStory())
                {
                    HandleAllCells();
                }
            }
        }

        /// <summary>
        /// A view flagged to play an effect is not destroyed at once by DestroyMapItemView; it
        /// waits for PlayEffects.
        /// </summary>
        private void DeployEffects(string cellId, GlobalMapItem cellItem)
        {
            if (cellItem.PlayerId == _dataCenter.PlayerModel.PlayerId && _views.ContainsKey(cellId))
            {
                GlobalMapItemView view = GetItem(cellId);
                view.IsQueuedToPlayEffect = true;
            }
        }

        /// <summary>
        /// Re-evaluates every story cell. HandleCell does not create views for open cells, so open
        /// story cells get their view, built from the open item, in the second step, which replaces
        /// any existing view for that id.
        /// </summary>
        private void UpdateStories()
        {
            foreach (KeyValuePair<string, GlobalMapCellDef> kvp in _dataCenter.Defs.globalMap.cells)
            {
                GlobalMapCellDef def = kvp.Value;
                if (def is GlobalMapCellStoryDef)
                {
                    HandleCell(kvp.Key);

                    if (_mapModel.IsCellOpen(kvp.Key))
                    {
                        GlobalMapItem item = _mapModel.GetOpenCell(kvp.Key);
                        AddGlobalMapItem(kvp.Key, def, item);
                    }
                }
            }
        }

        /// <summary>
        /// The model finished initializing after this view was set up, so the deferred fog and cell
        /// pass can run now.
        /// </summary>
        private void OnGlobalMapInitialized()
        {
            _globalMapInitialized = true;
            TryInitializeCells();
        }

        /// <summary>
        /// Ids without a view are ignored. A view still waiting to play its effect is only marked
        /// for disposal, and PlayEffects destroys it later through this same method.
        /// </summary>
        private void DestroyMapItemView(string cellId)
        {
            if (!_views.ContainsKey(cellId)) { return; }

            GlobalMapItemView view = _views[cellId];
            if (view.IsQueuedToPlayEffect)
            {
                view.IsWaitingForDisposal = true;
                return;
            }

            view.Dispose();
            UnityEngine.Object.Destroy(view.gameObject);
            _views.Remove(cellId);
        }

        /// <summary>
        /// No view is made when the def has no prefab id, when a given model item reports itself
        /// disabled, or, with no item, for a clan base cell. Otherwise the shared base prefab is
        /// loaded and the rest happens in the asset callback.
        /// </summary>
        private void AddGlobalMapItem(string cellId, GlobalMapCellDef cellDef, GlobalMapItem item)
        {
            if (string.IsNullOrEmpty(cellDef.prefabId))
            {
                return;
            }

            if (item != null)
            {
                if (!item.IsEnabled())
                {
                    return;
                }
            }
            else
            {
                if (cellDef.IsClanBase())
                    return;
            }

            IResource<UnityEngine.Object> mainResource = ResourceStorage.Instance.Get<UnityEngine.Object>(_mainPrefabName);
            mainResource.GetAsset(mainPrefab =>
            {
                // The checks against _views sit inside the callback, so they see the dictionary as
                // it is when the asset arrives.
                Vector3 position = _cellPlacement.GetCoords(cellDef.coords.x, cellDef.coords.y);
                GameObject view = UnityEngine.Object.Instantiate(mainPrefab, position, Quaternion.identity) as GameObject;

                if (view == null)
                {
                    return;
                }

                GameObjectManager.Instance.MoveToParent(GoType.GlobalMap, view.transform);
                view.name = cellId;

                // If the existing view was only marked for deferred disposal here, the second
                // check below still disposes and destroys it before the new view takes its id.
                if (_views.ContainsKey(cellId))
                {
                    DestroyMapItemView(cellId);
                }

                GlobalMapItemView globalMapItemView = _viewFactory.Create(view, cellDef, item);
                // Clicks with grid coordinates go through the normal grid click path. A click
                // without coordinates counts as handled and only clears the cell selection.
                globalMapItemView.Clicked += coords =>
                    {
                        if (coords != null)
                        {
                            OnClick((int) coords.Value.x, (int) coords.Value.y);
                        }
                        else
                        {
                            _isValidClick = true;
                            SetSelectedCell(null);
                        }
                    };
                globalMapItemView.MenuStatusChanged += MenuStatusChanged;

                if (_views.ContainsKey(cellId))
                {
                    _views[cellId].Dispose();
                    UnityEngine.Object.Destroy(_views[cellId].gameObject);
                }

                _views[cellId] = globalMapItemView;
            });
        }

        /// <summary>
        /// A newly opened cell gets its view, loses its price and becomes Open in the fog. Its four
        /// direct neighbours are then re-handled, because opening a cell can make them buyable. For
        /// example, a cell at (3,5) updates (4,5), (2,5), (3,6) and (3,4). The fog is applied once
        /// after all of these changes.
        /// </summary>
        private void OnMapItemCreated(GlobalMapItem item)
        {
            int x = item.Def.coords.x;
            int y = item.Def.coords.y;

            AddGlobalMapItem(item.CellId, item.Def, item);

            _cellPlacement.HideCellPrice(x, y);
            RemovePriceCell(item.CellId);
            _fogOfWar.SetCellState(x, y, item.CellId, CellState.Open);

            // Clan bases do not refresh their neighbours, just as IsOpenNeighbour does not count
            // them as open.
            if (_globalMapInitialized && !(item is ClanBaseMapItem))
            {
                HandleCell(x + 1, y);
                HandleCell(x - 1, y);
                HandleCell(x, y + 1);
                HandleCell(x, y - 1);
            }

            _fogOfWar.Apply();

            // Only zones owned by another player re-run the story check.
            if (_globalMapInitialized && item.Def.IsZone() && item.PlayerId != _dataCenter.PlayerModel.PlayerId)
            {
                UpdateStories();
            }
        }

        /// <summary>
        /// Does its work only when the selection actually changes. It restores the previously
        /// highlighted neighbours and the previous cell, then marks the new cell and its openable
        /// neighbours Selected and applies the fog. The cell popup is hidden on every call.
        /// </summary>
        private void SetSelectedCell(Vector2? cell)
        {
            bool changed = _selectedCell != cell;
            if (changed)
            {
                // The new cell's fog state is read before any restoring takes place. With no new
                // cell the state defaults to Locked.
                CellState cellState = CellState.Locked;
                if (cell != null)
                {
                    cellState = _fogOfWar.GetCellState((int)cell.Value.x, (int)cell.Value.y);
                }

                // Highlighted neighbours go back to Unavailable. Those now Locked are left as they
                // are.
                while (_higlitedCells.Count > 0)
                {
                    Vector2 coords = _higlitedCells.Dequeue();
                    string cellId = _mapModel.GetCellId((int)coords.x, (int)coords.y);
                    if( _fogOfWar.GetCellState((int)coords.x, (int)coords.y) != CellState.Locked )
                    {
                        _fogOfWar.SetCellState((int)coords.x, (int)coords.y, cellId, CellState.Unavailable);
                    }
                }

                if (_selectedCell != null)
                {
                    // Re-handling the old cell replaces its Selected state with the state the
                    // model implies.
                    HandleCell((int)_selectedCell.Value.x, (int)_selectedCell.Value.y);
                }
                if (_fogOfWar != null)
                {

                    if (cell.HasValue)
                    {
                        string cellId = _mapModel.GetCellId((int) cell.Value.x, (int) cell.Value.y);
                        GlobalMapCellDef def = _logic.Defs.globalMap.cells[cellId];
                        // A locked hero part cell is not painted. Returning here also skips the
                        // assignment of _selectedCell and the popup hide at the end, and no Apply
                        // runs.
                        if (def.IsHeroPartCell() && cellState == CellState.Locked)
                        {
                            return;
                        }

                        _fogOfWar.SetCellState((int)cell.Value.x, (int)cell.Value.y, cellId, CellState.Selected);
                        // Neighbours the model reports as openable from this cell are highlighted
                        // too, unless they are already open. They are queued so that the next
                        // change of selection restores them.
                        var availableCells = _mapModel.GetAvailableToOpenCells(cellId);
                        if (availableCells != null)
                            foreach (var availableCellId in availableCells)
                            {
                                int availableCellX =
                                    _dataCenter.Defs.globalMap.cells[availableCellId].coords.x;
                                int availableCellY =
                                    _dataCenter.Defs.globalMap.cells[availableCellId].coords.y;
                                if (!_mapModel.IsCellOpen(availableCellId))
                                {
                                    _fogOfWar.SetCellState(availableCellX, availableCellY, _mapModel.GetCellId(availableCellX, availableCellY),
                                        CellState.Selected);
                                    _higlitedCells.Enqueue(new Vector2(availableCellX, availableCellY));
                                }
                            }
                    }

                    _fogOfWar.Apply();
                }
            }

            _selectedCell = cell;

            _cellPlacement.HideCellPopup();
        }

        /// <summary>
        /// Turns a world position into grid coordinates through the placement component and treats
        /// it as a grid click.
        /// </summary>
        public void OnClick(Vector2 coords)
        {
            Vector2 cell = _cellPlacement.GetCell(coords);
            int x = (int) cell.x;
            int y = (int) cell.y;
            this.OnClick(x, y);
        }

        /// <summary>
        /// When set, grid clicks on any other cell id are ignored, including positions that have no
        /// cell.
        /// </summary>
        public string ClickableCell { get; set; }

        public event Action<string> OnCellClick;

        /// <summary>
        /// Marks the click handled and drops the old selection first. It then rejects empty, open,
        /// locked and unbuyable cells, mostly with a log line or alert. Hero part cells are
        /// selected even when locked or unbuyable, so their popup can show the reason. Buyable
        /// cells go on to SelectCell.
        /// </summary>
        private void OnClick(int cellX, int cellY)
        {
            _isValidClick = true;
            SetSelectedCell(null);

            string cellId = _mapModel.GetCellId(cellX, cellY);
            if (ClickableCell != null && ClickableCell != cellId)
                return;

            // Listeners are told about the click before the id is validated, so they may receive
            // null or an empty id.
            if (OnCellClick != null)
            {
                OnCellClick(cellId);
            }

            if (string.IsNullOrEmpty(cellId))
            {
                Tracer.Log("No cell at coords (" + cellX + ", " + cellY + ")");
                return;
            }

            if (_mapModel.IsCellOpen(cellId))
            {
                Tracer.Log("Cell (" + cellX + ", " + cellY + ") is already open");
                return;
            }

            // This check comes before the locked check, so hero part cells reach SelectCell
            // whatever their fog state.
            if (_dataCenter.Defs.globalMap.cells[cellId].IsHeroPartCell())
            {
                SelectCell(cellId);
                return;
            }

            if (_mapModel.IsCellLocked(cellId))
            {
                Tracer.Log("Cell (" + cellX + ", " + cellY + ") is under hard fog");

                if (_views.ContainsKey(cellId))
                {
                    GlobalMapCellDef cellDef = _dataCenter.Defs.globalMap.cells[cellId];
                    RestrictionFlags unsatisfiedFlags;
                    // The headquarters alert shows only when the fog restriction fails on building
                    // level. The value of the first entry in mapItems, plus one, fills the
                    // message.
                    if (!_dataCenter.RestrictionManager.IsRestrictionSatisfied(cellDef.fogRestriction, out unsatisfiedFlags) && (unsatisfiedFlags & RestrictionFlags.BuildingsLevel) > 0)
                    {
                        _guiManager.ShowAlert(Locale.TryGet("cell_locked_by_headquarters", cellDef.fogRestriction.mapItems.Values.First() + 1));
                    }
                }

                return;
            }

            // Decor cells fail silently. If a non-clan-base neighbour is open, the alert names the
            // cell id the buy restriction requires, when there is one. Otherwise the player is
            // told the cell is not adjacent.
            if (!_mapModel.IsCellBuyable(cellId))
            {
                GlobalMapCellDef def = _dataCenter.Defs.globalMap.cells[cellId];
                if (def.type == "decor")
                {
                    return;
                }

                if (IsOpenNeighbour(cellX + 1, cellY)
                    || IsOpenNeighbour(cellX - 1, cellY)
                    || IsOpenNeighbour(cellX, cellY + 1)
                    || IsOpenNeighbour(cellX, cellY - 1))
                {
                    RestrictionsDef restrictions = def.buyRestriction;
                    if (restrictions != null)
                    {
                        if (!string.IsNullOrEmpty(restrictions.openCell.id))
                        {
                            _guiManager.ShowAlert(Locale.TryGet("cell_unavailable", restrictions.openCell.id));
                        }
                    }
                }
                else
                {
                    _guiManager.ShowAlert(Locale.TryGet("cell_not_nearest"));
                }

                Tracer.Log("Cell (" + cellX + ", " + cellY + ") is not buyable (either neighbour cell is not open or restriction is not met)");

                return;
            }

            SelectCell(cellId);
        }

        /// <summary>
        /// Counts as open only when the coordinates are in bounds and the model has an open item
        /// there that is not a clan base.
        /// </summary>
        private bool IsOpenNeighbour(int x, int y)
        {
            if (_cellPlacement.InBounds(x, y))
            {
                GlobalMapItem item = _mapModel.GetOpenCell(x, y);
                return item != null && !(item is ClanBaseMapItem);
            }

            return false;
        }

        /// <summary>
        /// Selecting paints the fog, then shows the popup whose confirm action calls OpenCell.
        /// Passing setValidClick as false leaves the click flag untouched. GotoCell does this when
        /// it had to open the map first.
        /// </summary>
        public void SelectCell(string cellId, bool setValidClick = true)
        {
			if (setValidClick)
            	_isValidClick = true;

            GlobalMapCellDef cellDef = _dataCenter.Defs.globalMap.cells[cellId];
            vector.Vector coords = cellDef.coords;

            SetSelectedCell(new Vector2(coords.x, coords.y));

            PlayerResources cost = PlayerResources.Create(_dataCenter.Defs.globalMap.cells[cellId].cost);

            // Regular cells get the plain price popup.
            if (!cellDef.IsHeroPartCell())
            {
                _cellPlacement.ShowCellPopup(coords.x, coords.y, cost, () => OpenCell(cost, cellId));
            }
            else
            {
                GlobalMapCellHeroPartsDef cellHeroDef = cellDef as GlobalMapCellHeroPartsDef;

                string mapItemError = null;
                RestrictionFlags unsatisfiedFlags;
                // The error shown in the hero popup prefers the headquarters-level restriction
                // over adjacency. With no error, the popup shows the rewards and the same open
                // action.
                if (!_dataCenter.RestrictionManager.IsRestrictionSatisfied(cellHeroDef.fogRestriction, out unsatisfiedFlags) && (unsatisfiedFlags & RestrictionFlags.BuildingsLevel) > 0)
                {
                    mapItemError = Locale.TryGet("cell_locked_by_headquarters", cellHeroDef.fogRestriction.mapItems.Values.First() + 1);
                }
                else if (!_mapModel.IsCellBuyable(cellId))
                {
                    mapItemError = Locale.TryGet("cell_not_nearest");
                }

                var rewardDef = cellHeroDef.heroCellReward;
                KeyValuePair<string, int>? matchingPart;

                var dataList = _mapModel.GetAvailableDataForHeroCellReward(rewardDef, out matchingPart, cellId);
 
                // The reward type is HeroParts when the reward def lists parts, otherwise
                // Abilities.
                _cellPlacement.ShowHeroCellPopup(_logic, (rewardDef.parts != null ? 
                    HeroCellPopup.HeroCellRewardType.HeroParts : 
                    HeroCellPopup.HeroCellRewardType.Abilities), 
                        mapItemError, 
						coords.x,
						coords.y,
                        dataList, matchingPart, cost, () => OpenCell(cost, cellId));
            }
        }

        /// <summary>
        /// Resource spending, including any shortfall handling, is left to ResourceSpendTool. Its
        /// callback opens the cell, passes whether resources fell short, and plays the open sound.
        /// </summary>
        private void OpenCell(PlayerResources cost, string cellId)
        {
            ResourceSpendTool.Process(
                    cost,
                    _guiManager,
                    _dataCenter.PlayerModel.GetResourcesCost,
                    _dataCenter.PlayerModel.Resources,
                    (enough, builders) =>
                    {
                        _mapModel.OpenCell(cellId, !enough);
						AudioSystem.Instance.PlaySound(AudioLibrary.Sound_open_map);
                    },
                    null, null);
        }

        /// <summary>
        /// Selects an existing item view. Ids without a view are ignored.
        /// </summary>
        public void SelectItem(string cellId, bool setValidClick = true)
        {
            GlobalMapItemView view = GetItem(cellId);
            if (view == null)
            {
                return;
            }

			if (setValidClick)
            	_isValidClick = true;

            view.SetSelected();
        }

        /// <summary>
        /// A resource change can change affordability, so every costed, in-bounds cell that is
        /// neither open nor locked and is buyable is re-handled to refresh its price label. Decor
        /// cells are skipped. The fog is not applied here.
        /// </summary>
        private void OnResourceChanged(string resType, int value)
        {
            if (_globalMapInitialized && _fogOfWar != null)
            {
                foreach (KeyValuePair<string, GlobalMapCellDef> kvp in _dataCenter.Defs.globalMap.cells)
                {
                    if (kvp.Value.type == "decor") { continue; }
                    int x = kvp.Value.coords.x;
                    int y = kvp.Value.coords.y;
                    if (kvp.Value.cost != null && _cellPlacement.InBounds(x, y) &&
                        !_mapModel.IsCellOpen(kvp.Key) && !_mapModel.IsCellLocked(kvp.Key))
                    {
                        if (_mapModel.IsCellBuyable(kvp.Key))
                        {
                            HandleCell(kvp.Key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Full pass over every cell def. It also runs on headquarters level changes and does
        /// nothing before the model and fog are ready.
        /// </summary>
        private void HandleAllCells()
        {
            if (_globalMapInitialized && _fogOfWar != null)
            {
                foreach (string cellId in _dataCenter.Defs.globalMap.cells.Keys)
                {
                    HandleCell(cellId);
                }

                _fogOfWar.Apply();
            }
        }

        private void OnProcessedMissionComplete(string missionId)
        {
            UpdateStories();
        }

        /// <summary>
        /// Empties the local collections and removes every event subscription made in the
        /// constructor, Init, InitGlobalMap and SetupCamera, except the placement Click lambda.
        /// </summary>
        public void Dispose()
        {
            _views.Clear();
            _higlitedCells.Clear();
            _higlitedCells = null;
            _priceCells.Clear();

            
            if (_globalMapCamera != null)
            {
                _globalMapCamera.ZoomChanged -= OnCameraZoomChanged;
                _globalMapCamera.DragStarted -= OnCameraDragStarted;
            }

            _mapModel.MapItemCreated -= OnMapItemCreated;
            _mapModel.MapItemDestroyed -= DestroyMapItemView;
            _mapModel.GlobalMapInitialized -= OnGlobalMapInitialized;
            _mapModel.MapItemOwnerChanged -= OnGlobalMapItemOwnerChanged;

            _dataCenter.PlayerModel.ResourceChanged -= OnResourceChanged;
            _dataCenter.InformersModel.InformersChanged -= InformersModelOnInformersChanged;
            _dataCenter.PlayerModel.HeadquarterLevelChanged -= HandleAllCells;

            _dataCenter.Missions.ProcessedMissionComplete -= OnProcessedMissionComplete;
        }

        /// <summary>
        /// Informer items that now report themselves disabled lose their views.
        /// </summary>
        private void InformersModelOnInformersChanged()
        {
            if (_globalMapInitialized && _fogOfWar != null)
            {
                // Ids are collected first because DestroyMapItemView removes entries from _views,
                // which cannot be done while enumerating it.
                List<string> itemsToDestroy = new List<string>();
                foreach (var kvp in _views)
                {
                    if (kvp.Value.Model is InformersBaseMapItem && !kvp.Value.Model.IsEnabled())
                    {
                        itemsToDestroy.Add(kvp.Key);
                    }
                }

                foreach (var key in itemsToDestroy)
                {
                    DestroyMapItemView(key);
                }
            }
        }

        /// <summary>
        /// With a cell id, targets that open cell if it has a view. Without one, targets the first
        /// open cell, not owned by the player, that passes the filters and has a view. The map is
        /// opened if needed. The target is selected, or clicked when it has no view, unless it is
        /// the player's own, and the camera looks at it.
        /// </summary>
        public void GotoCell(string cellId = null, bool? isPlayerBase = null, string cellType = "", bool showAlert = false)
        {
            string goCellId = cellId;
            GlobalMapItemView goItem = null;

            foreach (GlobalMapItem item in _mapModel.GetOpenCells())
            {
                // A null id and an empty id both mean search, but only a null id also excludes
                // clan bases.
                if (string.IsNullOrEmpty(cellId))
                {
                    if (item.IsOwn)
						continue;

                    if (cellId == null && item.Def.type == "clanBase")
                        continue;   // Exclude clan base for default target

                    if(!string.IsNullOrEmpty(cellType) && item.Def.type != cellType)
                        continue;

                    if(string.IsNullOrEmpty(cellType)) {
                        if(item.Def.IsNpcChain() || item.Def.IsMine())
                            continue;	// Exclude npc chains and mines for regular target
                    }

                    // isPlayerBase, when given, must match whether the item has a PlayerMapId.
                    if (isPlayerBase.HasValue && (isPlayerBase.Value != (item.PlayerMapId != null)))
                    {
                       continue;
                    }
                }
                else if (item.CellId != cellId)
                {
                    continue;
                }

                // Candidates without a view are skipped. With an explicit id and no view found,
                // goCellId keeps that id, so the camera still moves and OnClick stands in for the
                // missing view.
                goItem = GetItem(item.CellId);
                if (goItem == null)
                {
                    continue;
                }

                goCellId = item.CellId;
                break;
            }

            bool isMapOpened = GameStateTools.IsGlobalMap(GameStateManager.GameState);
            if (!isMapOpened)
            {
                // With showAlert set and no target found, the map is not opened and only the alert
                // appears.
                if (!showAlert || !string.IsNullOrEmpty(goCellId))
                {
                    GameStateManager.OpenGlobalMap();
                }
            }

            if (!string.IsNullOrEmpty(goCellId))
            {
                GlobalMapItem item = _mapModel.GetOpenCell(goCellId);
                bool isOwnCell = item != null && item.PlayerId == _dataCenter.PlayerModel.PlayerId;

                if (!isOwnCell)
                {
                    if (goItem != null)
                    {
                        // When the map was already open, selection counts as a handled click. When
                        // it was just opened, the flag is left alone.
                        SelectItem(goCellId, isMapOpened);
                    }
                    else
                    {
                        GlobalMapCellDef def = _dataCenter.Defs.globalMap.cells[goCellId];
                        OnClick(def.coords.x, def.coords.y);
                    }
                }

                // The camera looks at the grid position from the def, not at the view's transform.
                CameraManager.Instance.SetLookPoint(GetCellPosition(goCellId));
            }
            else if (showAlert)
            {
                _guiManager.ShowAlert(Locale.TryGet("no_needed_cell"));
            }


        }

        /// <summary>
        /// Position from the cell def and grid placement. It works for cells without a view.
        /// </summary>
        public Vector3 GetCellPosition(string cellId)
        {
            vector.Vector coords = _dataCenter.Defs.globalMap.cells[cellId].coords;
            return _cellPlacement.GetCoords(coords.x, coords.y);
        }

        /// <summary>
        /// Logs an error and returns Vector3.zero when the id has no view.
        /// </summary>
        public Vector3 GetItemPosition(string cellId)
        {
            if (_views.ContainsKey(cellId))
            {
                return _views[cellId].transform.position;
            }

            Tracer.LogError(string.Format("GetItemPosition error. No item view with id = {0}", cellId));
            return Vector3.zero;
        }

        /// <summary>
        /// Returns the id of the first HomeView found, or null.
        /// </summary>
        public string GetHomeViewCellId()
        {
            foreach (KeyValuePair<string, GlobalMapItemView> kvp in _views)
            {
                if (kvp.Value is HomeView)
                {
                    return kvp.Key;
                }
            }

            return null;
        }

        public void ShowMapItemArrow(string id)
        {
            if (!_views.ContainsKey(id))
            {
                Tracer.LogError(string.Format("ShowMapItemArrow error. No item view with id = {0}", id));
                return;
            }

            GlobalMapItemView item = _views[id];
            item.ShowArrow(0.0f);
        }

        public void HideMapItemArrow(string id)
        {
            if (!_views.ContainsKey(id))
            {
                Tracer.LogError(string.Format("HideMapItemArrow error. No item view with id = {0}", id));
                return;
            }

            GlobalMapItemView item = _views[id];
            item.HideArrow();
        }

        /// <summary>
        /// Highlights the item's view, then updates every cell whose buy restriction requires this
        /// id as an open cell. They are painted Selected while highlighted and recomputed through
        /// HandleCell when the highlight is removed. The fog is applied once at the end.
        /// </summary>
        public void HighlightMapItem(string id, bool highlight)
        {
            if (_views.ContainsKey(id))
            {
                IHighlightable highlightable = _views[id];
                highlightable.Highlight(highlight);
            }
            else
            {
                Tracer.LogError(string.Format("HighlightMapItem error. No item view with id = {0}", id));
            }

            Action<string, GlobalMapCellDef> action = (cellId, cellDef) => HandleCell(cellDef.coords.x, cellDef.coords.y);
            if (highlight)
            {
                action = (cellId, cellDef) => _fogOfWar.SetCellState(cellDef.coords.x, cellDef.coords.y, cellId, CellState.Selected);
            }

            DoForAllRestrictedCells(id, action);
            _fogOfWar.Apply();
        }

        /// <summary>
        /// Matches cells by comparing the given id with buyRestriction.openCell.id. Defs without a
        /// restriction or open-cell entry are skipped.
        /// </summary>
        public void DoForAllRestrictedCells(string mapItemId, Action<string, GlobalMapCellDef> action)
        {
            foreach (KeyValuePair<string, GlobalMapCellDef> kvp in _dataCenter.Defs.globalMap.cells)
            {
                if (kvp.Value.buyRestriction != null && 
                    kvp.Value.buyRestriction.openCell != null &&
                    kvp.Value.buyRestriction.openCell.id == mapItemId)
                {
                    action(kvp.Key, kvp.Value);
                }
            }
        }

        /// <summary>
        /// Applies to every item bubble and to the placement component's own interactivity.
        /// </summary>
        public void SetBubblesInteractable(bool value)
        {
            foreach (GlobalMapItemView item in _views.Values)
            {
                item.SetBubbleInteractable(value);
            }

            if (_cellPlacement != null)
            {
                _cellPlacement.SetInteractable(value);
            }
        }

        public void SetBubbleInteractable(string cellId)
        {
            GlobalMapItemView item = GetItem(cellId);
            item.SetBubbleInteractable(true);
        }

        /// <summary>
        /// The opacity depends only on camera distance, so one value is computed and applied to
        /// every tracked price cell.
        /// </summary>
        private void OnCameraZoomChanged()
        {
            float opacity = GetCellPriceOpacity();
            foreach (Pair<int, int> cell in _priceCells)
            {
                UpdateCellPriceOpacity(cell.Key, cell.Value, opacity);
            }
        }

        /// <summary>
        /// Maps the camera's normalized distance onto the placement's price range. Labels are fully
        /// opaque at or below MinPriceDistance and fully transparent at or above MaxPriceDistance.
        /// </summary>
        private float GetCellPriceOpacity()
        {
            float min = _cellPlacement.MinPriceDistance;
            float max = _cellPlacement.MaxPriceDistance;
            float normalizedDist = _globalMapCamera.GetDistanceNormalized();

            // For example, with min 0.2, max 0.6 and distance 0.4: (0.4 - 0.2) / 0.4 = 0.5, so the
            // opacity is 0.5.
            float opacity = 1f - ((Mathf.Clamp(normalizedDist, min, max) - min) / (max - min));

            return opacity;
        }

        private void UpdateCellPriceOpacity(int x, int y, float opacity)
        {
            _cellPlacement.FadeCellPrice(x, y, opacity);
        }

        /// <summary>
        /// Adds the cell's grid coordinates once and fades the new label to match the current zoom
        /// straight away.
        /// </summary>
        private void AddPriceCell(string cellId)
        {
            GlobalMapCellDef def = _dataCenter.Defs.globalMap.cells[cellId];
            var cellKey = new Pair<int, int>(def.coords.x, def.coords.y);

            if (_priceCells.Contains(cellKey))
            {
                return;
            }

            _priceCells.Add(cellKey);
            UpdateCellPriceOpacity(cellKey.Key, cellKey.Value, GetCellPriceOpacity());
        }

        /// <summary>
        /// Only stops zoom updates for this label. Hiding the label is done by HideCellPrice.
        /// </summary>
        private void RemovePriceCell(string cellId)
        {
            GlobalMapCellDef def = _dataCenter.Defs.globalMap.cells[cellId];
            var cellKey = new Pair<int, int>(def.coords.x, def.coords.y);

            if (!_priceCells.Contains(cellKey))
            {
                return;
            }

            _priceCells.Remove(cellKey);
        }

        /// <summary>
        /// Starts each view's effect. In the completion callback, a view marked for disposal is
        /// hidden, its bubble fades out, and it is destroyed two seconds later. Earned clan chest
        /// points are shown at the screen point of _lastDestroyedPos.
        /// </summary>
        public void PlayEffects()
        {
            // Keys are copied first so that changes to _views while effects start do not break the
            // enumeration.
            string[] keys = _views.Keys.ToArray();

            foreach (string key in keys)
            {
                _views[key].PlayEffect(fx =>
                {
                    // The effect object is detached from the view so it survives when the view is
                    // hidden and destroyed.
                    fx.transform.SetParent(null);

                    GlobalMapItemView item = _views[key];
                    if (item.IsWaitingForDisposal)
                    {
                        item.gameObject.SetActive(false);
                        item.SetBubbleVisibleWithFade(false);
                        Timer.Create(2f, () => DestroyMapItemView(key));
                    }
                });
            }

            // Points appear only when the chest model reports some as earned. The position comes
            // from the last view marked for disposal in OnGlobalMapItemOwnerChanged.
            var clanChestPoints = _dataCenter.ClanChestModel.FetchEarnedPoints();
            if (clanChestPoints.HasValue)
            {
                Vector3 position = _lastDestroyedPos;
                Vector3 screenPoint = CameraManager.Instance.ActiveCamera.WorldToScreenPoint(position);
                var pointsEffect = new FadeInOutEffect(clanChestPoints.Value);
                pointsEffect.Start(screenPoint);
            }
        }
    }
}
