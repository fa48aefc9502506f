/*
 * Slider where a drag moves the handle by the pointer's motion instead of jumping to the pointer.
 * A press records whether it landed on the handle. A drag that started off the handle is rewritten
 * as the handle's screen position plus the movement since the last event before the base slider
 * handles it. SetActive dims the background and hides the fill and handle.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class DonateSlider : Slider
    {
        private Image _backgroundImage;
        private Vector2 _lastPosition;
        private bool _moveByHandle;

        private Camera _uiCamera;

        protected override void Awake()
        {
            base.Awake();
            // Requires a direct child named "Back" that has an Image.
            _backgroundImage = transform.FindChild("Back").GetComponent<Image>();
        }

        protected override void Start()
        {
            base.Start();
            var canvas = transform.root.GetComponent<Canvas>();
            // The root canvas's camera is used for every screen-space conversion.
            _uiCamera = canvas.worldCamera;
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            // base.OnPointerDown is not called, so a press by itself leaves the value unchanged.
            _moveByHandle = RectTransformUtility.RectangleContainsScreenPoint(handleRect, eventData.pressPosition, _uiCamera);

            _lastPosition = eventData.pressPosition;
        }

        public override void OnDrag(PointerEventData eventData)
        {
            if (!_moveByHandle)
            {
                var deltaPosition = eventData.position - _lastPosition;
                _lastPosition = eventData.position;
                // Example: last (100, 200) and now (130, 200) give a delta of (30, 0), so the base
                // slider sees the handle's screen point moved 30 pixels to the right.
                eventData.position = RectTransformUtility.WorldToScreenPoint(_uiCamera, handleRect.position) + deltaPosition;
            }

            base.OnDrag(eventData);
        }

        public void SetActive(bool isActive)
        {
            // Keeps the background's RGB and sets alpha to 1 when active or 0.33 when inactive.
            var color = new Color(
                _backgroundImage.color.r,
                _backgroundImage.color.g,
                _backgroundImage.color.b,
                (isActive ? 1f : 0.33f)
            );
            _backgroundImage.color = color;

            fillRect.gameObject.SetActive(isActive);
            handleRect.gameObject.SetActive(isActive);
        }
    }
}
