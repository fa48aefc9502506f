using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evtedor.Gui.Carousel
{
    /// <summary>
    /// The scroll view a carousel fills: its content holds the items, its view rect shows part of
    /// them. A position can be saved and gone back to, e.g. after scrolling to an opened item.
    /// </summary>
    public class CarouselScroller : ScrollRect
    {
        private Vector2? _savedPosition;

        public RectTransform Content
        {
            get { return content; }
        }

        public RectTransform ViewRect
        {
            get { return viewport != null ? viewport : (RectTransform)transform; }
        }

        public RectTransform RectTransform
        {
            get { return (RectTransform)transform; }
        }

        /// <summary>
        /// Destroys the items in the content and scrolls back to the start.
        /// </summary>
        public void Clear()
        {
            StopMovement();
            content.RemoveAllChildren();
            content.anchoredPosition = Vector2.zero;
        }

        /// <summary>
        /// Keeps an earlier saved position unless overwrite.
        /// </summary>
        public void SavePosition(bool overwrite)
        {
            if (overwrite || _savedPosition == null)
                _savedPosition = content.anchoredPosition;
        }

        /// <summary>
        /// Goes back to the saved position; forget drops it afterwards.
        /// </summary>
        public void RestorePosition(bool forget)
        {
            if (_savedPosition == null)
                return;
            StopMovement();
            content.anchoredPosition = _savedPosition.Value;
            if (forget)
                _savedPosition = null;
        }

        /// <summary>
        /// Moves the content so the item starts at the start of the view, as far as the content
        /// reaches.
        /// </summary>
        public void ScrollTo(RectTransform item)
        {
            StopMovement();
            var position = content.anchoredPosition;
            var max = content.rect.size - ViewRect.rect.size;
            if (vertical)
                position.y = Mathf.Clamp(-item.anchoredPosition.y, 0f, Mathf.Max(0f, max.y));
            if (horizontal)
                position.x = -Mathf.Clamp(item.anchoredPosition.x, 0f, Mathf.Max(0f, max.x));
            content.anchoredPosition = position;
            onValueChanged.Invoke(normalizedPosition);
        }

        /// <summary>
        /// A press that may become a drag stops the scrolling at once.
        /// </summary>
        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            StopMovement();
        }
    }
}
