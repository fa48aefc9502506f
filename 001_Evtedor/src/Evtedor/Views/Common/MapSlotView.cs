/*
 * Shows an empty map slot and lets the player act on it. The slot's prefab is chosen by the
 * model's availability flag and loaded asynchronously through ResourceStorage. Once the location's
 * level data exists, the object is moved to the slot position stored there. Init first subscribes
 * to availability changes and applies the current value, then positions the slot either at once or
 * after LevelLoadDone. An available slot shows a build tooltip and opens the support market on
 * click; an unavailable one can show a headquarters-level hint. OnDestroy undoes the subscriptions
 * and releases the pending load.
 */
using System;
using Elravan.Gui;
using Elravan.Locale;
using Elravan.Log;
using Evtedor.Common;
using Evtedor.Extension;
using Evtedor.Gui;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using UnityEngine;
using Elravan.Resources;
using System.Linq;

namespace Evtedor.Views.Common
{
    public class MapSlotView : MapEffectsContainer
    {
        /// <summary>
        /// Raised by SwitchState after OnClickHandler has run.
        /// </summary>
        public event Action OnClick;

        protected MapSlotModel _model;
        protected string _currentPrefabId;
        protected LocationView _locationView;
        protected IGuiManager _guiManager;
        /// <summary>
        /// Stays null until TryShowTooltip adds the menu component.
        /// </summary>
        protected LocationMapItemMenuManager _menuManager;

        public virtual void Init(MapSlotModel model, IDataCenter dataCenter, IGuiManager guiManager)
        {
            SetDataCenter(dataCenter);

            _locationView = dataCenter.LocationView;
            _guiManager = guiManager;
            _model = model;
            _model.AvailableChanged += OnAvailableChanged;
            // Applies the current availability straight away, so the prefab load starts even
            // before the slot has been positioned.
            OnAvailableChanged(_model.Available);
            // With no level data yet the slot stays hidden; OnLevelDataLoaded later shows and
            // positions it.
            if (_locationView.LevelData == null)
            {
                gameObject.SetActive(false);
                _locationView.LevelLoadDone += OnLevelDataLoaded;
            }
            else
            {
                OnLevelDataLoaded();
            }
        }

        void OnLevelDataLoaded()
        {
            // Removing a handler that was never added does nothing, so this is harmless when Init
            // calls the method directly.
            _locationView.LevelLoadDone -= OnLevelDataLoaded;
            var slotPosition = _locationView.LevelData.GetSlotPosition(_model.Id);
            // A slot id missing from the level data is logged as an error, and the object stays
            // hidden.
            if (slotPosition == null)
            {
                Tracer.Log("No slot defined for slot " + _model.Id + ", hiding slot object " + gameObject.name,
                    TagType.Error);
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
                gameObject.transform.position = slotPosition.position;
            }
        }

        protected void OnAvailableChanged(bool available)
        {
            // For example, Available true picks availablePrefabId; false picks
            // unavailablePrefabId.
            var prefabId = available ? _model.Def.availablePrefabId : _model.Def.unavailablePrefabId;

            // An unchanged prefab is not reloaded; only the tooltip is retried, because it depends
            // on availability as well as on the prefab.
            if (prefabId == _currentPrefabId)
            {
                TryShowTooltip(GetComponentInChildren<ViewData>());
                return;
            }
            // Any previous load is released before the new prefab id is checked.
            DisposeLoadingAsset();
            // A null or empty id loads nothing, and _currentPrefabId keeps its earlier value.
            if (string.IsNullOrEmpty(prefabId))
            {
                return;
            }

            _currentPrefabId = prefabId;
            // Loading is asynchronous; OnObjectLoaded receives the prefab when it is ready.
            _loadingAsset = ResourceStorage.Instance.Get<GameObject>(prefabId);
            _loadingAsset.GetAsset(OnObjectLoaded);
        }

        public virtual void OnClickHandler()
        {
            if (_model.Available)
            {
                // The market opens on the key of the first map item definition whose slotType
                // equals this slot's type; First throws if there is no such definition.
                _guiManager.TryGetOrCreate<ScreenPlayerMarket>(DisplayMode.Screen)
                .Init(MarketType.Support, _dataCenter.Defs.mapItems.First(item => item.Value.slotType == _model.Def.type).Key);
            }
            else
            {
                int hqNumber;
                if (_model.Def.restriction != null &&
                    _model.Def.restriction.HasHeadquartersRestriction(out hqNumber))
                {
                    // The alert shows hqNumber + 1, so a returned 2 is displayed as 3.
                    _guiManager.ShowAlert(Locale.TryGet("map_slot_unavailable_hint", hqNumber + 1));
                }
            }
        }

        /// <summary>
        /// Sealed, so a subclass changes click behaviour by overriding OnClickHandler, and OnClick
        /// still fires afterwards.
        /// </summary>
        public sealed override void SwitchState(bool clear = false)
        {
            OnClickHandler();
            if (OnClick != null)
            {
                OnClick();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            DisposeLoadingAsset();
            // Unsubscribes in case the slot is destroyed while still waiting for the level.
            _locationView.LevelLoadDone -= OnLevelDataLoaded;
            _model.AvailableChanged -= OnAvailableChanged;
            _model = null;
            if (_menuManager != null)
            {
                _menuManager.HideTooltip();
            }
            _menuManager = null;
        }

        private void DisposeLoadingAsset()
        {
            if (_loadingAsset != null)
            {
                _loadingAsset.Dispose();
                _loadingAsset = null;
            }
        }

        protected override void OnObjectLoaded(GameObject prefab)
        {
            base.OnObjectLoaded(prefab);
            TryShowTooltip(ViewData);
        }

        protected virtual void TryShowTooltip(ViewData viewData)
        {
            // The GetComponent check keeps a second tooltip manager from being added when the
            // tooltip is retried.
            if (_model.Available && GetComponent<LocationMapItemMenuManager>() == null)
            {
                _menuManager = gameObject.AddComponent<LocationMapItemMenuManager>();
                _menuManager.Init(GetComponent<LocationMapItemSettings>(), DynamicCanvas.Instance, transform);
                _menuManager.ShowTooltip(Locale.TryGet("build_tooltip"));
                if (viewData != null)
                {
                    // The tooltip is anchored to the prefab's top GUI anchor only when view data
                    // was found.
                    _menuManager.SetTopGuiAnchor(viewData.TopGuiAnchor);
                }
            }
        }

        public MapSlotModel GetModel()
        {
            return _model;
        }
    }
}
