using System;

using Elravan.Common;

using Evtedor.Models;

namespace Evtedor.Services.ModelServices.Events
{
    /// <summary>
    ///Implements a basic event dispatching facility, which include event-based subscription,
    ///and event dispatch. Typically, an event is a class derived from <see cref="IEvent"/>
    ///interface.
    /// </summary>
	/// <remarks>As a rule any service after initialization must have no any dependency on
    /// client code. The goal of <see cref="IEventDispatcher"/> is provide a loosely coupled 
    /// way to dispatch event between services or control and services</remarks>
    public interface IEventDispatcher : IModelService, IViewService
    {
        /// <summary>
        ///Dispatch event to all registed subscriber
        /// </summary>
        /// <param name="evt">The event</param> instance
        /// <exception cref="ArgumentNullException"><paramref name="evt"/> must not be null</exception>
        void Dispatch(IEvent evt);

        /// <summary>
        ///Subscriber to receive specified event
        /// </summary>
        /// <param name="subscriber">The subscriber to register</param> for receiving notification
        /// <param name="callBack">The notification callback</param> 
        /// <exception cref="ArgumentNullException"><paramref name="subscriber"/> and
        /// <paramref name="callBack"/> must not be null</exception>
        void Subscribe<T>(IEventSubscriber subscriber, Action<T> callBack) where T : IEvent;
        
        /// <summary>
        ///Remove subscriber from all event subscription list
        ///</summary>
        /// <param name="subscriber">The subscriber to remove </param> 
        /// <exception cref="ArgumentNullException"><paramref name="subscriber"/> must not be null</exception>
        void Release(IEventSubscriber subscriber);

    }
}
