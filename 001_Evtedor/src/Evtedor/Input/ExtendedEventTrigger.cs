/*
 * An EventTrigger that turns pointer input into camera control. Unused drags pan the camera,
 * scroll and zoom events zoom it, and touch end closes a drag. _isDragging makes DragStart fire
 * once per gesture and DragEnd fire only after a start.
 */
using Elravan.EventSystems;
using Evtedor.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evtedor.Input
{
    public class ExtendedEventTrigger : EventTrigger, IZoomHandler, ITouchEndHandler
    {
        private const float _zoomScrollSpeed = 0.1f;

        private bool _isDragging;

        public override void OnDrag(PointerEventData eventData)
        {
            base.OnDrag(eventData);

            // A drag already used by another handler does not move the camera.
            if (eventData.used == false) {
                StartDrag();
                CameraManager.Instance.DragMove(eventData.position, eventData.delta);
            }
        }

        public override void OnScroll(PointerEventData eventData)
        {
            base.OnScroll(eventData);

            if (eventData != null) {
                // Example: scrollDelta.y 1 gives a zoom of -0.1, and scrolling down gives a
                // positive zoom.
                CameraManager.Instance.Zoom(-eventData.scrollDelta.y * _zoomScrollSpeed, Vector3.zero, Vector3.zero);
            }
        }

        /// <summary>
        /// Reached through the input module's touch-end dispatch once no mouse button is held.
        /// </summary>
        public void OnTouchEnd()
        {
            if (_isDragging) {
                CameraManager.Instance.DragEnd();
                _isDragging = false;
            }
        }

        public void OnZooming(ZoomEventData eventData)
        {
            // A zoom also opens a drag, so its end goes through the same DragEnd on touch end.
            StartDrag();
            CameraManager.Instance.Zoom(eventData.Value, eventData.Position, eventData.PosDelta);
        }

        private void StartDrag()
        {
            if (_isDragging) {
                return;
            }
            _isDragging = true;
            CameraManager.Instance.DragStart();
        }
    }
}
