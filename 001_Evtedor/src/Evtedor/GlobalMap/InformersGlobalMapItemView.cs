/*
 * Drives the informers base cell on the global map: its menu, its bubble and a one-time reveal
 * effect. The first time the effect plays after the base is unlocked, the view records the first
 * showing through a command. It then starts its child particles, pans the camera to the cell and
 * zooms once the pan ends. The bubble icon is loaded asynchronously from the informers consumable
 * def and applied when the sprite arrives. Menu buttons are rebuilt whenever the menu is shown or
 * progress is wiped, so the Clear button follows the saved damage state.
 */
using System;
using System.Collections.Generic;
using Elravan.Common.Resources;
using Elravan.Locale;
using Elravan.Resources;
using Elravan.Utils;
using Evtedor.Common;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
    public class InformersGlobalMapItemView : NpcView
    {
        /// <summary>
        /// Current camera pan, kept so ZoomIn can be detached from it when a new pan starts or the
        /// view is disposed.
        /// </summary>
        private MovementAnimation _cameraAnimation;
        /// <summary>
        /// Camera pan duration passed to MoveCameraAnimated; _zoomVal below is the value handed to
        /// SetZoom once the pan ends.
        /// </summary>
        private float _dragTime = 1.4f;
        private float _zoomVal = -1;

        /// <summary>
        /// Sprite load still in flight for the bubble icon; it is cleared once the sprite arrives,
        /// so Dispose only releases a load that has not finished.
        /// </summary>
        private IResource<Sprite> _loadingBubbleIcon;

        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            buttons.Add(CanvasButtonType.PreviewBase, PreviewInformersBase);
            buttons.Add(CanvasButtonType.StartBattle, StartBattle);

            // Clear is offered only while some damage on the base is saved.
            if (_logic.Data.self.informers.savedDamage != null)
            {
                buttons.Add(CanvasButtonType.Clear, WipeProgress);
            }
        }

        public override void PlayEffect(Action<GameObject> completeCallback)
        {
            if (IsFirstShow())
            {
                SetFirstShown();
                ShowEffect();
            }

            base.PlayEffect(completeCallback);
        }

        private void ShowEffect()
        {
            var particles = GetComponentsInChildren<ParticleSystem>();

            foreach (var particle in particles)
            {
                particle.Play(false);
            }

            if (_cameraAnimation != null)
            {
                // Detaching first stops an older pan from also triggering ZoomIn.
                _cameraAnimation.OnComplete -= ZoomIn;
            }

            _cameraAnimation = CameraManager.Instance.MoveCameraAnimated(transform.position, _dragTime);

            if (_cameraAnimation != null)
            {
                _cameraAnimation.OnComplete += ZoomIn;
            }
            else
            {
                // No animation was returned, so the zoom happens right away instead of waiting for
                // a pan to complete.
                ZoomIn();
            }
        }

        protected override void ShowMenu(bool show)
        {
            base.ShowMenu(show);
            InitMenuButtons();
        }

        private void ZoomIn()
        {
            CameraManager.Instance.SetZoom(_zoomVal);
        }

        public override void PlaySelectedAnimation()
        {
            base.PlaySelectedAnimation();

            // Play(false) and Stop(false) act only on each system found; child systems are already
            // in the list from GetComponentsInChildren.
            var particles = GetComponentsInChildren<ParticleSystem>();

            foreach (var particle in particles)
            {
                particle.Stop(false);
            }
        }

        private void SetFirstShown()
        {
            _logic.Commands.SetInformersBaseFirstShown(null);
        }

        private bool IsFirstShow()
        {
            return !_logic.Data.self.informers.baseFirstShown && IsBaseUnlocked();
        }

        private bool IsBaseUnlocked()
        {
            return _logic.Data != null
                   && _logic.Data.self.informers != null
                   && _logic.Data.self.informers.baseCellId != null;
        }

        private void WipeProgress()
        {
            _logic.Commands.WipeProgressOnInformersBase(null);
            // Rebuilt so the Clear button disappears once the saved damage is gone.
            InitMenuButtons();
        }

        protected override double TimerEnd
        {
            get { return _logic.Data.self.informers.endTime; }
        }

        private void PreviewInformersBase()
        {
            GameStateManager.InformersBasePreview(_model.CellId, EnemyMapId);
        }

        public override void Dispose()
        {
            base.Dispose();

            if (_cameraAnimation != null)
            {
                _cameraAnimation.OnComplete -= ZoomIn;
            }

            if (_loadingBubbleIcon != null)
            {
                _loadingBubbleIcon.Dispose();
            }
        }

        public override void UpdateBubble()
        {
            var iconDef = _logic.Defs.heroBoostConsumables[_logic.Defs.informersEvent.informersConsumableId];
            var spriteResource = iconDef.icon;

            _loadingBubbleIcon = ResourceStorage.Instance.Get<Sprite>(spriteResource);
            if (_loadingBubbleIcon != null)
            {
                _loadingBubbleIcon.GetAsset(OnLoadBubbleImage);
            }
        }

        private void OnLoadBubbleImage(Sprite sprite)
        {
            // Runs when the asynchronous load completes, which can be after UpdateBubble has
            // returned.
            var bubble = _menuManager.GetBubble();
            bubble.InitInformersBase(GetCallbacksMap(), sprite);
            _loadingBubbleIcon = null;
        }
    }
}
