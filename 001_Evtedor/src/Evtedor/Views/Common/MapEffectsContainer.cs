/*
 * Serves as the base for map objects that carry visual effects. A subclass hands a loaded prefab
 * to OnObjectLoaded, which replaces the current instance, parents it under this object, and reads
 * its ViewData for effect anchor points and prefab names. Effect requests go to the map view's
 * effects controller. Requests made before ViewData exists, or for a type without a prefab name,
 * are stored per type and replayed when ViewData is next read, and ShowArrow waits on a one-shot
 * event fired at the same moment. An optional extra prefab, timed highlighting, and cleanup of
 * effects and pending resources on destroy complete the object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Evtedor.Common;
using Evtedor.Fx;
using Evtedor.Services.ModelServices;
using Elravan;
using Elravan.Log;
using UnityEngine;
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Views.Behaviours;

namespace Evtedor.Views.Common
{
    public class MapEffectsContainer : EventProvider, IEffectDataProvider, IHighlightable
    {
        /// <summary>
        /// Pending effect callbacks by type; there is one slot per type, so a later request
        /// overwrites an earlier callback for the same type.
        /// </summary>
        private readonly Dictionary<EffectType, Action<GameObject>> _deferredEffects = new Dictionary<EffectType, Action<GameObject>>();
        /// <summary>
        /// Effect anchor objects by type; they are reparented under this object, so they survive
        /// destruction of a replaced map object instance.
        /// </summary>
        protected Dictionary<EffectType, GameObject> _effectPoint = new Dictionary<EffectType, GameObject>();

        protected RenderHelper _renderHelper;
        protected IDataCenter _dataCenter;
        protected GameObject _mapObject;
        protected IResource<GameObject> _loadingAsset;
        private IEnumerator _highlightCoroutine;

        /// <summary>
        /// Raised once after ViewData is set, then cleared.
        /// </summary>
        private event Action OnViewDataInited;

        public ViewData ViewData { get; protected set; }

        protected virtual void InitViewData()
        {
            var viewData = _mapObject.GetComponentInChildren<ViewData>(true);

            if (viewData != null)
            {
                if (_dataCenter != null) viewData.SetTerrainType(_dataCenter.MapModel.GetTerrainType());

                // A type already known keeps its old anchor, which is moved to the new point's
                // position. A new type adopts the prefab's anchor and reparents it here.
                foreach (var link in viewData.Links)
                {
                    if (_effectPoint.ContainsKey(link.Key) && link.Value.EffectPoint != null)
                    {
                        _effectPoint[link.Key].transform.position = link.Value.EffectPoint.transform.position;
                    }
                    else if(link.Value.EffectPoint != null)
                    {
                        _effectPoint.Add(link.Key, link.Value.EffectPoint);
                        _effectPoint[link.Key].transform.parent = transform;
                    }
                }

                ViewData = viewData;

                // create deferred effects
                if (_deferredEffects.Count > 0)
                {
                    // Iterates a copy because CreateEffect writes back into _deferredEffects for a
                    // type whose prefab name is still missing, and changing a dictionary while
                    // enumerating it throws. Removing each entry first means only such types stay
                    // pending.
                    var newDefferedEffects = new Dictionary<EffectType, Action<GameObject>>(_deferredEffects);

                    foreach (var effect in newDefferedEffects)
                    {
                        _deferredEffects.Remove(effect.Key);
                        CreateEffect(effect.Key, effect.Value);
                    }
                }

                if (OnViewDataInited != null) OnViewDataInited();
                OnViewDataInited = null;
            }
            else 
            {
                Tracer.LogWarning("no ViewData script for" + _mapObject.name, TagType.ARROW);
            }
        }

        protected void SetDataCenter(IDataCenter dataCenter)
        {
            _dataCenter = dataCenter;
        }

        /// <summary>
        /// Destroys any earlier instance before creating the new one; effects can be created only
        /// after InitViewData at the end has set ViewData.
        /// </summary>
        protected virtual void OnObjectLoaded(GameObject obj)
        {
            _loadingAsset = null;

            if (_mapObject != null) DestroyObject(ref _mapObject);

            _mapObject = InstantiateObject(obj);

            AddChild(_mapObject);

            _renderHelper = _mapObject.GetComponentInChildren<RenderHelper>(true);

            InitViewData();
        }

        #region IEffectDataProvider

        public string GetPrefabName(EffectType type)
        {
            if (ViewData == null)
            {
                return null;
            }

            return ViewData.GetPrefabName(type);
        }

        #endregion

        #region COMMON

        protected virtual GameObject InstantiateObject(GameObject proto)
        {
            if (proto == null)
            {
                throw new System.ArgumentNullException("MapItemBase:: can't instantiate null");
            }

            var gameObject = Instantiate(proto);

            return gameObject;
        }

        /// <summary>
        /// Setting parent keeps the world pose, then the local position is zeroed so the child sits
        /// at this object's origin.
        /// </summary>
        protected virtual void AddChild(GameObject target)
        {
            if (target == null)
            {
                throw new System.ArgumentNullException("MapItemBase:: can't add null as child");
            }

            target.transform.parent = gameObject.transform;
            target.transform.localPosition = Vector3.zero;
        }

        #endregion

        #region EXTRA_PREFAB

        private IResource<GameObject> _loadingExtraObject;
        protected GameObject _extraObject;

        /// <summary>
        /// Releases the handle of any earlier request first; a null or empty id removes the extra
        /// object instead of loading one.
        /// </summary>
        protected void UpdateExtraPrefab(string extraPrefabId)
        {
            DisposeResource(ref _loadingExtraObject);

            if (string.IsNullOrEmpty(extraPrefabId))
            {
                DestroyObject(ref _extraObject);
            }
            else
            {
                _loadingExtraObject = ResourceStorage.Instance.Get<GameObject>(extraPrefabId);
                _loadingExtraObject.GetAsset(OnExtraObjectLoaded);
            }
        }

        protected virtual void OnExtraObjectLoaded(GameObject obj)
        {
            if (_extraObject != null) Destroy(_extraObject);

            _extraObject = InstantiateObject(obj);

            AddChild(_extraObject);
        }

        #endregion

        #region HIGHTLIGHT

        /// <summary>
        /// Turning off stops a pending timed clear and restores the default material; without a
        /// RenderHelper, only turning on logs an error.
        /// </summary>
        public virtual void Highlight(bool highlight)
        {
            if (_renderHelper != null)
            {
                if (highlight)
                {
                    _renderHelper.AnimateColors(new Color(0, 0, 0.3f, 1), new Color(0.3f, 0.3f, 1, 1), 0.7f, true);
                }
                else
                {
                    if (_highlightCoroutine != null)
                    {
                        StopCoroutine(_highlightCoroutine);
                    }
                    _renderHelper.SetDefaultMaterial();

                }
            }
            else if (highlight)
            {
                Tracer.LogError("no _renderHelper for map item: ", TagType.ARROW);
            }
        }

        /// <summary>
        /// Restarts the timer on each call, so the highlight ends time seconds after the latest
        /// call.
        /// </summary>
        public virtual void Highlight(float time)
        {
            Highlight(true);

            if (_highlightCoroutine != null)
            {
                StopCoroutine(_highlightCoroutine);
            }

            _highlightCoroutine = ClearHighlightAfterSeconds(time);
            StartCoroutine(_highlightCoroutine);
        }

        private IEnumerator ClearHighlightAfterSeconds(float time)
        {
            yield return new WaitForSeconds(time);
            Highlight(false);

        }

        #endregion

        #region EFFECTS

        /// <summary>
        /// Nothing happens, and nothing is stored, when the map view has no effects controller.
        /// Without ViewData, or without a prefab name for the type, the callback is kept for replay
        /// in InitViewData; the warning is logged only in the second case.
        /// </summary>
        protected void CreateEffect(EffectType type, Action<GameObject> callback = null)
        {
            var controller = _dataCenter.MapView.GetEffectsController();
            if (controller == null)
            {
                return;
            }

            if (ViewData == null || string.IsNullOrEmpty(ViewData.GetPrefabName(type)))
            {
                _deferredEffects[type] = callback;
                if (ViewData != null) 
                {
                    Tracer.LogWarning("No settings for " + type + " in " + ViewData.name, TagType.ARROW);
                }
                return;
            }

            controller.CreateEffect(this, type, callback);
        }

        /// <summary>
        /// Drops any pending request first so a deferred effect is not created later. Live effects
        /// are destroyed through the controller at the type's anchor; types without an anchor are
        /// left alone.
        /// </summary>
        protected void DestroyEffect(EffectType type)
        {
            if (_deferredEffects.ContainsKey(type))
            {
                _deferredEffects.Remove(type);
            }

            if (ViewData == null)
            {
                return;
            }

            var controller = _dataCenter.MapView.GetEffectsController();
            if (controller == null)
            {
                return;
            }

            if (_effectPoint == null || !_effectPoint.ContainsKey(type))
            {
                return;
            }

            controller.DestroyEffect(_effectPoint[type].transform, type);
        }

        /// <summary>
        /// Falls back to this object's own transform when the type has no anchor.
        /// </summary>
        public Transform GetParent(EffectType type)
        {
            return _effectPoint.ContainsKey(type) ? _effectPoint[type].transform : transform;
        }

        /// <summary>
        /// Before ViewData exists, the call is queued on OnViewDataInited, and each queued call
        /// runs once when InitViewData finds a ViewData.
        /// </summary>
        public void ShowArrow(float rotation = -90)
        {
            if(ViewData != null)
            {
                ShowArrowView(rotation);
            }
            else
            {
                OnViewDataInited += () => { ShowArrowView(rotation); };
            }

        }

        private void ShowArrowView(float rotation)
        {
            // Once the effect object exists, the rotation is written into its renderer's material
            // as the _Direction float.
            CreateEffect(EffectType.Arrow, fx =>
            {
                var arrowMaterial = fx.GetComponentInChildren<Renderer>();

                arrowMaterial.material.SetFloat("_Direction", rotation);
            });
        }

        public void HideArrow()
        {
            DestroyEffect(EffectType.Arrow);
        }

        #endregion

        /// <summary>
        /// Detaching first takes the object out of the hierarchy at once, because Unity's Destroy
        /// only takes effect at the end of the frame; the caller's reference is then nulled.
        /// </summary>
        protected void DestroyObject(ref GameObject obj)
        {
            if (obj != null)
            {
                obj.transform.SetParent(null);
                Destroy(obj);
                obj = null;
            }
        }

        /// <summary>
        /// Effects at every anchor are destroyed only when a controller can still be reached.
        /// Pending extra and main prefab requests are released whether or not loading finished.
        /// </summary>
        public override void OnDestroy()
        {
            if (ViewData != null && ViewData.BattleAudio != null)
            {
                ViewData.BattleAudio.StopLoopedSelectedSound();
            }

            EffectsController controller = null;
            
            if(_dataCenter != null && _dataCenter.MapView != null)
            {
                controller = _dataCenter.MapView.GetEffectsController();
            }

            if (controller != null)
            {
                foreach (var pair in _effectPoint)
                {
                    if (pair.Value != null)
                    {
                        controller.DestroyEffect(pair.Value.transform, pair.Key);
                    }
                }
            }

            DisposeResource(ref _loadingExtraObject);
            DisposeResource(ref _loadingAsset);

            if (IsThisSelected)
            {
                Selected = null;
            }

            base.OnDestroy();
        }

        protected void DisposeResource(ref IResource<GameObject> resource)
        {
            if (resource == null)
            {
                return;
            }

            resource.Dispose();
            resource = null;
        }

    }
}
