using System;
using System.Collections.Generic;

namespace Elravan.Common
{
    /// <summary>
    /// A view model in a tree: each has at most one parent, which lists it among its children.
    /// </summary>
    public interface IViewModel : IContainerDependent, IDisposable
    {
        bool CanRefreshBindings { get; }
        void AddChild(IViewModel child);
        void RemoveChild(IViewModel child);
        void SetParent(IViewModel parent);
        List<T> FindChildren<T>() where T : class, IViewModel;
        T FindParent<T>() where T : class, IViewModel;
        IViewModel CreateChildViewModel(Type t);
    }

    /// <summary>
    /// Each change has two names; the pairs share a value.
    /// </summary>
    public enum ListChangedEvent
    {
        Added,
        Removed,
        Sorted,
        ItemAdded = Added,
        ItemRemoved = Removed,
        ListSorted = Sorted
    }

    /// <summary>
    /// Index and Item are set for Added and Removed only.
    /// </summary>
    public class ListChangedEventArgs : EventArgs
    {
        public ListChangedEvent Event { get; set; }
        public string PropertyName { get; set; }
        public int Index { get; set; }
        public object Item { get; set; }
    }
}
