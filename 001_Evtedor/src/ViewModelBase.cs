/*
 * Base view model that keeps a parent/child tree and resolves services from a container given
 * through SetContainer. It raises property and list change events, taking property names from
 * lambda expressions. Both sides of each parent link are kept in step: SetParent leaves the old
 * parent before joining the new one. Dispose detaches the model, orphans every child, releases
 * event subscriptions and then calls OnDispose. Child view models come from the constructor's
 * factory and are parented to this one at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Elravan.Common;
using Elravan.Log;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ModelServices.Events;
using Evtedor.SharedLogic;

public class ViewModelBase : IViewModel, IEventSubscriber
{
    protected IViewModelFactory _viewModelFactory;
    private IServiceContainer _container;
    private IViewModel _parent;
    /// <summary>
    /// Children change this set through AddChild and RemoveChild whenever their parent changes.
    /// </summary>
    private HashSet<IViewModel> _children = new HashSet<IViewModel>();
    private readonly BindingsReflectionManager _reflectionManager = new BindingsReflectionManager();

    public event PropertyEventHandler OnPropertyChanged;
    public event ListEventHandler OnListChanged;

    public bool IsDisposed { get; private set; }

    protected virtual void OnParentSet()
    {
    }

    public IViewModel Parent
    {
        get { return _parent; }
        private set
        {
            // OnParentSet runs on every assignment, including null, so SetParent(x) on an attached
            // model calls it twice: first with null from DetachFromParent, then with x.
            _parent = value;
            OnParentSet();
        }
    }

    public HashSet<IViewModel> Children { get { return _children; } }

    public ViewModelBase(IViewModelFactory factory)
    {
        _viewModelFactory = factory;
    }

    public virtual bool CanRefreshBindings {
        get { return true; }
        // The setter discards the value, so this stays true unless a subclass overrides the
        // property.
        protected set { }
    }

    public void AddChild(IViewModel child)
    { 
        // A repeated add only logs a warning and leaves the set unchanged.
        if(!_children.Contains(child))
            _children.Add(child);
        else
            Tracer.LogWarning("View " + this.GetType() + " already have child " + child.GetType(), TagType.GUI);
    }

    public void RemoveChild(IViewModel child)
    {
        _children.Remove(child);
    }

    public void SetParent(IViewModel parent)
    {
        DetachFromParent();

        Parent = parent;

        if (Parent != null)
        {
            Parent.AddChild(this);
        }
    }

    public List<T> FindChildren<T>() where T : class, IViewModel
    {
        // Direct children of type T come first, then each child's own recursive results, so the
        // whole subtree is covered; order among siblings follows HashSet enumeration and is
        // unspecified.
        var finded = Children.OfType<T>().ToList();
        foreach (var child in Children)
        {
            finded.AddRange(child.FindChildren<T>());
        }
        return finded;
    }

    public T FindParent<T>() where T : class, IViewModel
    {
        if (Parent == null) return null;

        var t = Parent as T;

        // Returns the nearest ancestor of type T, or null once the root has been passed.
        return t ?? (Parent.FindParent<T>());
    }

    protected T Use<T>() where T : class, IModelService
    {
        // SetContainer must have run first; with no container this throws NullReferenceException.
        return _container.Use<T>();
    }

    void DetachFromParent() 
    {
        if (Parent != null) 
        {
            Parent.RemoveChild(this);
        }        
    
        Parent = null;
    }

    void ClearChildren() 
    {
        // For a ViewModelBase child, SetParent(null) calls RemoveChild back on this object and
        // changes the set, so the loop walks a copy.
        foreach (var child in _children.ToList()) 
        {
            child.SetParent(null);
        }

        _children.Clear();
    }

    protected virtual void OnDispose()
    {
    }

    public void Dispose()
    {
        // A second call returns here, so the disposal steps run only once.
        if (IsDisposed)
        {
            return;
        }

        DetachFromParent();
        ClearChildren();

        // Without a container there is no dispatcher to release subscriptions from.
        if (_container != null)
        {
            Use<IEventDispatcher>().Release(this);
        }

        // IsDisposed is set before OnDispose, so an override already sees the model as disposed.
        IsDisposed = true;
        OnDispose();
    }

    public void SetContainer(IServiceContainer container)
    {
        _container = container;
        OnContainerSet();
    }

    public virtual void OnContainerSet()
    {
    }

    public void ShareContainer(IContainerDependent to)
    {
        to.SetContainer(_container);
    }

    protected void AllPropertiesChanged()
    {
        if (OnPropertyChanged == null)
        {
            return;
        }

        // Raises the event once for each bound getter name that the reflection manager lists for
        // the runtime type.
        _reflectionManager.GetBindedGetters(GetType()).ForEach(n => OnPropertyChanged(n));
    }

    protected void PropertyChanged(Expression<Func<object>> propertyExpression)
    {
        var propName = _reflectionManager.GetPropertyName(propertyExpression);
        if (OnPropertyChanged != null)
        {
            OnPropertyChanged(propName);
        }        
    }

    protected void ChangeProperty<T>(Expression<Func<T>> propertyExpression, T newValue)
    {
        var property = _reflectionManager.GetPropertyName(propertyExpression);
        // The setter is looked up by property name on the runtime type, so the expression must
        // name a property of this model; the value is written before listeners are notified.
        var setter = _reflectionManager.SetterForProperty(GetType(), property);
        setter(this, newValue);
        if (OnPropertyChanged != null)
        {
            OnPropertyChanged(property);
        }
    }

    protected void ItemAdded<TValue>(Expression<Func<IList<TValue>>> listExpression, TValue item, int index)
    {
        var propName = _reflectionManager.GetPropertyName(listExpression);
        if (OnListChanged != null)
        {
            // Listeners receive the item and its index; Sorted events below carry only the
            // property name.
            OnListChanged(new ListChangedEventArgs()
            {
                Event = ListChangedEvent.Added,
                PropertyName = propName,
                Index = index,
                Item = item,
            });
        }
    }

    protected void ItemRemoved<TValue>(Expression<Func<IList<TValue>>> listExpression, TValue item, int index)
    {
        var propName = _reflectionManager.GetPropertyName(listExpression);
        if (OnListChanged != null)
        {
            OnListChanged(new ListChangedEventArgs()
            {
                Event = ListChangedEvent.Removed,
                PropertyName = propName,
                Index = index,
                Item = item,
            });
        }
    }

    protected void ListSorted<TValue>(Expression<Func<IList<TValue>>> listExpression)
    {
        var propName = _reflectionManager.GetPropertyName(listExpression);
        if (OnListChanged != null)
        {
            OnListChanged(new ListChangedEventArgs()
            {
                Event = ListChangedEvent.Sorted,
                PropertyName = propName,
            });
        }
    }

    public T CreateChildViewModel<T>() where T : class, IViewModel
    {
        var child =_viewModelFactory.CreateViewModel<T>();
        child.SetParent(this);

        return child;
    }

    public IViewModel CreateChildViewModel(Type t)
    {
        var child = _viewModelFactory.CreateViewModel(t);
        child.SetParent(this);

        return child;
    }

    /// <summary>
    /// Logic and DataCenter are resolved from the container on every access, not cached.
    /// </summary>
    protected ISharedLogic Logic
    {
        get
        {
            return Use<ISharedLogic>();
        }
    }
    protected IDataCenter DataCenter
    {
        get
        {
            return Use<IDataCenter>();
        }
    }
}
