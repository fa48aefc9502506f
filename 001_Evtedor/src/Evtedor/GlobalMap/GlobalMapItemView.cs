/*
 * Shows one global map cell, either with a live GlobalMapItem model (the five-argument Init) or
 * from its cell definition alone (the three-argument Init). With a model it subscribes to player,
 * model and camera events and rebuilds menu buttons or the bubble when they fire. The menu manager
 * is found among children, gets a popup initializer and anchors in InitMenu, and receives bubble
 * data from UpdateBubble after the map object is initialised. A click selects the cell if it is
 * open and raises Clicked, and OnDestroy removes every subscription it made.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;
using Elravan.Common;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Canvases;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Utils;
using Evtedor.Views.Common;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using UnityEngine.EventSystems;
using Elravan.Locale;

namespace Evtedor.GlobalMap {
	public class GlobalMapItemView : MapItemBase, IDisposable {

        /// <summary>
        /// The argument is null for cells with a model and holds the definition's coordinates
        /// otherwise.
        /// </summary>
        public event Action<Vector2?> Clicked;
        /// <summary>
        /// Forwards the menu manager's toggle with the cell id, only when a model exists.
        /// </summary>
        public event Action<string, bool> MenuStatusChanged;

        protected GlobalMapItemMenuManager _menuManager;
        protected GlobalMapItem _model;
        protected GlobalMapCellDef _cellDef;
        protected ITickScheduler _tickScheduler;
        protected Services.ViewServices.IGuiManager _guiManager;
        private GameCamera _camera;
        protected SharedLogic.ISharedLogic _logic;

        public bool IsQueuedToPlayEffect { get; set; }
        public bool IsWaitingForDisposal { get; set; }

        public GlobalMapCellDef CellDef
        {
            get { return _cellDef; }
        }

        public GlobalMapItem Model
        {
            get { return _model; }
        }

        protected override MapItemMenuManager MenuManager
        {
            get { return _menuManager; }
        }

        /// <summary>
        /// 0 here; InitMenu passes it to the menu manager's timer, and subclasses may override it.
        /// </summary>
        virtual protected double TimerEnd
        {
            get { return 0; }
        }

	    protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
	    {
	        ;
	    }

        protected override void CreateMenuManager()
        {
            // Searches inactive children too. If none is found, every menu and bubble call on this
            // view does nothing.
            _menuManager = gameObject.GetComponentInChildren<GlobalMapItemMenuManager>(true);
            if (_menuManager != null)
            {
                _menuManager.MenuStatusChanged += MenuManagerOnMenuStatusChanged;
                // The map object becomes the manager's parent, where it looks up the MeshRenderer
                // used for its visibility checks.
                _menuManager.SetParent(_mapObject);
            }
        }

        private void MenuManagerOnMenuStatusChanged(bool b)
        {
            if (MenuStatusChanged != null && _model != null)
                MenuStatusChanged(_model.CellId, b);
        }

        public virtual void Init(SharedLogic.ISharedLogic logic, GlobalMapItem model, IDataCenter dataCenter, Services.ViewServices.IGuiManager guiManager, ITickScheduler tickScheduler)
        {
            _logic = logic;
            _guiManager = guiManager;

            _model = model;
            SetDataCenter(dataCenter);

            _tickScheduler = tickScheduler;

            // These subscriptions are removed in OnDestroy under the same model check.
            _dataCenter.PlayerModel.NewResourceTypeAvailable += OnNewResourceTypeAvailable;
            _model.PlayerIdChanged += OnPlayerIdChanged;
            _model.RewardChanged += OnRewardChanged;
            _model.TakeoverTimeChanged += OnTakeoverTimeChanged;

            _camera = CameraManager.Instance.GetCamera(CameraType.GlobalMap);
            _camera.DragStarted += OnCameraDragStarted;
            
            // The model is already set when this runs, so later callbacks such as UpdateBubble
            // take the model branch.
            Init(logic, model.Def, dataCenter);
        }

	    private void OnCameraDragStarted()
	    {
            // Dragging the global map camera drops this item's selection.
            if (IsThisSelected)
                ClearSelection();
        }

        private void OnNewResourceTypeAvailable(string resType)
        {
            InitMenuButtons();
        }

        private void OnPlayerIdChanged(string cellId, string playerId)
        {
            InitMenuButtons();
            UpdateBubble();
        }

        private void OnRewardChanged()
        {
            InitMenuButtons();
        }

       
        private void OnTakeoverTimeChanged(long time)
        {
            UpdateBubble();
        }

        public void Init(SharedLogic.ISharedLogic logic, GlobalMapCellDef cellDef, IDataCenter dataCenter)
        {
            _logic = logic;
            
            _cellDef = cellDef;
            SetDataCenter(dataCenter);
            
            _moveable = false;
            
            CreateObject(GetPrefabId());
        }

        virtual protected string GetPrefabId()
        {
            return _cellDef != null ? _cellDef.prefabId : null;
        }

        protected virtual IPopupInitializer CreatePopupInitializer()
        {
            // Cells without a model get no initializer, so their menu manager never builds a
            // popup.
            return _model != null ? new GlobalMapItemPopupInitializer(_model, _guiManager) : null;
        }

        protected override void InitMenu()
        {
            base.InitMenu();
            if (_menuManager != null)
            {
                _menuManager.Setup(CreatePopupInitializer());
                _menuManager.SetTopGuiAnchor(ViewData.TopGuiAnchor);
                MenuManager.SetTimerEnd(TimerEnd);
            }

        }

        public virtual void PlayEffect(Action<GameObject> completeCallback = null)
        {
        }

        protected override void OnMapObjectInited()
        {
            base.OnMapObjectInited();

            if (_renderHelper != null)
            {
                // Cells without a model get the sepia shader when the view data provides one; all
                // other cases use the default material.
                if (_model == null && ViewData is GlobalItemViewData)
                {
                    _renderHelper.SetCustomShader(((GlobalItemViewData)ViewData).SepiaShader);
                }
                else
                {
                    _renderHelper.SetDefaultMaterial();
                }
            }
            else
            {
                Elravan.Log.Tracer.LogError(" _renderHelper should be defined ");
            }
            // The bubble is refreshed each time the map object finishes initialising.
            UpdateBubble();
        }

        virtual public void UpdateBubble()
        {
            if (_menuManager == null)
                return;
            if (_model != null)
            {
                var openCell = _dataCenter.GlobalMapModel.GetOpenCell(_model.CellId);
                // The cell counts as enemy whenever its owner differs from the local player.
                bool isEnemy = openCell.PlayerId != _dataCenter.PlayerModel.PlayerId;

                _menuManager.SetupBubble(openCell, isEnemy, GetCallbacksMap());

                return;
            }

            // For cells without a model, mine definitions get no bubble. Other cells get one when
            // they have no previous story cell, or when that cell is open and was ever taken over
            // or is owned.
            if (!(_cellDef is GlobalMapCellMineDef))
            {
                var prevStoryCell = _cellDef.GetNearestPrevStoryCell(_dataCenter.Defs);
                if (prevStoryCell != null)
                {
                    var openPrevStoryCell = _dataCenter.GlobalMapModel.GetOpenCell(prevStoryCell);
                    if (openPrevStoryCell != null && (openPrevStoryCell.IsEverTakeover || openPrevStoryCell.IsOwn))
                    {
                        SetupBubble(GetCallbacksMap());
                    }
                }
                else
                {
                    SetupBubble(GetCallbacksMap());
                }
            }
        }

        protected Dictionary<EventTriggerType, UnityAction<BaseEventData>> GetCallbacksMap()
        {
            // A new map is built on each call, routing five pointer and selection events to this
            // view's handlers.
            var callbacks = new Dictionary<EventTriggerType, UnityAction<BaseEventData>>()
                    {
                        {EventTriggerType.PointerClick, OnPointerClick},
                        {EventTriggerType.PointerDown, OnPointerDown},
                        {EventTriggerType.PointerUp, OnPointerUp},
                        {EventTriggerType.Drag, OnDrag},
                        {EventTriggerType.Deselect, OnDeselected}
                    };
            return callbacks;
        }

        private void SetupBubble(Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks)
        {
            int? levelNum = null;
            // The level comes from the NPC base of the default map id when that id is known;
            // otherwise it stays null.
            if (_cellDef.npcDefaultMapId != null && _dataCenter.Defs.npcBases.ContainsKey(_cellDef.npcDefaultMapId))
            {
                levelNum = _dataCenter.Defs.npcBases[_cellDef.npcDefaultMapId].level;
            }
            

            string partIcon = null;
            if (_logic == null)
            {
                Debug.LogError("logic is null");
            }
            // Hero-parts cells use the main hero's small icon when the reward has parts, else the
            // main ability's icon. They set up the bubble directly with a freshly built callback
            // map.
            if (_logic != null && _cellDef is GlobalMapCellHeroPartsDef)
            {
                var heroCellReward = _cellDef as GlobalMapCellHeroPartsDef;
                partIcon = heroCellReward.heroCellReward.parts != null
                        ? _logic.Defs.heroes[heroCellReward.heroCellReward.parts.mainHero.defId].smallIcon
                        : _logic.Defs.heroAbilityCards[heroCellReward.heroCellReward.abilities.mainAbility.defId].icon
                      ;

                var globalItemBubble = _menuManager.GetBubble();
                globalItemBubble.InitHeroPartsCellBubble(heroCellReward.heroCellReward.parts != null
                        ? GlobalItemBubble.RewardType.HeroParts
                        : GlobalItemBubble.RewardType.Abilities,
                        partIcon,
                        false,
                        GetCallbacksMap(),
                        true);

                return;
            }

            // All other cells pass the level and callbacks to the menu manager's view overload.
            _menuManager.SetupBubble(this, levelNum, callbacks);
        }

        public override void OnPointerClick(BaseEventData eventData)
        {
            // A click ends any press being timed.
            _pressTime = -1;

            var pData = (PointerEventData)eventData;
            // Selection changes only when the pointer was not dragging, so panning the map does
            // not select.
            if (!pData.dragging)
            {
                // Open cells become selected; a closed cell clears the shared selection.
                if (_dataCenter.GlobalMapModel.IsCellOpen(_cellDef.coords.x, _cellDef.coords.y))
                {
                    SetSelected();
                }
                else
                {
                    MapItemBase.ClearSelection();
                }
            }

            if (Clicked != null) {
              Vector2? coords = null;
              if (_model == null) {
                coords = new Vector2(_cellDef.coords.x, _cellDef.coords.y);
              }
              Clicked(coords);
            }
        }

        public override void OnDestroy()
        {
            if (_camera != null)
                _camera.DragStarted -= OnCameraDragStarted;

            if (_menuManager != null)
                _menuManager.MenuStatusChanged -= MenuManagerOnMenuStatusChanged;

            if (_model != null)
            {
                _model.RewardChanged -= OnRewardChanged;
                _model.PlayerIdChanged -= OnPlayerIdChanged;
                _model.TakeoverTimeChanged -= OnTakeoverTimeChanged;

                // The data center event is unsubscribed only here, matching Init, which subscribes
                // only when a model is given.
                _dataCenter.PlayerModel.NewResourceTypeAvailable -= OnNewResourceTypeAvailable;
            }

            // Drops all click listeners before the base teardown.
            Clicked = null;

            base.OnDestroy();
        }

	    public virtual void Dispose()
	    {
          // Dispose runs the same teardown as OnDestroy.
          OnDestroy();
	    }

        public void SetBubbleInteractable(bool value)
        {
            if (_menuManager != null)
            {
                _menuManager.SetBubbleInteractable(value);
            }
        }

        public void SetBubbleVisibleWithFade(bool visible)
        {
            if (_menuManager != null)
            {
                _menuManager.SetBubbleVisibleWithFade(visible);
            }
        }

        public bool NeedShowMissionBubble()
        {
            return _dataCenter.Missions.CheckCompleteMissionConditionForStoryCell(_cellDef);
        }
    }
}
