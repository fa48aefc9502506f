// Stand-in for Unity's UnityEngine.EventSystems: event data, the handler interfaces, ExecuteEvents
// (find a handler on an object or its parents and call it), EventTrigger and an EventSystem with a
// standalone input module. There is no screen to raycast: the host clicks objects by their path
// (UnityEngine.Host.Ui), which sends the pointer events to the object's handlers.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface ISelectHandler : IEventSystemHandler
    {
        void OnSelect(BaseEventData eventData);
    }

    public class BaseEventData
    {
        /// <summary>
        /// The event system is ignored here, unlike Unity, which keeps it on the event data.
        /// </summary>
        public BaseEventData(EventSystem eventSystem)
        {
        }

        public bool used { get; private set; }

        public void Use()
        {
            used = true;
        }

        public void Reset()
        {
            used = false;
        }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
        public Vector3 worldPosition;
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left,
            Right,
            Middle
        }

        public enum FramePressState
        {
            Pressed,
            Released,
            PressedAndReleased,
            NotChanged
        }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 scrollDelta { get; set; }
        public InputButton button { get; set; }
        public bool dragging { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
    }

    public enum EventTriggerType
    {
        PointerEnter,
        PointerExit,
        PointerDown,
        PointerUp,
        PointerClick,
        Drag,
        Drop,
        Scroll,
        UpdateSelected,
        Select,
        Deselect,
        Move,
        InitializePotentialDrag,
        BeginDrag,
        EndDrag,
        Submit,
        Cancel
    }

    /// <summary>Calls the callbacks of its entries for the pointer events it receives.</summary>
    public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [Serializable]
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        [SerializeField] private List<Entry> _triggers = new List<Entry>();

        public List<Entry> triggers
        {
            get { return _triggers; }
            set { _triggers = value; }
        }

        private void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (var entry in _triggers.Where(e => e.eventID == id).ToArray()) entry.callback.Invoke(eventData);
        }

        public virtual void OnPointerDown(PointerEventData eventData) => Execute(EventTriggerType.PointerDown, eventData);
        public virtual void OnPointerUp(PointerEventData eventData) => Execute(EventTriggerType.PointerUp, eventData);
        public virtual void OnPointerClick(PointerEventData eventData) => Execute(EventTriggerType.PointerClick, eventData);
        public virtual void OnBeginDrag(PointerEventData eventData) => Execute(EventTriggerType.BeginDrag, eventData);
        public virtual void OnDrag(PointerEventData eventData) => Execute(EventTriggerType.Drag, eventData);
        public virtual void OnEndDrag(PointerEventData eventData) => Execute(EventTriggerType.EndDrag, eventData);
        /// <summary>
        /// ExecuteEvents never reaches this, because the class does not take the scroll handler
        /// interface, unlike Unity's EventTrigger.
        /// </summary>
        public virtual void OnScroll(PointerEventData eventData) => Execute(EventTriggerType.Scroll, eventData);
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        private static IEnumerable<T> Handlers<T>(GameObject target) where T : IEventSystemHandler
        {
            return target == null || !target.activeInHierarchy
                ? Enumerable.Empty<T>()
                : target.GetComponents<T>().Where(h => !(h is Behaviour b) || b.isActiveAndEnabled);
        }

        /// <summary>Calls the function on each active handler of type T on the target, logging what a
        /// handler throws; tells whether there was a handler.</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            var handlers = Handlers<T>(target).ToArray();
            foreach (var handler in handlers)
            {
                try
                {
                    functor(handler, eventData);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            return handlers.Length > 0;
        }

        /// <summary>The first object, from the target up through its parents, that has a handler of type T.</summary>
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (var t = root != null ? root.transform : null; t != null; t = t.parent)
            {
                if (Handlers<T>(t.gameObject).Any()) return t.gameObject;
            }
            return null;
        }
    }

    public class EventSystem : MonoBehaviour
    {
        private static EventSystem _current;

        public static EventSystem current
        {
            get { return _current ? _current : (_current = FindObjectOfType<EventSystem>()); }
            set { _current = value; }
        }

        public int pixelDragThreshold { get; set; } = 10;
        public GameObject currentSelectedGameObject { get; private set; }
        public BaseInputModule currentInputModule => GetComponent<BaseInputModule>();

        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelectedGameObject = selected;
        }

        /// <summary>Nothing is drawn, so a screen point hits nothing.</summary>
        public void RaycastAll(PointerEventData eventDataCurrent, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
        }

        private void Update()
        {
            currentInputModule?.Process();
        }
    }

    public abstract class BaseInputModule : MonoBehaviour
    {
        protected EventSystem eventSystem => GetComponent<EventSystem>();

        public abstract void Process();
    }

    /// <summary>Reads the mouse each frame (the headless mouse never presses) and sends press,
    /// release and click events to the handlers of the object under the pointer.</summary>
    public class StandaloneInputModule : BaseInputModule
    {
        public const int kMouseLeftId = -1;
        public const int kMouseRightId = -2;
        public const int kMouseMiddleId = -3;

        protected Dictionary<int, PointerEventData> m_PointerData = new Dictionary<int, PointerEventData>();
        protected List<RaycastResult> m_RaycastResultCache = new List<RaycastResult>();

        protected class MouseState
        {
            private readonly Dictionary<PointerEventData.InputButton, Tuple<PointerEventData.FramePressState, PointerEventData>> _buttons =
                new Dictionary<PointerEventData.InputButton, Tuple<PointerEventData.FramePressState, PointerEventData>>();

            public void SetButtonState(PointerEventData.InputButton button, PointerEventData.FramePressState stateForMouseButton, PointerEventData data)
            {
                _buttons[button] = Tuple.Create(stateForMouseButton, data);
            }

            internal Tuple<PointerEventData.FramePressState, PointerEventData> Get(PointerEventData.InputButton button)
            {
                return _buttons.TryGetValue(button, out var state) ? state : null;
            }
        }

        protected static PointerEventData.FramePressState StateForMouseButton(int buttonId)
        {
            var pressed = Input.GetMouseButtonDown(buttonId);
            var released = Input.GetMouseButtonUp(buttonId);
            return pressed && released ? PointerEventData.FramePressState.PressedAndReleased
                : pressed ? PointerEventData.FramePressState.Pressed
                : released ? PointerEventData.FramePressState.Released
                : PointerEventData.FramePressState.NotChanged;
        }

        protected void CopyFromTo(PointerEventData from, PointerEventData to)
        {
            to.position = from.position;
            to.delta = from.delta;
            to.scrollDelta = from.scrollDelta;
            to.pointerCurrentRaycast = from.pointerCurrentRaycast;
        }

        /// <summary>
        /// The id is ignored and only the left button is filled, unlike Unity, which fills the
        /// left, right and middle buttons.
        /// </summary>
        protected virtual MouseState GetMousePointerEventData(int id)
        {
            var state = new MouseState();
            if (!m_PointerData.TryGetValue(kMouseLeftId, out var data)) m_PointerData[kMouseLeftId] = data = new PointerEventData(eventSystem) {pointerId = kMouseLeftId};
            data.position = Input.mousePosition;
            eventSystem.RaycastAll(data, m_RaycastResultCache);
            data.pointerCurrentRaycast = m_RaycastResultCache.FirstOrDefault(r => r.gameObject != null);
            state.SetButtonState(PointerEventData.InputButton.Left, StateForMouseButton(0), data);
            return state;
        }

        /// <summary>
        /// Sends only press, release and click, unlike Unity, which also sends enter, exit, drag
        /// and selection events and sends a click only when the release lands on the object that
        /// took the press.
        /// </summary>
        public override void Process()
        {
            var left = GetMousePointerEventData(0).Get(PointerEventData.InputButton.Left);
            if (left == null || left.Item1 == PointerEventData.FramePressState.NotChanged) return;
            var data = left.Item2;
            var target = data.pointerCurrentRaycast.gameObject;
            if (left.Item1 != PointerEventData.FramePressState.Released)
            {
                data.pressPosition = data.position;
                data.pointerPressRaycast = data.pointerCurrentRaycast;
                ExecuteEvents.Execute<IPointerDownHandler>(ExecuteEvents.GetEventHandler<IPointerDownHandler>(target), data, (h, e) => h.OnPointerDown((PointerEventData) e));
            }
            if (left.Item1 != PointerEventData.FramePressState.Pressed)
            {
                ExecuteEvents.Execute<IPointerUpHandler>(ExecuteEvents.GetEventHandler<IPointerUpHandler>(target), data, (h, e) => h.OnPointerUp((PointerEventData) e));
                ExecuteEvents.Execute<IPointerClickHandler>(ExecuteEvents.GetEventHandler<IPointerClickHandler>(target), data, (h, e) => h.OnPointerClick((PointerEventData) e));
            }
        }
    }

    /// <summary>
    /// Only holds a mask, unlike Unity's PhysicsRaycaster, which casts rays against the scene's
    /// colliders for pointer events.
    /// </summary>
    public class PhysicsRaycaster : MonoBehaviour
    {
        public LayerMask eventMask;
    }
}
