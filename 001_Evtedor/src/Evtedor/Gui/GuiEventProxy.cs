/*
 * Wires code callbacks to UI events through an ExtendedEventTrigger. It reuses the component and
 * its existing entries when present, so repeated setup does not stack listeners.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System.Collections.Generic;
using System.Linq;
using Evtedor.Input;

namespace Evtedor.Gui
{
    class GuiEventProxy
    {
        public GuiEventProxy()
        {

        }

        /// <summary>
        /// Gets or adds the trigger component and creates its list if missing. For each event type,
        /// it either appends a new entry or rewires the first existing entry with that ID.
        /// </summary>
        public static ExtendedEventTrigger InitEventTrigger(GameObject gameObject, Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks)
        {
            ExtendedEventTrigger eventTrigger = gameObject.GetComponent<ExtendedEventTrigger>()
                                                                ?? gameObject.AddComponent<ExtendedEventTrigger>();

            if (eventTrigger.triggers == null)
                eventTrigger.triggers = new List<EventTrigger.Entry>();

            foreach (KeyValuePair<EventTriggerType, UnityAction<BaseEventData>> entryPair in callbacks)
            {
                EventTrigger.Entry entry = eventTrigger.triggers.FirstOrDefault(e => e.eventID == entryPair.Key);

                if (entry == null)
                {
                    eventTrigger.triggers.Add(MakeEventEntry(entryPair.Key, entryPair.Value));
                }
                else
                {
                    // RemoveAllListeners drops only listeners added from code. Calling again with
                    // the same map therefore leaves one code listener per event, while listeners
                    // set in the inspector remain.
                    entry.callback.RemoveAllListeners();
                    entry.callback.AddListener(entryPair.Value);
                }
            }

            return eventTrigger;
        }

        private static EventTrigger.Entry MakeEventEntry(EventTriggerType triggerType, UnityAction<BaseEventData> callback)
        {
            EventTrigger.TriggerEvent unityCallback = new EventTrigger.TriggerEvent();
            unityCallback.AddListener(callback);
            EventTrigger.Entry entry = new EventTrigger.Entry {
                eventID = triggerType,
                callback = unityCallback
            };

            return entry;
        }

    }
}
