/*
 * Drives a map item that can be selected, dragged across a ground grid and reports where it ends
 * up. Init records the definition, the build-area limits and a start cell, and requires the data
 * center to be set beforehand. SwitchState toggles the shared EventProvider.Selected slot, adding
 * or removing the move effect, highlight, levitation and menu. OnDrag projects the pointer onto
 * the ground, snaps it to whole units, keeps the item's footprint inside the build area and
 * rechecks whether the cell is free. CreateObject or Preload loads the visual object;
 * OnObjectLoaded takes over its box collider and computes footprint bounds before the menu is
 * built in OnMapObjectInited.
 */
using System;
using Evtedor.Common;
using Evtedor.Input;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.EventSystems;

using System.Collections.Generic;

using Elravan.Configuration;
using Elravan.Log;
using Elravan.Resources;

using Elravan.Audio;
using Evtedor.Common.Tasks;

using lanvetor.evtedor.defData;

using Elravan.EventSystems;
using Elravan.Utils;
using Evtedor.Fx;
using Evtedor.Gui.Canvases;

namespace Evtedor.Views.Common {
    /// <summary>
    /// Subclasses supply the menu manager, create it and fill in its buttons; everything else here
    /// works from the definition and the loaded object.
    /// </summary>
    public abstract class MapItemBase : MapEffectsContainer, IEffectDataProvider {
        protected MapItemDef _def;

        private MoveEffect _moveEffect;

        protected Levitation _levitation;
        protected Vector3? _moveOffset;

        /// <summary>
        /// Cell where the item stood when it was selected or initialised, used as the baseline for
        /// detecting a move; null means no baseline, and it is cleared on deselect. Its y component
        /// is written back to transform z in ReturnToStartPos.
        /// </summary>
        protected Vector2? _startPos;
        protected Vector2 _curPos;

        /// <summary>
        /// Centre of the copied box collider with y forced to 0, set in CopyCollider; the footprint
        /// bounds below are measured around it.
        /// </summary>
        private Vector3 _centerPoint;
        protected Vector3 _boundsMin;
        protected Vector3 _boundsMax;
        /// <summary>
        /// Limits of the build location, read once in Init and used to clamp dragged positions.
        /// </summary>
        protected Vector3 _minGroundBounds;
        protected Vector3 _maxGroundBounds;

        /// <summary>
        /// Last snapped position applied during a drag, so pointer motion within the same rounded
        /// position does no further work.
        /// </summary>
        protected Vector3 _prevNormPos;

        private AudioData _audioData;

        protected string _currentObjId;
        protected bool _isDragging;

        private CommonMapItemSettings _settings;

        protected abstract MapItemMenuManager MenuManager { get; }

        protected bool _moveable = true;
        
        /// <summary>
        /// Deselects whatever item currently holds the shared selection slot by asking it to switch
        /// state with clear set, then empties the slot and the clicked object.
        /// </summary>
        public static void ClearSelection() {
            if (EventProvider.Selected == null)
                return;
            EventProvider.Selected.SwitchState(true);
            EventProvider.Selected = null;

            EventSystemManager.SetClickedObject(null);
        }

        public bool Loaded { get; protected set; }

        /// <summary>
        /// Looked up from this GameObject on first use and cached.
        /// </summary>
        protected virtual CommonMapItemSettings Settings {
            get {
                if (_settings == null)
                    _settings = GetComponent<CommonMapItemSettings>();
                return _settings;
            }
        }

        /// <summary>
        /// Resolved from the loaded object, so it stays null until loading finishes and PlaySound
        /// does nothing before then.
        /// </summary>
        protected AudioData AudioData {
            get {
                if (_audioData == null && _mapObject != null)
                    _audioData = _mapObject.GetComponent<AudioData>();
                return _audioData;
            }
        }

        private bool _isValidPos = true;

        public bool IsValidPos {
            get { return _isValidPos; }
            private set { _isValidPos = value; }
        }

        /// <summary>
        /// Throws on a null definition or when no data center is set. Because IsValidPos starts
        /// true, the first call records the start cell; a later call while the position is invalid
        /// keeps the earlier one.
        /// </summary>
        protected void Init(MapItemDef def) {
            if (def == null)
                throw new ArgumentNullException("def");

            if (_dataCenter == null)
                throw new Exception("dataCenter should not be null. Invoke SetDataCenter method before Init.");

            _def = def;
            _moveable = _def.canMove;

            _minGroundBounds = _dataCenter.MapModel.GetBuildLocationBounds().min;
            _maxGroundBounds = _dataCenter.MapModel.GetBuildLocationBounds().max;

            if ( IsValidPos )
                SaveStartPosition ();

            // Falls back to the current transform only when no start cell has ever been saved.
            _curPos = _startPos.HasValue ? _startPos.Value : Converter.Vector3ToVector2(transform.position);

            // Items that cannot move are always treated as validly placed; others ask the map
            // model whether their footprint fits at the current cell.
            if (!_moveable)
                SetValidPos(true);
            else SetValidPos(_dataCenter.MapModel.IsVacantPlace((int)_curPos.x, (int)_curPos.y, _def.size, _startPos));
        }

        /// <summary>
        /// ValidPosChanged fires only on a real change, not on every check.
        /// </summary>
        protected void SetValidPos(bool valid) {
            if (IsValidPos != valid) {
                IsValidPos = valid;
                ValidPosChanged();
            }
        }

        protected virtual void ValidPosChanged() { }

        /// <summary>
        /// While moving, the ground plane and the menu are hidden; the location view receives the
        /// world-space centre of the footprint.
        /// </summary>
        protected virtual void SetLocationMode(LocationMode mode) {
            if (ViewData != null && ViewData.GroundPlane != null)
                ViewData.GroundPlane.SetActive( !(mode == LocationMode.Moving) );

            if (_moveEffect != null)
                _moveEffect.SetLocationMode(mode, IsValidPos);

            ShowMenu(IsThisSelected && mode != LocationMode.Moving);
            if (_dataCenter != null)
                _dataCenter.LocationView.SetLocationMode(mode, transform.position + _centerPoint);
        }

        protected virtual void ShowMenu(bool show) {
            if (MenuManager != null)
                MenuManager.ShowMenu(show);
        }

        /// <summary>
        /// Only the selected, movable item reacts, and the drag is consumed whenever the pointer
        /// hits the ground, even if the snapped position is unchanged.
        /// </summary>
        public override void OnDrag(BaseEventData eventData) {
            base.OnDrag(eventData);
            if (!_moveable)
                return;

            if (IsThisSelected) {
                var pointerData = eventData as PointerEventData;
                if (pointerData == null)
                    return;

                Vector3? curPointOnGround = CameraManager.Instance.GetGroundCollision (pointerData.position); 
                if (curPointOnGround == null)
                    return;

                // The offset is computed on the first drag event after pointer down, so the item
                // keeps the point where it was grabbed instead of jumping its pivot under the
                // pointer.
                if (!_moveOffset.HasValue) {
                    Vector3? startPointOnGround = CameraManager.Instance.GetGroundCollision(pointerData.position);
                    if (startPointOnGround == null)
                        return;
                    _moveOffset = transform.position - startPointOnGround;
                    PlaySound(AudioLibrary.StartMoving);
                }
                
                Vector3 newPos = curPointOnGround.Value + _moveOffset.Value;

                // Mathf.Round rounds halves to even: ground hit (4.3, 0, 7.6) plus offset (0.2, 0,
                // -0.1) gives (4.5, 0, 7.5), which snaps to (4, 0, 8).
                newPos = RoundVector(newPos);

                if (!(newPos.Equals(_prevNormPos))) {
                    // Clamps so the footprint stays inside the build area: with ground min (0,0,0)
                    // and footprint min (-1,0,-1) the lowest allowed position is (1,0,1); with
                    // ground max (20,0,20) and footprint max (1,0,1) the highest is (19,0,19).
                    newPos = MaxVector(RoundVector(_minGroundBounds - _boundsMin), newPos);
                    newPos = MinVector(RoundVector(_maxGroundBounds - _boundsMax), newPos);

                    transform.position = newPos;
                    _prevNormPos = newPos;

                    _curPos = Converter.Vector3ToVector2(newPos);

                    StartLevitation();

                    OnMoved();

                    if ( !_isDragging )
                        _isDragging = true;
                }
                eventData.Use();
            }
        }

        /// <summary>
        /// Re-evaluates placement at the new cell before switching to moving mode, so the move
        /// effect shows the updated validity.
        /// </summary>
        protected virtual void OnMoved() {
            bool isValidPos = _dataCenter.MapModel.IsVacantPlace((int)_curPos.x, (int)_curPos.y, _def.size, _startPos);
            SetValidPos(isValidPos);

            SetLocationMode(LocationMode.Moving);
        }

        /// <summary>
        /// Adds the levitation component only once and only after the object has loaded;
        /// StopLevitation removes it again.
        /// </summary>
        public void StartLevitation() {
            if (_levitation == null) {
                if (_mapObject != null)
                    _levitation = _mapObject.AddComponent<Levitation>();
            }
        }

        public void StopLevitation() {
            if (_levitation != null)
                Destroy(_levitation);
            _levitation = null;
        }

        protected void SaveStartPosition() {
            _startPos = Converter.Vector3ToVector2(transform.position);
        }

        protected void PlaySound(AudioLibrary type) {
            if (AudioData != null)
                AudioData.Play(type, AudioPriority.Default);
        }

        /// <summary>
        /// Skipped at the lowest quality level.
        /// </summary>
        public virtual void PlaySelectedAnimation() {
            if (QualitySettings.GetQualityLevel() == 0)
                return;

            if (_renderHelper != null)
                _renderHelper.PlaySelectAnimation(Settings);
        }

        /// <summary>
        /// Ignored while another item holds the selection. After the base call, a non-null
        /// selection slot means this call selected the item, otherwise it was deselected.
        /// </summary>
        public override void SwitchState(bool clear = false) {
            if (EventProvider.Selected != null && !IsThisSelected)
                return;

            base.SwitchState(clear);

            if (EventProvider.Selected != null) {
                EventProvider.Selected = this;

                // A start cell saved in Init or an earlier selection is kept, so the move baseline
                // survives until deselect.
                if (_def != null && (_startPos == null))
                {
                    SaveStartPosition();
                    _curPos = _startPos.HasValue ? _startPos.Value : Converter.Vector3ToVector2(transform.position);
                }

                if (_moveable)
                    CreateEffect(EffectType.Move, OnMoveEffectCreated);

                if (_renderHelper != null) {
                    if (_def != null)
                        _dataCenter.MapView.SetHighlightOfAllItemsWithCertainDef<IMapItemView> (_def.type, false);
                    _renderHelper.AnimateColors(Color.white, Color.gray, 0.7f );
                }
                PlaySelectedAnimation();
                PlaySound (AudioLibrary.MapItemSelect);
            }
            else {

                // Must run before _startPos is cleared, since the comparison needs the baseline.
                CheckPositionChanged();

                EventProvider.Selected = null;
                _startPos = null;

                if (_moveable) {
                    StopLevitation();
                    DestroyEffect(EffectType.Move);
                    _moveEffect = null;
                }

                if (_renderHelper != null)
                    _renderHelper.SetDefaultMaterial();

                SetLocationMode(LocationMode.Normal);
            }

            // The looped selection sound is muted whenever nothing is selected.
            if (ViewData != null)
                ViewData.BattleAudio.SetMuteLoopedSelectedSound( EventProvider.Selected == null );

            ShowMenu(IsThisSelected);
        }

        public override void OnPointerDown(BaseEventData eventData) {
            base.OnPointerDown (eventData);
            // Forces the next drag to compute a fresh grab offset.
            _moveOffset = null;
        }

        public override void OnPointerUp(BaseEventData eventData) {
            _isDragging = false;
            base.OnPointerUp(eventData);

            // Reports a finished move when the current cell differs from the start cell; the start
            // cell is not reset here.
            CheckPositionChanged();
        }

        private void CheckPositionChanged() {
            if (_startPos != null && !_curPos.Equals(_startPos.Value))
                OnPositionChanged(_curPos);
        }

        /// <summary>
        /// Throws on a null or empty id. A new id cancels any pending load and starts loading
        /// again; the same id with no pending load only reruns the post-load setup.
        /// </summary>
        protected void CreateObject (string objId) {
            if (string.IsNullOrEmpty(objId))
                throw new ArgumentNullException();

            if (_currentObjId != objId) {
                _currentObjId = objId;

                DisposeResource(ref _loadingAsset);
                Loaded = false;
                _loadingAsset = ResourceStorage.Instance.Get<GameObject>(objId);
				_loadingAsset.GetAsset(OnObjectLoaded);
            }
            else if (_loadingAsset == null)
                OnMapObjectInited();
        }

        protected DynamicCanvas DynamicCanvas {
            get { return DynamicCanvas.Instance; }
        }

        /// <summary>
        /// Any existing menu is disposed before a new one is created. Without view data the bottom
        /// anchor is the footprint maximum minus one unit on x and z.
        /// </summary>
        protected virtual void InitMenu() {
            if (MenuManager != null)
                MenuManager.Dispose();

            CreateMenuManager();

            if (MenuManager != null) {
                MenuManager.Init (Settings, DynamicCanvas, gameObject.transform);
                MenuManager.SetBottomGuiAnchor (ViewData != null? ViewData.BottomGuiAnchor : _boundsMax - new Vector3(1, 0, 1));
            }
        }

        protected abstract void CreateMenuManager ();

        protected void InitMenuButtons () {
            if (MenuManager == null)
                return;

            Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> buttons = new Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction>();

            AddMenuButtons (buttons);

            MenuManager.InitButtons (buttons);
        }

        protected abstract void AddMenuButtons (Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> buttons);

        /// <summary>
        /// Restores the start cell on x and z and keeps the current height. It sets the validity
        /// flag directly, so ValidPosChanged is not raised.
        /// </summary>
        protected void ReturnToStartPos() {
            if (_startPos == null) {
                Tracer.LogError("Can't return object : " + name + " to start pos. Object has no start rect", TagType.Map);
                return;
            }
            _curPos = _startPos.Value;
            transform.position = new Vector3(_curPos.x, transform.position.y, _curPos.y);
            
            IsValidPos = true;
        }

        protected virtual void OnPositionChanged (Vector2 point) {
            PlaySound (AudioLibrary.EndMoving);
        }

        /// <summary>
        /// The appear animation plays only when no move effect was attached before.
        /// </summary>
        protected void OnMoveEffectCreated(GameObject effectObject) {
            if (effectObject == null || _def == null)
                return;

            bool alreadyAnimated = _moveEffect != null;
            _moveEffect = effectObject.GetComponent<MoveEffect>();
            _moveEffect.SetSize(_def.size);
            _moveEffect.ShowAnimated(!alreadyAnimated);
            _moveEffect.SetLocationMode(LocationMode.Normal, IsValidPos);
        }

        protected virtual void OnMapObjectInstantiated () {}
        
        /// <summary>
        /// Order matters: CopyCollider sets _centerPoint, which UpdateLocalBounds then uses, and
        /// the menu is built only after the terrain has loaded when view data exists.
        /// </summary>
        protected override void OnObjectLoaded(GameObject obj) {
            base.OnObjectLoaded(obj);

            OnMapObjectInstantiated ();

            CopyCollider();
            UpdateLocalBounds ();

            if (ViewData == null)
                OnMapObjectInited();
            else
            ViewData.LoadTerrain(OnMapObjectInited);

            if (ViewData != null)
                ViewData.BattleAudio.StartLoopedSelectedSound( true );
        }

        /// <summary>
        /// Obstacles are never preloaded. Otherwise the prefab is fetched synchronously and passed
        /// straight into the normal load path.
        /// </summary>
        protected void Preload(MapItemDef mapItemDef) {
            if (mapItemDef.type == "obstacle")
                return;

            if (mapItemDef.preloadPrefabId == null) {
                Tracer.LogWarning("No preloadPrefabId for " + name, TagType.Map);
                return;
            }
            GameObject result = ResourceStorage.Instance.Get<GameObject>(mapItemDef.preloadPrefabId).Asset;
            OnObjectLoaded(result);
        }

        public virtual void Preload() {
            Preload(_def);
        }

        protected virtual void OnMapObjectInited() {
            Loaded = true;
            InitAndShowMenu ();
        }

        protected void InitAndShowMenu () {
            InitMenu ();
            InitMenuButtons ();
            ShowMenu (IsThisSelected);
        }

        /// <summary>
        /// The half-extent starts from the collider size but is replaced by half the definition
        /// size on x and z when a definition exists. For example, size 3 around centre (0.5, 0,
        /// 0.5) gives bounds (-1, 0, -1) to (2, 0, 2).
        /// </summary>
        private void UpdateLocalBounds() {
            if (GetComponent<Collider>() != null) {
                Vector3 localPointMin = new Vector3(GetComponent<Collider>().bounds.size.x / 2, 0, GetComponent<Collider>().bounds.size.z / 2);

                if (_def != null)
                    localPointMin = new Vector3(1,0,1) * _def.size / 2;

                _boundsMin = _centerPoint - localPointMin;
                _boundsMax = _centerPoint + localPointMin;
            }
        }

        protected Vector3 MinVector(Vector3 vector1, Vector3 vector2) {
            return new Vector3(
                Mathf.Min(vector1.x, vector2.x),
                Mathf.Min(vector1.y, vector2.y),
                Mathf.Min(vector1.z, vector2.z));
        }

        protected Vector3 MaxVector(Vector3 vector1, Vector3 vector2) {
            return new Vector3(
                Mathf.Max(vector1.x, vector2.x),
                Mathf.Max(vector1.y, vector2.y),
                Mathf.Max(vector1.z, vector2.z));
        }

        protected Vector3 RoundVector(Vector3 vector) {
            return new Vector3(
                Mathf.Round(vector.x),
                Mathf.Round(vector.y),
                Mathf.Round(vector.z));
        }

        /// <summary>
        /// Moves the loaded object's box collider onto this GameObject, copying its size and centre
        /// and destroying the original, so only one box collider remains.
        /// </summary>
        private void CopyCollider() {
            if (_mapObject == null)
                return;            

			BoxCollider boxCollider = _mapObject.GetComponent<Collider>() as BoxCollider;
            if (boxCollider != null) {
                var copyCollider = gameObject.EnsureComponent<BoxCollider>();
                copyCollider.size = boxCollider.size;
                _centerPoint = copyCollider.center = boxCollider.center;
                _centerPoint.y = 0;
                Destroy(boxCollider);
            }
        }

        /// <summary>
        /// Clears any other selection first, because SwitchState ignores the call while another
        /// item is selected.
        /// </summary>
        public void SetSelected () {
            if (IsThisSelected)
                return;
            
            MapItemBase.ClearSelection ();

            SwitchState (false);

            EventSystemManager.SetClickedObject (gameObject);
        }
    }
}
