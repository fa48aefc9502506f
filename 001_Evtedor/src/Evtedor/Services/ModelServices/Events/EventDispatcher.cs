/*
 * Routes events to callbacks keyed by the event's exact runtime type, so a subscription to a base
 * type gets no derived events. Subscribers are remembered, so Release can drop all their callbacks
 * at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;

namespace Evtedor.Services.ModelServices.Events
{
    public class EventDispatcher : ServiceBase, IEventDispatcher
    {
        private class Subscibtion
        {
            public IEventSubscriber EventSubscriber;
            public Action<object> Callback;

            public Subscibtion(IEventSubscriber eventSubscriber, Action<object> callback)
            {
                EventSubscriber = eventSubscriber;
                Callback = callback;
            }
        }

        private readonly MultiDictionary<Type, Subscibtion> _subscriptions = new MultiDictionary<Type, Subscibtion>();

        public void Dispatch(IEvent evt)
        {
            // The callbacks are copied first, so a callback may subscribe or release without
            // changing the list being walked.
            _subscriptions[evt.GetType()].ToArray().ForEach(s => s.Callback(evt));
        }

        public void Subscribe<T>(IEventSubscriber subscriber, Action<T> callBack) where T : IEvent
        {
            // Subscribing twice adds two entries, and the callback then runs twice for each event.
            _subscriptions.Add(typeof(T), new Subscibtion(subscriber, x => callBack((T)x)));
        }

        public void Release(IEventSubscriber subscriber)
        {
            foreach (KeyValuePair<Type, List<Subscibtion>> pair in _subscriptions)
            {
                // Matching is by reference, so only this exact subscriber object is removed.
                pair.Value.RemoveAll(s => ReferenceEquals(s.EventSubscriber, subscriber));
            }

            //remove empty events list
            _subscriptions.Where(p => !p.Value.Any()).Select(p => p.Key).ToList().ForEach(t => _subscriptions.Remove(t));
        }

        public void Reset()
        {
        }
    }
}
