/*
 * Shared base for clan ships on the clan map. Init wires the menu manager in a set order (parent,
 * settings, anchors, then the popup initializer and buttons from the subclass) and picks the own
 * or enemy material. SwitchState toggles selection, first deselecting any other selected item,
 * then shows or hides the menu. While the ship is selected, the start of a camera drag hides the
 * menu. Hilight and Unhilight drive the render helper's colors.
 */
using System.Collections.Generic;
using Elravan.Log;
using Evtedor.Common;
using Evtedor.Input;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.Events;
using Evtedor.Fx;
using Evtedor.Gui.Canvases;

namespace Evtedor.GlobalMap
{
    public abstract class ClanShip : EventProvider
    {
        [SerializeField]
        protected ClanGlobalMapItemMenuManager _menuManager;

        [SerializeField]
        protected ViewData _viewData;

        [SerializeField]
        protected RenderHelper _renderHelper;

        [SerializeField]
        protected CommonMapItemSettings _settings;

        [SerializeField]
        protected Material _ownClanMaterial;

        [SerializeField]
        protected Material _enemyClanMaterial;

        public bool IsEnemy { get; protected set; }

        /// <summary>
        /// Subclasses must set any fields that their GetPopupInitializer and GetMenuButtons read
        /// before calling this.
        /// </summary>
        protected void Init(DefData defs, bool isEnemy)
        {
            IsEnemy = isEnemy;

            _menuManager.SetParent(gameObject);
            _menuManager.Init(_settings, DynamicCanvas.Instance, transform);
            _menuManager.SetTopGuiAnchor(_viewData.TopGuiAnchor);
            _menuManager.SetBottomGuiAnchor(_viewData.BottomGuiAnchor);
            _menuManager.Setup(GetPopupInitializer(defs));
            _menuManager.InitButtons(GetMenuButtons());
            // isEnemy picks the material the item renders with.
            _renderHelper.SetRenderMaterial(isEnemy ? _enemyClanMaterial : _ownClanMaterial);
        }

        public void SetBubbleInteractable(bool value)
        {
            if (_menuManager != null)
            {
                _menuManager.SetBubbleInteractable(value);
            }
        }

        public void Hilight() {
            if (_renderHelper != null) {
                _renderHelper.AnimateColors(new Color(0f, 0f, 0f, 1f), new Color(1f, 1f, 1f, 1f), 1f, true);
            }
            else {
                // A missing render helper is logged rather than thrown.
                Tracer.LogError("no _renderHelper for map item: " + gameObject.name, TagType.MAP);
            }
        }

        public void Unhilight() {
            if (_renderHelper != null) {
                _renderHelper.SetDefaultMaterial();
            }
            else {
                Tracer.LogError("no _renderHelper for map item: " + gameObject.name, TagType.MAP);
            }
        }

        public void UpdateItemsOpacity(float opacity)
        {
            _menuManager.UpdateInfoBubleOpacity(opacity);
        }

        protected abstract IPopupInitializer GetPopupInitializer(DefData defs);

        protected abstract Dictionary<CanvasButtonType, UnityAction> GetMenuButtons();

        public override void OnDestroy()
        {
            // Removing a handler that was never added does nothing, so this also runs cleanly for
            // items that were never selected.
            CameraManager.Instance.ActiveGameCamera.DragStarted -= OnDragStarted;
            base.OnDestroy();
        }

        public override void SwitchState(bool clear = false)
        {
            // Keeps a single selection: any other selected item is toggled off first.
            if (Selected != null && Selected != this) {
                Selected.SwitchState();
            }
            base.SwitchState(clear);

            _menuManager.ShowMenu(IsThisSelected);
            if (IsThisSelected) {
                EventSystemManager.SetClickedObject(gameObject);
                // A drag hides the menu without changing the selection.
                CameraManager.Instance.ActiveGameCamera.DragStarted += OnDragStarted;
                PlaySelectedAnimation();
            }
            else {
                CameraManager.Instance.ActiveGameCamera.DragStarted -= OnDragStarted;
            }
        }

        public void PlaySelectedAnimation()
        {
            // Quality level 0 skips the selection animation.
            if (QualitySettings.GetQualityLevel() == 0)
                return;

            if (_renderHelper != null) {
                _renderHelper.PlaySelectAnimation(_settings);
            }
        }

        private void OnDragStarted() {
            _menuManager.ShowMenu(false);
        }
    }
}
