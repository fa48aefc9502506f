/*
 * Turns pointer clicks on a level object into ground-plane positions for a listener. Only
 * PointerClick is registered with the EventProvider base. The raycast hit's world x and z are
 * passed on as a Vector2, dropping the height.
 */
using Evtedor.Battle;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;


namespace Evtedor.Views.Behaviours
{
    public class LevelEventHandler : EventProvider
    {
        private IClickEventListener _listener;

        public void SetListener(IClickEventListener listener)
        {
            _listener = listener;
        }

        protected override Dictionary<EventTriggerType, UnityAction<BaseEventData>> GetEventTriggerEntries()
        {
            return new Dictionary<EventTriggerType, UnityAction<BaseEventData>>
        {
            { EventTriggerType.PointerClick, OnPointerClick }
        };
        }

        public override void OnPointerClick(BaseEventData eventData)
        {
            var pointerEventData = (PointerEventData)eventData;
            // Without a listener the click is ignored, and a drag that ends over the object is not
            // treated as a click.
            if (_listener == null || pointerEventData.dragging)
                return;

            var worldPosition = pointerEventData.pointerPressRaycast.worldPosition;
            _listener.OnClick(new Vector2(worldPosition.x, worldPosition.z));
        }
    }
}
