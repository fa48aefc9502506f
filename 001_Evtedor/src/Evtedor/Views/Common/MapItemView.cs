/*
 * Binds a map item model to its Unity game object on a location map, mirroring the model's
 * coordinates, state, damage, level and hero boosts into the prefab, menu labels, progress bars
 * and a highlight material. Init must run first: it stores the model and services, then either
 * follows the model's coordinates or places the object in a named slot once level data exists,
 * subscribes to the model's change events and builds the initial state. Dragging flows through
 * OnDrag, OnMoved and OnPositionChanged, which check the target cell or a pending swap, ask the
 * model to move, and repaint the obstacle bitmap through SetLocationMode. Coordinate changes
 * pushed by the model are either applied at once or animated by a SwapTransition component that
 * Update polls and commits. OnDestroy undoes the subscriptions made in Init and releases the menu
 * bars, any running transition and the buttons controller.
 */
using Assets.Scripts.Evtedor.Views;
using Elravan.Audio;
using Elravan.Common;
using Elravan.Log;
using Evtedor.Ads;
using Evtedor.Common;
using Evtedor.Extension;
using Evtedor.Fx;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Services;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Evtedor.Tutorial;
using Evtedor.Utils;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Color = UnityEngine.Color;
using Material = UnityEngine.Material;
using evtedor.battle;

namespace Evtedor.Views.Common
{
    /// <summary>
    /// Draggable MapItem.
    /// </summary>
    public abstract class MapItemView<T> : MapItemBase, IMapItemView, IHighlightable where T : IMapItemModel
    {
        /// <summary>
        /// Raised by OnDragStopped once drag input has paused for _grabAnimationDelay seconds while
        /// the position is valid.
        /// </summary>
        public event Action StopMoving;
        /// <summary>
        /// Raised by SetCoords with the new last valid coordinates, both for direct placement and
        /// after a swap transition finishes.
        /// </summary>
        public event Action<Vector3> CoordsChanged;
        /// <summary>
        /// Raised after base map object initialization and a boost refresh; OnDestroy sets it to
        /// null, which drops all listeners.
        /// </summary>
        public event Action<IMapItemView> MapObjectInited;
        /// <summary>
        /// Raised from SwitchState whenever this item ends up selected.
        /// </summary>
        public event Action<IMapItemView> ObjectSelected;

        /// <summary>
        /// Set by casting in Init; nearly every member reads it, so no member may be used before
        /// Init.
        /// </summary>
        protected T _model;

        protected ITickScheduler _tickScheduler;
        protected IGuiManager _guiManager;

        /// <summary>
        /// State id recorded by InitModelState; OnModelStateChanged compares it with the new state
        /// to detect transitions, and null means no state has been recorded yet.
        /// </summary>
        protected string _prevStateId;

        protected LocationMapItemMenuManager _menuManager;
        protected MapItemButtonsController _buttonsController;

        /// <summary>
        /// Created lazily by HandleSwap on the first drag of a swappable item and cleared by
        /// OnPositionChanged after the swap is executed.
        /// </summary>
        protected SwapDragManager _swapDragManager;
        /// <summary>
        /// Component added while animating to coordinates pushed by the model; Update polls it and
        /// removes it when finished.
        /// </summary>
        SwapTransition _moveTransition;
        protected bool _swappable;

        private IDamageStateProxy _damageProxy;

        /// <summary>
        /// Pending pause-detection coroutine; each OnDrag stops the previous one and starts a new
        /// one, so only the latest can complete.
        /// </summary>
        private IEnumerator _dragStopped;
        /// <summary>
        /// Seconds; used both as the drag pause timeout and as the wait before the grab callback
        /// runs.
        /// </summary>
        private const float _grabAnimationDelay = 1f;

        /// <summary>
        /// Filled by UpdateBoostEffect; InitMenu passes it to SetupLabels and then nulls both
        /// fields, so a computed result is consumed once.
        /// </summary>
        protected MapItemViewBattleStats _currentStats;
        /// <summary>
        /// World position last confirmed as valid; returned by Coords.
        /// </summary>
        private Vector3 _lastValidCoords;
        /// <summary>
        /// Mode from the previous SetLocationMode call, used to detect entering and leaving Moving.
        /// </summary>
        private LocationMode _prevLocationMode;
        private LocationMapItemSettings _settings;
        private const string _expiredCaption = "expired_state_map_items_caption";

        private AdWatcher _adWatcher;
        /// <summary>
        /// Set by DoAfterGrabAnimation; while true, OnPointerUp and SwitchState return immediately.
        /// </summary>
        protected bool _awaitingDisposal;
        /// <summary>
        /// Hero effect lists keyed by int; an empty map turns the boost material off and clears the
        /// menu stats.
        /// </summary>
        private Dictionary<int, List<MapHeroEffectManager.IHeroEffect>> _boostingHeroes = new Dictionary<int, List<MapHeroEffectManager.IHeroEffect>>();

        protected MapItemView()
        {
        }

        public int ItemId
        {
            get
            {
                return _model.ItemId;
            }
        }

        public int Size
        {
            get
            {
                return _model.Size;
            }
        }

        public bool IsBuilding
        {
            get
            {
                return _model.IsBuilding;
            }
        }

        public string SlotId
        {
            get
            {
                return _model.SlotId;
            }
        }

        public IMapItemModel Model
        {
            get
            {
                return _model;
            }
        }

        public Vector3 Coords
        {
            get
            {
                return _lastValidCoords;
            }
        }

        /// <summary>
        /// The setter stores the 2D value and moves the transform's local position in the same
        /// step.
        /// </summary>
        public Vector2 CurrentPosition
        {
            set
            {
                _curPos = value;
                gameObject.transform.localPosition = _curPos.Vector2ToVector3();
            }
            get { return _curPos; }
        }

        protected override MapItemMenuManager MenuManager
        {
            get { return _menuManager; }
        }

        /// <summary>
        /// Looked up from the game object on first access and cached afterwards.
        /// </summary>
        protected override CommonMapItemSettings Settings
        {
            get
            {
                if (_settings == null)
                {
                    _settings = GetComponent<LocationMapItemSettings>();
                }
                return _settings;
            }
        }
        /// <summary>
        /// Searches inactive children too; the buttons controller is built over the found menu
        /// manager and reads _model and _guiManager, so both must already be assigned.
        /// </summary>
        protected override void CreateMenuManager()
        {
            _menuManager = gameObject.GetComponentInChildren<LocationMapItemMenuManager>(true);
            _buttonsController = MapItemButtonsController.Create(GameStateManager.GameState, _model, _dataCenter,
                _guiManager, _menuManager);
        }

        protected virtual string GetObjectLevelText()
        {
            return _model.GetObjectLevelText();
        }

        protected virtual int? GetObjectFusionCount()
        {
            return _model.GetObjectFusionCount();
        }

        protected List<string> GetObjectBonusTexts()
        {
            return _model.GetObjectBonusTexts();
        }

        /// <summary>
        /// Model and services are assigned before SetDataCenter and placement because placement
        /// reads both _dataCenter and _model. Items with no slot id follow model coordinates;
        /// slotted items take their position from level data and never subscribe to CoordsChanged.
        /// The last line ANDs _moveable with the model flag, so it can only keep or clear
        /// movability.
        /// </summary>
        public virtual void Init(IMapItemModel model, ITickScheduler tickScheduler, IDataCenter dataCenter,
            IGuiManager guiManager, bool swappable, IDamageStateProxy damageProxy)
        {
            _model = (T)model;
            _damageProxy = damageProxy;

            _tickScheduler = tickScheduler;
            _guiManager = guiManager;

            SetDataCenter(dataCenter);

            if (_model.SlotId == null)
            {
                _model.CoordsChanged += OnCoordsChanged;
                SetCoords(_model.Coords.Vector2ToVector3());
            }
            else
            {
                PlaceInSlot();
            }

            _model.StateChanged += OnModelStateChanged;
            _model.DamageStateChanged += OnDamageStateChanged;
            _model.LevelChanged += OnLevelChanged;
            _model.UpgradeStatusChanged += OnUpgradeStatusChanged;
            _model.BoundsChanged += ModelOnBoundsChanged;
            _model.BoostStatsChanged += OnModelBoostStatsChanged;
            _model.UpgradeDiscountChanged += InitMenuButtons;

            // Records the current state id, picks the prefab and shows the menu before the
            // def-based overload runs.
            InitModelState();
            Init(model.MapItemDef);

            // InitMenuButtons is the watcher's callback; Destroy disposes the watcher.
            _adWatcher = new AdWatcher(AdsManager.AdPlacements.BuildingSpeedup, InitMenuButtons);

            _swappable = swappable;
            _moveable = _moveable && _model.IsMovable;
        }

        /// <summary>
        /// Rebuilds the labels with the stored stats and, unlike InitMenu, leaves _currentStats
        /// intact.
        /// </summary>
        private void OnModelBoostStatsChanged()
        {
            _menuManager.SetupLabels(GetObjectNameText(), GetObjectLevelText(), GetObjectFusionCount(),
                    GetObjectBonusTexts(), GetButtonText(), _currentStats.Stats, _currentStats.Effects);
        }

        /// <summary>
        /// Copies min and max of the model's build location bounds into the base class ground
        /// limits.
        /// </summary>
        private void ModelOnBoundsChanged()
        {
            _minGroundBounds = _dataCenter.MapModel.GetBuildLocationBounds().min;
            _maxGroundBounds = _dataCenter.MapModel.GetBuildLocationBounds().max;
        }

        /// <summary>
        /// Disposes the ad watcher before destroying the game object; Unity then calls OnDestroy
        /// for the remaining cleanup.
        /// </summary>
        public virtual void Destroy()
        {
            _adWatcher.Dispose();
            Destroy(gameObject);
        }

        private void OnDamageStateChanged(int itemId)
        {
            UpdatePrefab();
        }

        /// <summary>
        /// Without level data the object is hidden and waits for LevelLoadDone; otherwise it is
        /// positioned at once.
        /// </summary>
        private void PlaceInSlot()
        {
            if (_dataCenter.LocationView.LevelData == null)
            {
                gameObject.SetActive(false);
                _dataCenter.LocationView.LevelLoadDone += OnLevelDataLoaded;
            }
            else
            {
                OnLevelDataLoaded();
            }
        }

        /// <summary>
        /// Unsubscribes first so the handler does its work only once, even when PlaceInSlot calls
        /// it directly. A slot with no node logs and leaves the object hidden.
        /// </summary>
        protected virtual void OnLevelDataLoaded()
        {
            _dataCenter.LocationView.LevelLoadDone -= OnLevelDataLoaded;
            var node = _dataCenter.LocationView.LevelData.GetSlotPosition(_model.SlotId);
            if (node == null)
            {
                Tracer.Log("No slot defined for slot " + _model.SlotId + ", hiding map item " + gameObject.name,
                    TagType.Map);
                gameObject.SetActive(false);
                return;
            }
            gameObject.SetActive(true);
            gameObject.transform.position = node.position;
        }

        protected override void InitMenu()
        {
            base.InitMenu();

            // The health bar appears only when a damage state and its info exist, the damage has
            // an end time or a nonzero start percent, and the item is not upgrading; for example
            // endTime 0 with startPercent 0 removes it.
            if (_menuManager != null)
            {
                UpdateSpeedUpCost();
                UpdateTimeProgressBar();
                if (_model.DamageState != null && _model.DamageStateInfo != null &&
                    (_model.DamageState.endTime > 0 || _model.DamageState.startPercent > 0) &&
                    _model.State.stateId != "upgrade")
                {
                    _menuManager.AddHealthProgressBar(_damageProxy);
                }
                else
                {
                    _menuManager.RemoveHealthProgressBar();
                }
                // Expired items show the localized expired caption in place of their name.
                _menuManager.SetupLabels(_model.IsExpired() ? Elravan.Locale.Locale.TryGet(_expiredCaption) : GetObjectNameText(),
                    GetObjectLevelText(), GetObjectFusionCount(), GetObjectBonusTexts(), GetButtonText(), _currentStats.Stats,
                    _currentStats.Effects);
                // Clearing here means a later InitMenu shows no boost stats until
                // UpdateBoostEffect computes them again.
                _currentStats.Stats = null;
                _currentStats.Effects = null;

                _menuManager.SetTopGuiAnchor(ViewData.TopGuiAnchor);
                _menuManager.ClearCameraCache();
            }
        }

        protected virtual string GetButtonText()
        {
            return null;
        }

        /// <summary>
        /// Same condition as InitMenu but only ever adds the bar; SwitchState calls it when the
        /// item is deselected.
        /// </summary>
        private void ShowHealthBar()
        {
            if (_menuManager != null && _model.DamageState != null && _model.DamageStateInfo != null &&
                (_model.DamageState.endTime > 0 || _model.DamageState.startPercent > 0) &&
                _model.State.stateId != "upgrade")
            {
                _menuManager.AddHealthProgressBar(_damageProxy);
            }
        }

        protected void OnInfoViewed()
        {
            _guiManager.ShowDialog<InfoDialog>().Init(_model);
        }

        /// <summary>
        /// A ready swap takes priority: levitation stops, the swap runs and the manager is dropped.
        /// Otherwise, on a valid position with a selection present the model is asked to move to
        /// the integer cell and stops levitation through its callback; without a selection
        /// levitation stops at once. An invalid position does nothing here.
        /// </summary>
        protected override void OnPositionChanged(Vector2 point)
        {
            base.OnPositionChanged(point);

            if (_swapDragManager != null && _swapDragManager.IsSwapAvailable())
            {
                StopLevitation();
                _swapDragManager.Swap();
                _swapDragManager = null;
            }
            else
            {
                if (IsValidPos)
                {
                    if (EventProvider.Selected)
                    {
                        _model.Move((int) point.x, (int) point.y, StopLevitation);
                    }
                    else
                    {
                        StopLevitation();
                    }
                }
            }
        }

        /// <summary>
        /// HandleSwap runs first so the swap manager reflects this drag step. Casting truncates, so
        /// position (3.7, 5.2) checks cell (3, 5); the place counts as valid if it is vacant for
        /// the def size (passing _startPos to the check) or a swap is available.
        /// </summary>
        protected override void OnMoved()
        {
            var isSwap = HandleSwap();
            var isValidPlace = _dataCenter.MapModel.IsVacantPlace((int) _curPos.x, (int) _curPos.y, _def.size, _startPos)
                               || isSwap;

            SetValidPos(isValidPlace);
            SetLocationMode(LocationMode.Moving);
        }

        /// <summary>
        /// Non-swappable items always report no swap; otherwise the manager is created on first use
        /// and updated for the current drag.
        /// </summary>
        protected virtual bool HandleSwap()
        {
            if (!_swappable)
                return false;

            if (_swapDragManager == null)
                _swapDragManager = new SwapDragManager(_dataCenter, this);

            _swapDragManager.HandleDrag();

            return _swapDragManager.IsSwapAvailable();
        }

        /// <summary>
        /// The mode is settled before the base pointer-up handling: a selected item ends in Normal
        /// on a valid position, otherwise Prohibited.
        /// </summary>
        public override void OnPointerUp(BaseEventData eventData)
        {
            if (_awaitingDisposal) return;

            if (IsThisSelected)
            {
                SetLocationMode(IsValidPos ? LocationMode.Normal : LocationMode.Prohibited);
            }

            base.OnPointerUp(eventData);

            if (IsValidPos)
            {
                StopLevitation();
            }
        }

        /// <summary>
        /// A new drag is ignored while the UI is locked, but a drag already in progress continues.
        /// Each call restarts the pause timer.
        /// </summary>
        public override void OnDrag(BaseEventData eventData)
        {
            if (!_isDragging && UiLockController.Locked)
            {
                return;
            }

            if (_dragStopped != null)
            {
                StopCoroutine(_dragStopped);
            }

            _dragStopped = OnDragStopped();
            StartCoroutine(_dragStopped);

            base.OnDrag(eventData);
        }

        /// <summary>
        /// Runs only if no further drag arrives within the delay; an invalid position leaves the
        /// last valid coordinates unchanged.
        /// </summary>
        IEnumerator OnDragStopped()
        {
            yield return new WaitForSeconds(_grabAnimationDelay);
            _dragStopped = null;

            if (IsValidPos)
            {
                _lastValidCoords = transform.position;
                if (StopMoving != null) StopMoving();
            }
        }

        /// <summary>
        /// Entering Moving, or going from Moving back to Normal, repaints the item's footprint in
        /// the map bitmap: Size×Size pixels at model coords plus the zero point, AvailableColor
        /// when moving starts and UnavailableColor when placed. Example: size 2 at (4, 6) with zero
        /// point (10, 10) paints 4 pixels starting at (14, 16). Other transitions, such as Moving
        /// to Prohibited, leave the bitmap alone.
        /// </summary>
        protected sealed override void SetLocationMode(LocationMode mode)
        {
            if ((_prevLocationMode != LocationMode.Moving && mode == LocationMode.Moving) ||
                (_prevLocationMode == LocationMode.Moving && mode == LocationMode.Normal))
            {
                Vector2 dropPoint = _model.Coords + _dataCenter.MapModel.GetZeroPoint();
                var texture = _dataCenter.MapModel.GetBitmap() as Texture2D;
                var colors = new Color[_model.Size * _model.Size];
                for (int i = 0; i < colors.Length; i++)
                {
                    colors[i] = mode == LocationMode.Moving ? ObstaclesController.AvailableColor : ObstaclesController.UnavailableColor;
                }
                texture.SetPixels((int)dropPoint.x, (int)dropPoint.y, _model.Size, _model.Size, colors);
                // Uploads the changed pixels so the texture shows them.
                texture.Apply();
            }

            base.SetLocationMode(mode);

            if (mode == LocationMode.Moving)
            {
                UpdateMovingEffects();
            }

            _prevLocationMode = mode;
        }
        /// <summary>
        /// Replaces the stored boosts with the hero effects for the cell currently under the
        /// dragged item.
        /// </summary>
        protected virtual void UpdateMovingEffects()
        {
            AddBoostedEffect(_dataCenter.MapModel.HeroEffectManager.GetHeroEffects(Model, (int)_curPos.x, (int)_curPos.y));
        }

        /// <summary>
        /// A selected free-placed item (no slotType) on an invalid position returns to its start
        /// before switching, and destroyed items skip the base switch. Selected items get boosts
        /// for their current placement and hide the health bar; deselected ones drop boosts and
        /// show the bar when damaged.
        /// </summary>
        public override void SwitchState(bool clear = false)
        {
            if (_awaitingDisposal) return;

            if (IsThisSelected && _model.MapItemDef.slotType == null && !IsValidPos)
                ReturnToStartPos();

            if (!_model.IsDestroyed)
                base.SwitchState(clear);

            if (IsThisSelected)
            {
               AddBoostedEffect(_dataCenter.MapModel.HeroEffectManager.GetHeroEffects(Model));
                if (_menuManager != null)
                {
                    _menuManager.RemoveHealthProgressBar();
                }
            }
            else
            {
                RemoveBoostedEffect();
                ShowHealthBar();
            }

            

            if (IsThisSelected)
            {
                InvokeObjectSelected();
            }
        }

        protected void InvokeObjectSelected()
        {
            if (ObjectSelected != null)
            {
                ObjectSelected(this);
            }
        }

        protected void EnableCanvasButton(CanvasButtonType type, bool enable)
        {
            if (_menuManager != null)
            {
                _menuManager.EnableButton(type, enable);
            }
        }

        /// <summary>
        /// Refreshes cost and progress, then stops every coroutine, including the drag timer and
        /// tick loop. An unchanged state id only restarts ticking when needed. A real transition
        /// closes open SimpleDialogs except the one with that tag when the new state is neither
        /// building nor upgrade, and reacts to the old state: building or none updates the market
        /// counter, building plays the completion sound and effect, idle turning expired starts the
        /// explosion, and entering upgrade selects the item. InitModelState then records the new
        /// id.
        /// </summary>
        private void OnModelStateChanged(int itemId)
        {
            UpdateSpeedUpCost();
            UpdateTimeProgressBar();
            StopAllCoroutines();

            if (_prevStateId == _model.State.stateId)
            {
                if (_model.TickingStateInfo != null)
                {
                    StartCoroutine(OnTickInfo(0));
                }
                return;
            }

            if (_model.State.stateId != "building" &&
                _model.State.stateId != "upgrade")
            {
                _guiManager.TryGet<SimpleDialog>(dlg =>
                {
                    if (dlg.Tag != "TermsOfUse")
                    {
                        _guiManager.Close(dlg);
                    }
                });
            }

            if (_prevStateId == "building" || _prevStateId == null)
            {
                _guiManager.TryGet<ScreenLocal>(screen => { screen.UpdateMarketCounter(); });
            }

            if (_prevStateId == "building")
            {
                PlaySound(AudioLibrary.BuildingComplete);
                CreateEffect(EffectType.BuildingDone);
            }

            if (!_model.IsDestroyed && _prevStateId == "idle"  && _model.State.IsExpired())
            {
                StartCoroutine(TurnToExpiredAnimation());
            }

            if (_prevStateId == "upgrade")
            {
                PlaySound(AudioLibrary.BuildingComplete);
            }


            if (_model.State.stateId == "upgrade")
            {
                SetSelected();
            }

            InitModelState();
        }

        /// <summary>
        /// True only when no loading screen is open and the game is in a location state.
        /// </summary>
        private bool ShowExiperdAnimationOredicate()
        {
            return _guiManager.TryGet<ScreenLoading>() == null && GameStateTools.IsLocation(GameStateManager.GameState);
        }

        /// <summary>
        /// Waits for the predicate so the sound and explosion only run once the location is
        /// visible.
        /// </summary>
        IEnumerator TurnToExpiredAnimation()
        {
            yield return new WaitUntil(ShowExiperdAnimationOredicate);

            // проверка на то,что в этот момент мы не убили компонент
            // т.к обжект невалидный - проверим возможность операций в этот момент
            if (this != null && gameObject != null)
            {
                PlaySound(AudioLibrary.BattleObjectDestroyed);
                CreateEffect(EffectType.Explosion);
            }
        }

        /// <summary>
        /// The tick loop starts only when the object is active in the hierarchy, since Unity cannot
        /// start a coroutine on an inactive object.
        /// </summary>
        protected virtual void InitModelState()
        {
            _prevStateId = _model.State.stateId;
            UpdatePrefab();
            InitAndShowMenu();

            if (_model.TickingStateInfo != null && gameObject.activeInHierarchy)
            {
                StartCoroutine(OnTickInfo(0));
            }
        }

        private void OnLevelChanged(int itemId)
        {
            CreateEffect(EffectType.UpgradeDone);
            UpdatePrefab();
        }

        /// <summary>
        /// Destroyed items use the model's destroyed prefab id; all others use the regular one.
        /// </summary>
        protected string GetCurrentPrefabId()
        {
            return _model.IsDestroyed ? _model.GetDestroyedPrefabId() : _model.GetPrefabId();
        }

        /// <summary>
        /// An empty prefab id leaves the main object untouched but still updates the extra prefab.
        /// Progress bars are removed before the object is recreated, and Preload runs only when no
        /// map object exists yet. The extra prefab is suppressed when a damage state with info has
        /// endTime 0 and startPercent 0; otherwise the model's extra prefab id is used.
        /// </summary>
        private void UpdatePrefab()
        {
            var prefabId = GetCurrentPrefabId();
            if (!string.IsNullOrEmpty(prefabId))
            {
                if (_menuManager != null)
                {
                    _menuManager.RemoveTimeProgressBar();
                    _menuManager.RemoveHealthProgressBar();
                }

                if (_mapObject == null)
                {
                    Preload(_model.MapItemDef);
                }

                CreateObject(prefabId);
            }

            var useExtraPrefab = _model.DamageState != null && _model.DamageStateInfo != null && _model.DamageState.endTime == 0 && _model.DamageState.startPercent == 0;
            var extraPrefabId = useExtraPrefab ? null : _model.GetExtraPrefabId();
            UpdateExtraPrefab(extraPrefabId);
        }

        /// <summary>
        /// Applies the boost material and stats to the fresh object before notifying listeners.
        /// </summary>
        protected override void OnMapObjectInited()
        {
            base.OnMapObjectInited();
            UpdateBoostEffect();

            if (MapObjectInited != null)
            {
                MapObjectInited(this);
            }
        }

        /// <summary>
        /// Shows the bar only for a positive duration on a non-destroyed item, e.g. duration 60
        /// with 15 elapsed; idle temporary items get no icon and pass true as the last flag.
        /// </summary>
        protected virtual void UpdateTimeProgressBar()
        {
            if (_menuManager == null)
            {
                return;
            }

            var time = _model.GetDurationStateTime();
            var elapsedTime = _model.GetElapsedStateTime();
            if (time > 0 && !_model.IsDestroyed)
            {
                _menuManager.AddTimeProgressBar(time, elapsedTime,
                    _model.IsTemporary && _model.State.IsIdle()
                    ? null
                    : GetTimeProgressBarIcon(), true, _model.IsTemporary && _model.State.IsIdle());
            }
            else
            {
                _menuManager.RemoveTimeProgressBar();
            }
        }

        protected virtual string GetTimeProgressBarIcon()
        {
            return _model.State.stateId;
        }

        /// <summary>
        /// Self-rescheduling loop: the first pass uses the given delay, later passes wait 1 second,
        /// and it ends once TickingStateInfo is null or StopAllCoroutines runs.
        /// </summary>
        IEnumerator OnTickInfo(float delay)
        {
            yield return new WaitForSeconds(delay);
            if (_model.TickingStateInfo != null)
            {
                UpdateSpeedUpCost();
                StartCoroutine(OnTickInfo(1));
            }
        }

        /// <summary>
        /// Expired items, and idle temporary items in a location state, get only the remove button;
        /// every other case is delegated to the buttons controller.
        /// </summary>
        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            if (_model.State.IsExpired() || (_model.State.IsIdle() && _model.IsTemporary && GameStateTools.IsLocation(GameStateManager.GameState)))
            {
                buttons.Add(CanvasButtonType.RemoveTemporaryItem, OnRemoveTemporaryItemClicked);
            }
            else
            {
                _buttonsController.AddMenuButtons(buttons);
            }
        }

        /// <summary>
        /// Expired items are removed without asking; temporary idle items first get a yes/no dialog
        /// using the def's own title and description when set, or default keys otherwise.
        /// </summary>
        private void OnRemoveTemporaryItemClicked()
        {
            if (_model.State.IsExpired())
            {
                OnRemoveExpiringItemConfirmed();
                return;
            }

            var mapItemDef = _dataCenter.Defs.mapItems[Model.DefId];
            var title = mapItemDef.removeTitle ?? "remove_expiring_item_title";
            var message = mapItemDef.removeDescription ?? "remove_expiring_item_desc";

            var dialog = _guiManager.ShowDialog<SimpleDialog>();

            dialog.InitDelayedYesNoDialogWithArgs(
                SimpleDialogControlsBlock.ButtonType.Yes,
                Elravan.Locale.Locale.TryGet(title), Elravan.Locale.Locale.TryGet(message),
                "demolish_button", "cancel_button", "demolish_button",
                Elravan.Locale.Locale.TryGet(_model.MapItemDef.name));
            dialog.OnYesCallback += OnRemoveExpiringItemConfirmed;
        }

        protected virtual void OnRemoveExpiringItemConfirmed()
        {
            _model.RemoveExpiringMapItem();
        }

        /// <summary>
        /// Hides the map object at once and detaches the world grab effect from this object so it
        /// outlives it. With disposeInCallback true, pointer-up and state switching are ignored
        /// until disposal; the callback runs after the delay.
        /// </summary>
        protected IEnumerator DoAfterGrabAnimation(string resourceType, int value, Action callbackAction, bool disposeInCallback = true)
        {
            ClearSelection();
            CreateEffect(EffectType.GrabResource, go => go.transform.SetParent(null));
            CreateEffect(EffectType.GrabResourceGui, go => ResourceEffectsController.PlayGrabResourceGuiEffect(go, resourceType, value));
            PlaySound(AudioLibrary.CollectResources);

            _mapObject.SetActive(false);
            _awaitingDisposal = disposeInCallback;

            yield return new WaitForSeconds(_grabAnimationDelay);
            if (callbackAction != null)
            {
                callbackAction();
            }
        }

        /// <summary>
        /// Refreshes this item's speed-up price and the screen-wide speed-up-all price.
        /// </summary>
        protected void UpdateSpeedUpCost()
        {
            if (_buttonsController != null)
            {
                _buttonsController.UpdateSpeedUpCost();
            }

            _guiManager.TryGet<ScreenLocal>(screen => screen.UpdateSpeedUpAllCost());
        }

        /// <summary>
        /// Prices are refreshed every time the menu is shown, since they change over time.
        /// </summary>
        protected override void ShowMenu(bool show)
        {
            base.ShowMenu(show);

            if (show)
            {
                UpdateSpeedUpCost();
            }
        }

        private void OnCoordsChanged(Vector2 coords)
        {
            var newPos = coords.Vector2ToVector3();

            // если позиция отличается более чем на 0.1, то запускаем логику свапа позиций
            if (_model.IsMovable && !EventProvider.Selected &&
                (transform.position - newPos).sqrMagnitude > 0.1f)
            {
                // The transition reports completion through IsFinished; Update then commits the
                // final position through SetCoords.
                _moveTransition = gameObject.AddComponent<SwapTransition>();
                _moveTransition.Launch(this, coords);
            }
            else
            {
                SetCoords(newPos);
            }
        }

        /// <summary>
        /// Updates the last valid coordinates and the transform together and saves them as the drag
        /// start position, so a later invalid drop returns here.
        /// </summary>
        private void SetCoords(Vector3 newPos)
        {
            _lastValidCoords = newPos;
            transform.position = newPos;
            SaveStartPosition();

            if (CoordsChanged != null)
            {
                CoordsChanged.Invoke(Coords);
            }
            
        }

        /// <summary>
        /// Polls the running transition each frame: once finished it is completed, its component
        /// removed, and the resulting position committed.
        /// </summary>
        public override void Update()
        {
            base.Update();

            if (_moveTransition == null)
            {
                return;
            }

            if (!_moveTransition.IsFinished)
            {
                return;
            }

            _moveTransition.Finish();
            Destroy(_moveTransition);
            _moveTransition = null;

            SetCoords(transform.position);
        }

        /// <summary>
        /// Also unsubscribes LevelLoadDone, because PlaceInSlot may have left that handler pending.
        /// A running transition is cancelled instead of finished, so its target is never committed.
        /// </summary>
        public override void OnDestroy()
        {
            _dragStopped = null;
            MapObjectInited = null;

            StopAllCoroutines();
            _model.CoordsChanged -= OnCoordsChanged;
            _model.StateChanged -= OnModelStateChanged;
            _model.DamageStateChanged -= OnDamageStateChanged;
            _model.LevelChanged -= OnLevelChanged;
            _model.UpgradeStatusChanged -= OnUpgradeStatusChanged;
            _dataCenter.LocationView.LevelLoadDone -= OnLevelDataLoaded;
            _model.BoundsChanged -= ModelOnBoundsChanged;
            _model.BoostStatsChanged -= OnModelBoostStatsChanged;
            _model.UpgradeDiscountChanged -= InitMenuButtons;

            if (_menuManager != null)
            {
                _menuManager.RemoveTimeProgressBar();
                _menuManager.RemoveHealthProgressBar();
            }

            if (_moveTransition != null)
            {
                _moveTransition.Cancel();
                Destroy(_moveTransition);
                _moveTransition = null;
            }

            if(_buttonsController != null)
            {
                _buttonsController.Dispose();
                _buttonsController = null;
            }

            base.OnDestroy();
        }

        /// <summary>
        /// Replaces the whole stored map rather than merging into it.
        /// </summary>
        public virtual void AddBoostedEffect(Dictionary<int, List<MapHeroEffectManager.IHeroEffect>> heroes)
        {
            _boostingHeroes = heroes;
            UpdateBoostEffect();
        }

        public virtual void RemoveBoostedEffect()
        {
            _boostingHeroes = new Dictionary<int, List<MapHeroEffectManager.IHeroEffect>>();
            UpdateBoostEffect();
        }

        /// <summary>
        /// Flattens all lists into one, skipping null effect data; lists holding 2 and 1 effects
        /// with one null give 2 entries.
        /// </summary>
        public static List<MapItemMenuLabels.EffectData> GetEffectData(IEnumerable<List<MapHeroEffectManager.IHeroEffect>> boostingHeroes)
        {
            var effects = new List<MapItemMenuLabels.EffectData>();

            foreach(var boostingHero in boostingHeroes)
            {
                foreach(var hero in boostingHero)
                {
                    var effect = hero.GetEffectData();
                    if (effect != null)
                    {
                        effects.Add(effect);
                    }
                }
            }

            return effects;
        }

        /// <summary>
        /// The boost material toggles on whether any entry exists; stats are computed only for the
        /// selected item with a menu. Hero boosts are combined with the first non-null one as the
        /// accumulator.
        /// </summary>
        protected virtual void UpdateBoostEffect()
        {
            var settings = (LocationMapItemSettings) Settings;

            var effectListEmpty = (_boostingHeroes.Count == 0);

            if (effectListEmpty)
            {
                if (_renderHelper != null)
                {
                    _renderHelper.UseExtraMaterial(settings.BoostedMaterial, false);
                }
                if (_menuManager != null)
                {
                    _menuManager.SetStats(null, null);
                }
            }
            else if (_renderHelper != null)
            {
                _renderHelper.UseExtraMaterial(settings.BoostedMaterial, true);
            }

            if (_menuManager != null && IsThisSelected)
            {
                MapObjectStatsBoost totalBoost = null;
                foreach (var list in _boostingHeroes.Values)
                {
                    var boost = _model.GetHeroStatsBoost(list);
                    if (boost == null)
                    {
                        continue;
                    }

                    if (totalBoost == null)
                    {
                        totalBoost = boost;
                    }
                    else
                    {
                        totalBoost.merge(boost);
                    }
                }

                var health = _model.MapItemLevelDef.health;
                // startPercent is divided by 10000, so 7500 gives 0.75; with health 1000 newHealth
                // is 750.
                var healthPercent = _model.IsDamaged ? _model.DamageState.startPercent / 10000.0 : 1.0;
                var perksBoost = _model.GetPerksBoost();
                
                var newHealth = (int) Math.Ceiling(health*healthPercent);
                float healthBonus = 0;
                float damage = 0;
                float damageBonus = 0;

                var attacker = _model as IDefenseModel;
                if (attacker != null)
                {
                    damage = attacker.CalculateDPS(null);
                }

                // Items with an expire duration get no bonuses. healthBonus scales the current
                // health by the hero plus perk health percent: 1000 × 0.75 × (10 + 10) / 100 =
                // 150.
                if (!_model.MapItemDef.expireDuration.HasValue)
                {
                    healthBonus = (float)(health * healthPercent * ((totalBoost == null ? 0 : totalBoost.health) + perksBoost.health) / 100);

                    if (attacker != null)
                    {
                        // The bonus is DPS with an empty boost plus perks plus hero boosts, minus
                        // DPS with no boost, kept only when positive.
                        var calcBoost = _model.CreateEmptyBoost();
                        calcBoost.merge(perksBoost);
                        if (totalBoost != null)
                        {
                            calcBoost.merge(totalBoost);
                        }
                        var newDamage = attacker.CalculateDPS(calcBoost);
                        if (newDamage > damage)
                        {
                            damageBonus = newDamage - damage;
                        }
                    }
                }

                var statsToSet = new Dictionary<MapItemMenuLabels.StatKey, float>();

                // Health lines appear when the item is damaged or gains a positive health bonus;
                // damage lines only with a positive damage bonus.
                if (_model.IsDamaged || healthBonus > 0)
                {
                    statsToSet[MapItemMenuLabels.StatKey.Health] = newHealth;
                    statsToSet[MapItemMenuLabels.StatKey.HealthBonus] = healthBonus;
                }

                if (damageBonus > 0)
                {
                    statsToSet[MapItemMenuLabels.StatKey.Damage] = damage;
                    statsToSet[MapItemMenuLabels.StatKey.DamageBonus] = damageBonus;
                }

                

                // Stored as well as shown so InitMenu can pass the same values to SetupLabels.
                _currentStats.Stats = statsToSet;
                _currentStats.Effects = GetEffectData(_boostingHeroes.Values);
                _menuManager.SetStats(_currentStats.Stats, _currentStats.Effects);
            }
        }            

        protected virtual string GetObjectNameText()
        {
            return _model.GetObjectNameText();
        }

        protected string GetObjectImage()
        {
            return _model.GetObjectImage();
        }

        /// <summary>
        /// The upgrade marker is shown from the model's CanUpgrade(true) result.
        /// </summary>
        protected override void InitViewData()
        {
            base.InitViewData();
            ViewData.SetUpgradableMarkerVisible(_model.CanUpgrade(true));
        }

        /// <summary>
        /// The status event can arrive before view data exists, so the update is skipped until
        /// then.
        /// </summary>
        protected void OnUpgradeStatusChanged(bool canUpgrade)
        {
            if (ViewData == null)
            {
                return;
            }
            ViewData.SetUpgradableMarkerVisible(canUpgrade);
        }

        /// <summary>
        /// Destroyed items never change their highlight.
        /// </summary>
        public override void Highlight(bool highlight)
        {
            if (_model.IsDestroyed)
            {
                return;
            }
            base.Highlight(highlight);
        }
    }
}
