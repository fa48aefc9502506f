using UnityEngine;
using UnityEngine.EventSystems;

namespace Elravan.EventSystems
{
    /// <summary>
    /// An input module that also tracks the last clicked object and can restrict presses to
    /// objects whose name holds a given string.
    /// </summary>
    public interface IExtendedInputModule
    {
        void SetClickedObject(GameObject clickedObject);
        void SetClickableObject(string name);
        GameObject GetPointerCurrentRaycastObject();
    }

    /// <summary>
    /// Told when a press ends that began on it.
    /// </summary>
    public interface ITouchEndHandler : IEventSystemHandler
    {
        void OnTouchEnd();
    }

    /// <summary>
    /// Told when the next click lands on another object.
    /// </summary>
    public interface IClickOutsideHandler : IEventSystemHandler
    {
        void OnClickOutside(PointerEventData eventData);
    }

    public interface IZoomHandler : IEventSystemHandler
    {
        void OnZooming(ZoomEventData eventData);
    }

    /// <summary>
    /// A pinch: the zoom step, the point zoomed at and how far that point moved.
    /// </summary>
    public class ZoomEventData : BaseEventData
    {
        public ZoomEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public float Value { get; set; }
        public Vector3 Position { get; set; }
        public Vector3 PosDelta { get; set; }
    }

    /// <summary>
    /// The calls ExecuteEvents makes on the extended handlers.
    /// </summary>
    public static class ExtendedEvents
    {
        public static readonly ExecuteEvents.EventFunction<ITouchEndHandler> TouchEndEventHandler =
            (handler, eventData) => handler.OnTouchEnd();

        public static readonly ExecuteEvents.EventFunction<IClickOutsideHandler> ClickOutsideEventHandler =
            (handler, eventData) => handler.OnClickOutside(eventData as PointerEventData);
    }
}
