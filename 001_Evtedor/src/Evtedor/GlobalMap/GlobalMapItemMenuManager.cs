/*
 * Shows, for one global map item, a popup menu and a persistent bubble on the dynamic canvas, both
 * placed from the global map camera. Opening the menu (UpdateShowMenu) builds the popup from the
 * initializer's prefab and hides the bubble; closing it destroys the popup and shows the bubble
 * again. The bubble is created on first use in the persistent container and re-sorted with its
 * siblings each time it is set up. UpdateView reads the UI scale, then moves and rescales both the
 * bubble and the popup. The _inited flag and _oldScale decide when a scale is applied again; a
 * popup is built only after Setup has given an initializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Log;
using Elravan.Resources;
using Evtedor.Common;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using UnityEngine.Events;
using Evtedor.Views.Common;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Numerics;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

namespace Evtedor.GlobalMap
{
    public class GlobalMapItemMenuManager : MapItemMenuManager
    {
        /// <summary>
        /// Raised from UpdateShowMenu with the new shown flag, but only once InitButtons has stored
        /// the entries.
        /// </summary>
        public event Action<bool> MenuStatusChanged;

        protected GlobalItemPopupBase _popup;
        protected string _name;
        protected int _attackCost;
        protected PlayerResources _rewards;
        protected IPopupInitializer _initializer;
        /// <summary>
        /// -1 means no scale applied yet. It is set back to -1 when the bubble is shrunk for a
        /// hidden renderer, so the next real scale counts as a change.
        /// </summary>
        protected float _oldScale = -1;
        protected GlobalItemBubble _bubble;
        protected RectTransform _bubbleTransform;

        protected Dictionary<CanvasButtonType, UnityAction> _popupEntries;
        protected GameObject _parent;
        /// <summary>
        /// Cleared whenever the bubble is set up or the menu toggles, so the next
        /// UpdatePersistentContainer applies the scale again even if it has not changed.
        /// </summary>
        protected bool _inited;

        protected GlobalMapItemSettings Settings
        {
            get { return _settings as GlobalMapItemSettings; }
        }

        protected override CameraType CameraType
        {
            get { return CameraType.GlobalMap; }
        }

        /// <summary>
        /// World point the bubble follows. It is computed only in SetTopGuiAnchor, so it does not
        /// track later changes to FollowPoint until that method is called again.
        /// </summary>
        protected Vector3 _bubblePoint;

        public virtual void Setup(IPopupInitializer initializer)
        {
            _initializer = initializer;
        }

        public void SetParent(GameObject parent)
        {
            _parent = parent;
        }

        public override void SetTopGuiAnchor(Vector3 topGuiAnchor)
        {
            base.SetTopGuiAnchor(topGuiAnchor);
            _bubblePoint = FollowPoint + _topGuiAnchor;
        }

        public override void InitButtons(Dictionary<CanvasButtonType, UnityAction> entries)
        {
            _popupEntries = entries;
            // An open popup is rebuilt so it shows the new entries; otherwise the entries wait for
            // the next CreatePopup.
            if (_popup != null)
            {
                CreatePopup();
            }
        }

        protected override void SetVisible(bool enable)
        {
            base.SetVisible(enable);
            if (_bubble != null)
            {
                _bubble.gameObject.SetActive(enable);
            }
        }

        public override int ButtonsCount()
        {           
            // Needs InitButtons to have been called first, since _popupEntries is null until then.
            return _popupEntries.Count;
        }

        private void CreatePopup()
        {
            // The old popup is destroyed first, so two popups never exist at once.
            if (_popup != null)
                _popup.Destroy();

            // Without an initializer, or while it is not ready, no popup is built.
            if (_initializer == null || !_initializer.IsReadyToBeCreated)
                return;

            //вытаскиваем префаб 
            GameObject prefab = ResourceStorage.Instance.Get<GameObject>(_initializer.PrefabId).Asset;

            //инициализируем окно
            var itemGo = prefab.InstantiateInParent(_dynamicCanvas.GlobalTemporaryContainer);
            itemGo.name = prefab.name;

            _popup = itemGo.GetComponent<GlobalItemPopupBase>();
            _popup.SetCanvasSize(DynamicCanvas.Instance.CanvasRect.size);
            // The popup gets the same follow point, anchors, entries and timer as the manager.
            _initializer.Init(itemGo, FollowPoint, _topGuiAnchor, _bottomGuiAnchor, _popupEntries, _timer);

            StartCoroutine(_popup.UpdatePosition());
            UpdateTemporaryContainer(_oldScale);
        }

        public void DestroyPopup()
        {
            if (_popup != null)
            {
                _popup.Destroy();
                _popup = null;
            }
        }

        protected override void UpdateShowMenu()
        {
            if (_menuShown)
            {
                CreatePopup();                
            }
            else
            {
                DestroyPopup();
            }

            // Listeners hear of the toggle only once entries exist.
            if (_popupEntries != null && MenuStatusChanged != null)
                MenuStatusChanged(_menuShown);

            // The bubble is hidden while the menu is open and shown again when it closes.
            if (_bubble != null)
                _bubble.gameObject.SetActive(!_menuShown);

            // Forces the next UpdatePersistentContainer to reapply the bubble scale.
            _inited = false;
        }

        public void SetupBubble(GlobalMapItem cell, bool isEnemy, Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks)
        {
            EnsureBubbleCreated();
            _bubble.Init(cell, isEnemy, callbacks);
            _inited = false;
            SortGlobalMapBubbles();
            UpdateView();
        }


        /// <summary>
        /// Overload for cells shown from a view. Unlike the model overload, it does not call
        /// UpdateView itself.
        /// </summary>
        public void SetupBubble(GlobalMapItemView cellView, int? level, Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks)
        {
            EnsureBubbleCreated();
            _bubble.Init(cellView, level, callbacks);
            _inited = false;
            SortGlobalMapBubbles();
        }

        public virtual GlobalItemBubble GetBubble()
        {
            EnsureBubbleCreated();
            _inited = false;
            return _bubble;
        }

        private void EnsureBubbleCreated()
        {
            if (_bubble == null)
            {
                // Created once and placed in GetPersistentContainer, which subclasses may
                // override.
                _bubble = Settings.BubblePrefab.InstantiateInParent<GlobalItemBubble>(GetPersistentContainer());
                _bubbleTransform = _bubble.transform as RectTransform;
                // A new bubble starts on top of its siblings; SortGlobalMapBubbles then reorders
                // them.
                _bubble.transform.SetAsLastSibling();
            }
        }
        
        private void SortGlobalMapBubbles()
        {
            // Scans the global persistent container directly, whatever GetPersistentContainer
            // returns.
            var spritesParentCanvas = DynamicCanvas.Instance.GlobalPersistentContainer;
            var derivedItems = new List<GlobalItemBubble>();

            spritesParentCanvas.GetChildren(z => z.GetComponent<GlobalItemBubble>() != null, o => derivedItems.Add(o.GetComponent<GlobalItemBubble>()));

            // Sorts ascending by x+y of the cell coordinates, with bubbles lacking coordinates
            // keyed as 1, then moves each to last sibling in that order so higher sums draw on
            // top. Example: keys (0,0)=0, none=1 and (2,3)=5 end in that order, so the (2,3)
            // bubble is drawn above the others.
            derivedItems.OrderBy(z => z.CellCoords.HasValue ? z.CellCoords.Value.x + z.CellCoords.Value.y : 1f).ForEach(z => z.gameObject.transform.SetAsLastSibling());

            derivedItems.Clear();
        }

        protected override void UpdateView()
        {
            float scale = GetUIScaleRatio();

            UpdatePersistentContainer(scale);
            UpdateTemporaryContainer(scale);
        }

        protected void  UpdateTemporaryContainer(float scale)
        {
            if (_popup != null)
            {
                RectTransform t = _popup.transform as RectTransform;
                // The popup follows FollowPoint itself, not the bubble's offset point.
                t.anchoredPosition = _cameraManager.GetCanvasPosition(_camera, FollowPoint);
                t.localScale = Vector3.one * scale;

                StartCoroutine(_popup.UpdatePosition());
            }
        }

        protected virtual void UpdatePersistentContainer(float scale)
        {
            // The renderer is looked up from the parent the first time it is needed.
            if (_renderer == null && _parent != null)
            {
                _renderer = _parent.GetComponentInChildren<MeshRenderer>();
            }

            var bubbleExists = _bubble != null && _bubble.Visible;

            if (bubbleExists)
            {
                // When the object's renderer is off screen after the first setup, the bubble is
                // shrunk to 0.01 once (guarded by _oldScale > 0) and not moved. Resetting
                // _oldScale to -1 makes the next visible frame restore the full scale.
                if (_renderer != null && !_isRendererVisible && _inited)
                {
                    if (_oldScale > 0)
                    {
                        _oldScale = -1;
                        _bubbleTransform.localScale = Vector3.one * 0.01f;
                    }
                    return;
                }
                
                _bubbleTransform.anchoredPosition = _cameraManager.GetCanvasPosition(_camera, _bubblePoint);
            }

            // The scale is reapplied when not yet inited or when it changed by more than 0.001.
            if (!_inited || Math.Abs(_oldScale - scale) > 0.001)
            {
                _inited = true;
                _oldScale = scale;

                if (bubbleExists)
                {
                    _bubbleTransform.localScale = Vector3.one * scale;
                }
            }
        }

        public override void Dispose()
        {
            // Stops the position coroutines started on this component before the popup they drive
            // is destroyed.
            StopAllCoroutines();

            base.Dispose();
            if (_popup != null)
            {
                _popup.Destroy();
                _popup = null;
            }
            if (_bubble != null)
            {
                Destroy(_bubble.gameObject);
                _bubble = null;
                _bubbleTransform = null;
            }
            if (_popupEntries != null)
            {
                _popupEntries.Clear();
                _popupEntries = null;
            }
            _cameraManager = null;
            _camera = null;
            _parent = null;
        }

        virtual protected RectTransform GetPersistentContainer()
        {
            return _dynamicCanvas.GlobalPersistentContainer;
        }

        public void SetBubbleInteractable(bool value)
        {
            if (_bubble != null)
            {
                _bubble.SetInteractable(value);
            }
        }

        public void SetBubbleVisibleWithFade(bool visible)
        {
            if (_bubble != null)
            {
                _bubble.SetVisibleWithFade(visible);
            }
        }
    }
}
