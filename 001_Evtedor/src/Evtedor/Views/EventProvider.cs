/*
 * Turns pointer events on a map object into a single global selection. Awake attaches listeners
 * for click, pointer down, pointer up, drag and deselect to the object's ExtendedEventTrigger,
 * adding the component or its entries when missing. Subclasses can change that set through
 * GetEventTriggerEntries. A click without dragging calls SwitchState, which toggles the static
 * Selected, and a click outside the selected object deselects it the same way. The Selected setter
 * moves objects between the Active and Interactive layers while an active camera exists.
 */
using System.Collections.Generic;
using System.Linq;

using Elravan.Common;
using Elravan.EventSystems;

using Evtedor.Common;
using Evtedor.Input;

using UnityEngine;
using UnityEngine.EventSystems;

namespace Evtedor.Views.Behaviours {
    public class EventProvider : MonoBehaviour, IClickOutsideHandler {
        private static EventProvider _curSelected;
        public static EventProvider Selected {
            get {
                return _curSelected;
            }
            // Layers change only when a camera is active: a new selection goes to the Active
            // layer, and a null value returns the previous one to Interactive.
            set {
                if (CameraManager.Instance.ActiveCamera != null) {
                    if (value != null)
                        value.gameObject.layer = LayerMask.NameToLayer("Active");
                    else if (_curSelected != null)
                        _curSelected.gameObject.layer = LayerMask.NameToLayer("Interactive");
                }

                _curSelected = value;
            }
        }

#region Public

        public bool IsThisSelected {
            get { return ( Selected != null ) && ( Selected == this ); }
        }

#endregion

        /// <summary>
        /// A value of -1 means no press is being timed; only OnPointerDown on an unselected object
        /// sets it, and the other events reset it.
        /// </summary>
        protected float _pressTime = -1;
        const float _pressToSelectDuration = 1.0f;

        protected ExtendedEventTrigger _eventTrigger;

#region Interface implementation

        public virtual void OnClickOutside(PointerEventData eventData) {
            _pressTime = -1;

            // A selected object deselects itself on an outside click, unless the pointer was
            // dragging.
            if (IsThisSelected && !eventData.dragging)
                SwitchState();
        }

        public virtual void OnPointerClick(BaseEventData eventData) {
            _pressTime = -1;

            // A click that ends a drag does not toggle the selection.
            if (!((PointerEventData)eventData).dragging)
                SwitchState();
        }

        public virtual void OnDeselected(BaseEventData eventData) {
            _pressTime = -1;
        }

	    public virtual void OnPointerDown(BaseEventData eventData) {
	        if (!IsThisSelected)
	            _pressTime = Time.time;
	    }

	    public virtual void OnPointerUp(BaseEventData eventData) {
            _pressTime = -1;
        }

        public virtual void OnDrag(BaseEventData eventData) {
            _pressTime = -1;
        }

#endregion

#region Mono

        protected virtual void Awake() {
            Initialize();
        }

		void Initialize() {
			_eventTrigger = GetComponent<ExtendedEventTrigger>();
			// Reuses an existing trigger component, or adds one.
			_eventTrigger = _eventTrigger ?? gameObject.AddComponent<ExtendedEventTrigger>();

			if (_eventTrigger.triggers == null) {
				// ExtendedEventTrigger.triggers can be null
				_eventTrigger.triggers = new List<EventTrigger.Entry>();
			}


			var eventTriggers = GetEventTriggerEntries();
			foreach (var entryPair in eventTriggers) {

				// An existing entry for the same event keeps its listeners and gains this one;
				// otherwise a new entry is added.
				EventTrigger.Entry entry = _eventTrigger.triggers.FirstOrDefault(entry1 => entry1.eventID == entryPair.Key);

				if (entry == null) {
					_eventTrigger.triggers.Add(MakeEventEntry(entryPair.Key, entryPair.Value));
				} else {
					entry.callback.AddListener(entryPair.Value);
				}
			}
		}

		/// <summary>
		/// In this method subclass can override event triggers behavior
		/// </summary>
		protected virtual Dictionary<EventTriggerType, UnityEngine.Events.UnityAction<BaseEventData>> GetEventTriggerEntries() {
			return new Dictionary<EventTriggerType, UnityEngine.Events.UnityAction<BaseEventData>> {
				{EventTriggerType.PointerClick, OnPointerClick},
				{EventTriggerType.PointerDown, OnPointerDown},
				{EventTriggerType.PointerUp, OnPointerUp},
				{EventTriggerType.Drag, OnDrag},
				{EventTriggerType.Deselect, OnDeselected},
			};
		}

        public virtual void Update() {
        }

	    public virtual void OnDestroy() {
            // Clears every trigger entry, including those this class did not add.
            if (_eventTrigger != null && _eventTrigger.triggers != null)
            {
                _eventTrigger.triggers.Clear();
                _eventTrigger = null;
            }
        }

#endregion

        public virtual void SwitchState(bool clear = false) {
            _pressTime = -1;

            // Selecting this object replaces any other selection, and selecting it again clears
            // the selection.
            Selected = IsThisSelected ? null : this;
        }

#region Helpers

        EventTrigger.Entry MakeEventEntry(EventTriggerType triggerType, UnityEngine.Events.UnityAction<BaseEventData> callback)
        {
            var trigger = new EventTrigger.TriggerEvent();
            trigger.AddListener(callback);
            var entry = new EventTrigger.Entry { eventID = triggerType, callback = trigger };
            return entry;
        }

#endregion
    }
}
