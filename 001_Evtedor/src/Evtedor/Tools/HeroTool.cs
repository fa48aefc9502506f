/*
 * Runs the preview for placing a hero. It uses the "heroPlace" map item definition and loads the
 * hero's model into the preview through HeroLoader. Every location mode change refreshes which map
 * items the hero would boost from its current cell. Dragging either moves it on the island or,
 * past the island's far edge, snaps it onto a free training ground found by a raycast. Accept
 * closes the tool and hands the final position, the outside flag and the chosen training ground to
 * PlacingHeroController.
 */
using UnityEngine;
using Evtedor.Views.Behaviours;
using Evtedor.Models;
using lanvetor.evtedor.gameData;
using System.Collections.Generic;
using Evtedor.Services.ModelServices;
using Evtedor.Common;
using UnityEngine.Events;
using Evtedor.Services.ViewServices;
using Evtedor.Gui.Controllers;
using Evtedor.Views;
using Evtedor.Fx;
using Evtedor.SharedLogic;
using UnityEngine.EventSystems;
using Evtedor.Utils;
using Evtedor.Views.Common;

namespace Evtedor.Tools
{
    public class HeroTool : MapItemBase
    {
        /// <summary>
        /// Set only when this placement is meant to replace another hero.
        /// </summary>
        private int? _replacingHeroId;
        private int _heroId;
        private ISharedLogic _logic;
        private IGuiManager _guiManager;
        private HeroLoader _loader;
        /// <summary>
        /// True while the drag is past the island's far edge. Together with _tgView it decides
        /// whether the hero goes to a training ground.
        /// </summary>
        private bool _isOutside;
        private TrainingGroundView _tgView;
        private HeroActionData _currentHeroActionData;
        private HeroActionData _targetHeroActionData;
        private LocationMapItemMenuManager _menuManager;
        private MapItemLocation _mapItemLocation;
        /// <summary>
        /// Cached in Init and read in OnMapObjectInited to decide whether a damage zone effect is
        /// created.
        /// </summary>
        private bool _hasRangeEffect;

        public HeroTool()
        {
           
        }

        /// <summary>
        /// Adds the menu manager component on first access and reuses it after that.
        /// </summary>
        protected override MapItemMenuManager MenuManager
        {
            get
            {
                if (_menuManager == null)
                {
                    _menuManager = gameObject.AddComponent<LocationMapItemMenuManager>();
                    return _menuManager;
                }
                return _menuManager;
            }
        }

        /// <summary>
        /// Left empty; the menu manager comes from the lazy MenuManager property instead.
        /// </summary>
        protected override void CreateMenuManager()
        {

        }

        /// <summary>
        /// Stops any hero model load still in progress when the preview is destroyed.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();

            if (_loader != null)
            {
                _loader.StopLoadingHero();
            }
        }

        /// <summary>
        /// Init(def) must run before _def is read for the idle prefab. The hero model is read from
        /// HeroesModel, so heroId must be present there.
        /// </summary>
        public void Init(int heroId, IDataCenter dataCenter, HeroActionData currentHeroActionData, HeroActionData targetHeroActionData, ISharedLogic logic, IGuiManager guiManager, int? replacingHeroId = null)
        {
            _logic = logic;
            SetDataCenter(dataCenter);
            _mapItemLocation = MapItemLocation.Create(GameStateManager.GameState, _logic, _dataCenter);
            _currentHeroActionData = currentHeroActionData;
            _targetHeroActionData = targetHeroActionData;
            Init(_logic.Defs.mapItems["heroPlace"]);
            _heroId = heroId;
            _replacingHeroId = replacingHeroId;
            _guiManager = guiManager;
            CreateObject(_def.levels[0].states["idle"].prefabId);
            EventProvider.Selected = this;

            HeroModel heroModel = _dataCenter.HeroesModel.Heroes[_heroId];
            _hasRangeEffect = heroModel.HasRangedSkillEffect();
        }

        protected override void OnMapObjectInited()
        {
            base.OnMapObjectInited();
            SetLocationMode(LocationMode.Buying);
            CreateEffect(Fx.EffectType.Move, OnMoveEffectCreated);
            // The loader is created once and attached under the "EffectPoint/HeroPlace" child of
            // the loaded object.
            if (_loader == null)
            {
                _loader = new HeroLoader(_dataCenter, transform.FindChild("EffectPoint/HeroPlace"));
            }

            string heroDefId = _logic.Data.self.heroes[_heroId].defId;
            _loader.LoadHero(heroDefId);

            if (_hasRangeEffect)
            {
                CreateEffect(Fx.EffectType.DamageZone, OnRangeEffectCreated);
            }
        }

        /// <summary>
        /// The circle runs from 0 out to the hero's effect radius.
        /// </summary>
        private void OnRangeEffectCreated(GameObject effectObject)
        {
            Fx.CircleRange circleRange = effectObject.GetComponent<Fx.CircleRange>();
            HeroModel heroModel = _dataCenter.HeroesModel.Heroes[_heroId];
            circleRange.SetRange(0, heroModel.GetEffectRadius());
        }

        /// <summary>
        /// Every mode change recomputes the items affected from the truncated current cell and
        /// pushes them to the map view under the hero's id.
        /// </summary>
        protected override void SetLocationMode(Evtedor.Views.Common.LocationMode mode)
        {
            base.SetLocationMode(mode);
            var heroModel = _dataCenter.HeroesModel.Heroes[_heroId];
            Dictionary<int, List<MapHeroEffectManager.IHeroEffect>> affectedItems = _dataCenter.MapModel.HeroEffectManager.GetAffectedItems(heroModel, (int)_curPos.x, (int)_curPos.y);
            _dataCenter.MapView.SetBoostedItems(heroModel.Id, affectedItems);
        }

        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            buttons[CanvasButtonType.Cancel] = OnCanceled;
            buttons[CanvasButtonType.Accept] = OnAccepted;
        }

        /// <summary>
        /// Closes first, which clears the boost highlights, and then finishes placement with the
        /// tool's last transform position.
        /// </summary>
        public void OnAccepted()
        {
            Close();

            PlacingHeroController.FinishHeroPlacement(_logic, _dataCenter, _guiManager, _currentHeroActionData, _targetHeroActionData, _heroId, _isOutside, _tgView, transform.position, _replacingHeroId, _mapItemLocation);
        }

        public void OnCanceled()
        {
            Close();
        }

        /// <summary>
        /// Calls base.SetLocationMode directly, skipping this class's override so the boosted items
        /// are not recomputed just before they are cleared.
        /// </summary>
        private void Close()
        {
            Destroy(gameObject);
            base.SetLocationMode(Evtedor.Views.Common.LocationMode.Normal);

            
            _dataCenter.MapView.ClearBoostedItems();
        }


        /// <summary>
        /// Enables Accept only at a valid position. Before the menu manager exists there is nothing
        /// to update.
        /// </summary>
        protected override void ValidPosChanged()
        {
            if (_menuManager != null)
            {
                _menuManager.EnableButton(CanvasButtonType.Accept, IsValidPos);
            }
        }

        /// <summary>
        /// A click on the already selected tool is ignored.
        /// </summary>
        public override void OnPointerClick(UnityEngine.EventSystems.BaseEventData eventData)
        {
            if (IsThisSelected) return;
            base.OnPointerClick(eventData);
        }

        /// <summary>
        /// Only a clearing state switch ends placement.
        /// </summary>
        public override void SwitchState(bool clear = false)
        {
            if (clear)
            {
                Close();
            }
        }

        /// <summary>
        /// Outside the island the mode is always Normal, because validity there was already set
        /// from the training ground during the drag.
        /// </summary>
        public override void OnPointerUp(UnityEngine.EventSystems.BaseEventData eventData)
        {
            if (_isOutside)
            {
                SetLocationMode(Evtedor.Views.Common.LocationMode.Normal);
            }
            else
            {
                SetLocationMode(IsValidPos ? Evtedor.Views.Common.LocationMode.Normal : Evtedor.Views.Common.LocationMode.Prohibited);
            }
            
            base.OnPointerUp(eventData);
        }

        public override void OnDrag(BaseEventData eventData)
        {
            // Any drag clears the press timer before the other checks run.
            _pressTime = -1f;

            if (!_moveable) return;

            if (!IsThisSelected)
            {
                return;
            }

            PointerEventData pointerEventData = eventData as PointerEventData;
            if (pointerEventData == null)
            {
                return;
            }

            Vector3? pos = CameraManager.Instance.GetGroundCollision(pointerEventData.position);
            if (!pos.HasValue) return;

            // The offset between the object and the first touch is captured once, so the object
            // keeps its grab point while it is dragged.
            if (_moveOffset == null)
            {
                Vector3? currentTouch = CameraManager.Instance.GetGroundCollision(pointerEventData.position);
                if (currentTouch == null) return;
                _moveOffset = transform.position - currentTouch;
            }

            Vector3 newPos = pos.Value + _moveOffset.Value;
            Vector3 normPos = RoundVector(newPos);
            if (!normPos.Equals(_prevNormPos))
            {
                // Below the far z bound, or in carrier state, the position stays on the island. Z
                // and x are clamped to the range from the minimum bound to one less than the
                // maximum bound. For example, with a maximum x of 40 a rounded x of 41 becomes 39.
                if (normPos.z < _maxGroundBounds.z || GameStateTools.IsCarrier(GameStateManager.GameState))
                {
                    newPos.z = normPos.z;

                    if (normPos.z < _minGroundBounds.z)
                    {
                        newPos.z = _minGroundBounds.z;
                    }
                    else if (normPos.z > _maxGroundBounds.z - 1)
                    {
                        newPos.z = _maxGroundBounds.z - 1;
                    }

                    if (normPos.x > _maxGroundBounds.x - 1)
                    {
                        newPos.x = _maxGroundBounds.x - 1;
                    }
                    else if (normPos.x < _minGroundBounds.x)
                    {
                        newPos.x = _minGroundBounds.x;
                    }
                    else
                    {
                        newPos.x = normPos.x;
                    }

                    // Validity is checked only once a start position exists, against the footprint
                    // size and excluding the start position.
                    if (_startPos != null)
                    {
                        _curPos = newPos.Vector3ToVector2();
                        SetValidPos(_dataCenter.MapModel.IsVacantPlace((int)_curPos.x, (int)_curPos.y, _def.size, _startPos.Value));
                        SetLocationMode(Evtedor.Views.Common.LocationMode.Moving);
                    }
                    _tgView = null;
                    _isOutside = false;
                }
                else
                {
                    _isOutside = true;

                    _tgView = GetTraningGround(pointerEventData.position);
                    if (_startPos != null)
                    {
                        // A free training ground with a hero place snaps the preview there,
                        // shifted by half a unit on x and z. A place at (10.5, 0, 7.5) gives (10,
                        // 0, 7).
                        if (_tgView != null && !_tgView.HasHero && _tgView.HeroPlace != null)
                        {
                            newPos = _tgView.HeroPlace.position - new Vector3(0.5f, 0.0f, 0.5f);
                        }
                        _curPos = newPos.Vector3ToVector2();
                        SetValidPos(_tgView != null && !_tgView.HasHero);
                        SetLocationMode(Evtedor.Views.Common.LocationMode.Normal);
                    }
                }
                // Runs only when the rounded position changed, so small pointer moves inside one
                // cell do nothing.
                transform.position = newPos;
                _prevNormPos = newPos;
            }

            // Marks the pointer event as used once the drag has been handled.
            pointerEventData.Use();
        }

        /// <summary>
        /// Casts from the local island camera. RaycastAll returns hits in no particular order, so
        /// the first TrainingGroundView found in array order is returned.
        /// </summary>
        public TrainingGroundView GetTraningGround(Vector2 position)
        {
            Ray ray = CameraManager.Instance.GetCameraGameObject(Evtedor.Common.CameraType.LocalIsland).GetComponent<Camera>().ScreenPointToRay(position);
            RaycastHit[] hits = Physics.RaycastAll(ray);
            foreach (RaycastHit hit in hits)
            {
                TrainingGroundView tg = hit.collider.gameObject.GetComponentInChildren<TrainingGroundView>();
                if (tg != null)
                {
                    return tg;
                }
            }
            return null;
        }

        /// <summary>
        /// Ignores the flag and shows the menu exactly while this tool is selected.
        /// </summary>
        protected override void ShowMenu(bool show)
        {
            base.ShowMenu(IsThisSelected);
        }
    }
}
