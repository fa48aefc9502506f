namespace Evtedor.Services.ModelServices.Events
{
    /// <summary>
    /// An event the event dispatcher hands to the subscribers of its type.
    /// </summary>
    public interface IEvent
    {
    }

    /// <summary>
    /// Whoever subscribes to dispatched events; the dispatcher releases all of a subscriber's
    /// subscriptions at once.
    /// </summary>
    public interface IEventSubscriber
    {
    }

    /// <summary>
    /// A view model property changed; the view refreshes the bindings of that name.
    /// </summary>
    public delegate void PropertyEventHandler(string propertyName);

    /// <summary>
    /// An item was added to, removed from or sorted in a view model list.
    /// </summary>
    public delegate void ListEventHandler(Elravan.Common.ListChangedEventArgs args);
}
