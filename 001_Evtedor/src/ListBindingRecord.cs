/*
 * Forwards changes of a view-model list to optional view callbacks. Initialize reads the list
 * through the getter and replays each item with its index to added. If sorted is set, it then
 * passes sorted a function giving each item's current index. Execute routes a single
 * ListChangedEventArgs to added, removed or sorted.
 */
using System;
using Elravan.Common;

public class ListBindingRecord<T> where T : class, IViewModel
{
    private readonly Getter _vmGetter;

    private Action<Func<object, int>> _sorted;
    private Action<int, object> _removed;
    private Action<int, object> _added;

    public ListBindingRecord(Getter vmGetter, Action<int, object> added, Action<int,object> removed, Action<Func<object,int>> sorted)
    {
        _vmGetter = vmGetter;
        _added = added;
        _removed = removed;
        _sorted = sorted;
    }

    public void Initialize(T vm)
    {
        // Without an added callback nothing is replayed, and sorted is skipped too even when set.
        if (_added != null)
        {
            var list = (System.Collections.IList)_vmGetter(vm);
            if (list != null)
            {
                for (var j = 0; j < list.Count; j++)
                {
                    _added(j, list[j]);
                }
                if (_sorted != null)
                {
                    // The lambda captures the list, so later calls see its current order; IndexOf
                    // gives −1 for items no longer in it.
                    _sorted(p => list.IndexOf(p));
                }
            }
        }
    }

    public void Execute(T vm, ListChangedEventArgs eventArgs)
    {
        switch (eventArgs.Event)
        {
            case ListChangedEvent.ItemAdded:
                if (_added != null)
                {
                    _added(eventArgs.Index, eventArgs.Item);
                }
                break;
            case ListChangedEvent.ItemRemoved:
                if (_removed != null)
                {
                    _removed(eventArgs.Index, eventArgs.Item);
                }
                break;
            case ListChangedEvent.ListSorted:
                if (_sorted != null)
                {

                    var list = (System.Collections.IList)_vmGetter(vm);
                    _sorted(p => list.IndexOf(p));
                }
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }
}
