/*
 * Shows a tappable boat on the player's own location only while the boat ad placement is
 * available, and opens the video offer dialog when tapped. Init gets the service container through
 * the GUI manager, listens for ad availability changes and sets the initial visibility. Dispose
 * stops listening.
 */
using Elravan.Common;
using Evtedor.Ads;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evtedor.Views
{
    public class SportingBoat : EventProvider, IDisposable, IContainerDependent
    {
        private IGuiManager _guiManager;

        private IServiceContainer _container;

        public void Init(IGuiManager guiManager)
        {
            // The container arrives through SetContainer; removing the handler first keeps a
            // repeated Init from subscribing twice.
            guiManager.ShareContainer(this);
            _container.Use<IAdsManager>().OnAdAvailableEvent -= OnAdAvailable;

            if (!GameStateTools.IsOurLocation(GameStateManager.GameState))
            {
                // Off the player's own location the boat stays hidden and unsubscribed, with no
                // GUI manager stored.
                SetVisible(false);
                return;
            }

            _guiManager = guiManager;

            _container.Use<IAdsManager>().OnAdAvailableEvent += OnAdAvailable;
            SetVisible(_container.Use<IAdsManager>().IsAdAvailable(AdsManager.AdPlacements.Boat));
        }

        public void Dispose()
        {
            _container.Use<IAdsManager>().OnAdAvailableEvent -= OnAdAvailable;
        }

        private void OnAdAvailable(string placementType, bool available)
        {
            // Placements are matched by the enum member's name.
            if (placementType == AdsManager.AdPlacements.Boat.ToString())
            {
                SetVisible(GameStateTools.IsOurLocation(GameStateManager.GameState) && available);
            }
        }

        public override void OnPointerClick(BaseEventData eventData)
        {
            if (Evtedor.Common.UiLockController.Locked)
            {
                return;
            }
            base.OnPointerClick(eventData);

            // A tap that ends a drag does nothing, and previews never open the dialog.
            if (((PointerEventData)eventData).dragging)
            {
                return;
            }

            if (!GameStateTools.IsPreview(GameStateManager.GameState))
            {
                _guiManager.ShowDialog<VideoOfferDialog>(true, false);
            }
        }

        private void SetVisible(bool value)
        {
            if (gameObject != null)
            {
                gameObject.SetActive(value);
            }
        }


        public void SetContainer(IServiceContainer container)
        {
            _container = container;
        }

        public void OnContainerSet()
        {
        }

        public void ShareContainer(IContainerDependent to)
        {
        }
    }
}
