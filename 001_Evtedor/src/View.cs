/*
 * Base MonoBehaviour for views bound to a view model of type T. Subclasses declare bindings in
 * PrepareBindings through Bind and BindList. SetViewModel subscribes to the view model's property
 * and list change events, runs every binding once, and can walk the transform tree to give each
 * child view without a view model the shared container, a child view model and an OnCreate call.
 * Property changes re-run the bindings registered for that property name, and list changes feed
 * the list bindings. Dispose runs at most once and is also called from OnDestroy, while Close
 * reports a close event and invokes each CloseHandler subscriber.
 */
using System;

using Elravan.Common;

using UnityEngine;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;

public abstract partial class View<T> : MonoBehaviour, IView where T : class, IViewModel
{
    private IServiceContainer _container;
    private T _viewModel;

    /// <summary>
    /// Keyed by view model property name, and one name can hold several binding records.
    /// </summary>
    private MultiDictionary<string, BindingRecord<T>> _propertyBindings = new MultiDictionary<string, BindingRecord<T>>();
    private MultiDictionary<string, ListBindingRecord<T>> _listBindings = new MultiDictionary<string, ListBindingRecord<T>>();
    private readonly BindingsReflectionManager _reflectionManager = new BindingsReflectionManager();
    
    public IViewModel GetViewModel()
    {
        return ViewModel;
    }

    public T ViewModel
    {
        get
        {
            // Throws instead of returning null, and the message names the view type and game
            // object used before SetViewModel.
            if (!ContainsViewModel)
            {
                throw new NullReferenceException(string.Format("Trying to use ViewModel before init {0} {1}", this.GetType(), gameObject));
            }
            return _viewModel;
        }
    }
    
    public bool IsDisposed { get; private set; }

    public Component Component
    {
        get { return this; }
    }

    private void RefreshBindings()
    {
        // A view model can skip this initial refresh through CanRefreshBindings, but change events
        // still run the bindings afterwards.
        if (!ViewModel.CanRefreshBindings)
            return;

        this._propertyBindings.ForEach(a =>
        {
            a.Value.ForEach(b =>
            {
                // Each binding is tried on its own, so a failing one is logged as a warning and
                // the rest still run.
                try
                {
                    b.Execute(this, ViewModel);
                }
                catch (Exception e)
                {
                    Elravan.Log.Tracer.LogWarning(String.Format("possible use binding {0} for not existing element; {1}", a.Key, e.ToString().Replace("ception", "-------")), 
                        Elravan.Log.TagType.Gui);
                }
            });
        });

        // List bindings are initialized from the view model's current lists after all property
        // bindings have run.
        this._listBindings.Values.ForEach(p => p.Initialize(this.ViewModel));
    }

    public Type ViewModelType
    {
        get { return typeof(T); }
    }

    public bool ContainsViewModel
    {
        get { return _viewModel != null; }
    }

    protected void FillForCurrentTransform(Transform currentTransform)
    {
        var viewCollection = currentTransform.GetComponents(typeof(IView)).Cast<IView>();
        // On the first call this includes the view itself, which is skipped because its view model
        // is already set.
        foreach (var childView in viewCollection)
        {
            // Views that already have a view model are skipped, but the recursion below still
            // visits their children.
            if (childView.ContainsViewModel)
            {
                continue;
            }
            var createChildViewModel = ViewModel.CreateChildViewModel(childView.ViewModelType);
            // The container is set before the view model, so Use already works during that child's
            // bindings and OnCreate.
            childView.SetContainer(_container);
            // Passing false stops the child from walking its own subtree, because this method
            // already recurses through it.
            childView.SetViewModel(createChildViewModel, false);
            childView.OnCreate();
        }
        foreach (Transform transform in currentTransform)
        {
            FillForCurrentTransform(transform);
        }
    }

    protected void OnDestroy()
    {
        Dispose();
        _viewModel.Null();
    }

    protected virtual void PrepareBindings()
    {
    }

    private void ViewModelOnPropertyChanged(string propertyName)
    {
        this._propertyBindings[propertyName].ForEach(a => a.Execute(this, ViewModel));
    }

    private void ViewModelOnListChanged(ListChangedEventArgs eventargs)
    {
        this._listBindings[eventargs.PropertyName].ForEach(p => p.Execute(this.ViewModel, eventargs));
    }

    protected TQ Use<TQ>() where TQ : class, IViewService
    {
        return _container.Use<TQ>();
    }

    public event Action<IView> CloseHandler;
    
    protected virtual void OnDispose()
    {
    }

    public void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        // Coroutines stop first, so none of them run on a view that is being disposed.
        StopAllCoroutines();

        CloseHandler = null;
        // The flag is set before the event and the child disposal, so re-entrant calls return at
        // the guard.
        IsDisposed = true;
        if (_container != null)
        {
            this.Use<Evtedor.Services.ModelServices.Events.IEventDispatcher>().Dispatch(new Evtedor.Gui.ViewDisposeEvent(GetType(), this));
        }

        // A throwing OnDispose is only logged, so the child views and the view model are still
        // released.
        try
        {
            OnDispose();
        }
        catch (Exception e)
        {
            Elravan.Log.Tracer.LogException(e, Elravan.Log.TagType.Gui);
        }

        // Collects every IView under this transform, inactive ones included, that is not yet
        // disposed and not on this game object, so this view and other views on the same object
        // are left out.
        var children = transform.GetComponentsInChildren<IView>(true).Where(p => !p.IsDisposed).OfType<Component>().Where(p => p != null && !ReferenceEquals(p.gameObject, gameObject)).OfType<IView>().ToArray();
        foreach (IView child in children)
            child.Dispose();

        // The view model ends with its view (OnDestroy then clears its fields): its own subscriptions go.
        if (_viewModel != null)
            _viewModel.Dispose();
        // After this the view model's events no longer reach this view, and both binding tables
        // are empty.
        ReleaseOldViewModel();
    }
    public void ClearCloseHandler()
    {
        // Replaces all subscribers with a no-op, whereas Dispose sets the handler to null.
        this.CloseHandler = new Action<IView>(a => { });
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

    /// <summary>
    /// Unbinds the old view model, binds the view to the new one and pushes its values; with
    /// setForChildren the child views without a view model get one created by it.
    /// </summary>
    public void SetViewModel(IViewModel viewModel, bool setForChildren = true)
    {
        // Old subscriptions and bindings go first, so PrepareBindings below starts from empty
        // tables.
        ReleaseOldViewModel();
        // A view model of another type becomes null here and leaves the view unbound, with
        // ContainsViewModel false.
        _viewModel = viewModel as T;
        if (_viewModel == null)
            return;

        // Only ViewModelBase instances push changes; any other view model gets only the one-time
        // refresh.
        var observable = _viewModel as ViewModelBase;
        if (observable != null)
        {
            observable.OnPropertyChanged += ViewModelOnPropertyChanged;
            observable.OnListChanged += ViewModelOnListChanged;
        }
        PrepareBindings();
        RefreshBindings();
        if (setForChildren)
            FillForCurrentTransform(transform);
    }

    private void ReleaseOldViewModel()
    {
        var observable = _viewModel as ViewModelBase;
        if (observable != null)
        {
            observable.OnPropertyChanged -= ViewModelOnPropertyChanged;
            observable.OnListChanged -= ViewModelOnListChanged;
        }
        _propertyBindings.Clear();
        _listBindings.Clear();
    }

    void IView.SetViewModel(IViewModel viewModel, bool initiatedManualy)
    {
        // The interface's initiatedManualy flag is passed on as setForChildren.
        SetViewModel(viewModel as T, initiatedManualy);
    }

    public virtual void OnCreate()
    {
        if (IsDisposed)
        {
            throw new InvalidOperationException("Who wants to reuse disposed object?");
        }
    }

    protected void Bind<TValue>(Expression<Func<TValue>> viewPropertyExpression,
        Expression<Func<T, TValue>> viewModelPropertyExpression)
    {
        // Bind(() => Title, vm => vm.Name) reads Name from the view model, writes Title on the
        // view, and is stored under the key "Name".
        var viewPropertyName = _reflectionManager.GetPropertyName(viewPropertyExpression);
        var viewModelPropertyName = _reflectionManager.GetPropertyName(viewModelPropertyExpression);

        var getter = _reflectionManager.GetterForProperty(typeof(T), viewModelPropertyName);
        var setter = _reflectionManager.SetterForProperty(this.GetType(), viewPropertyName);

        _propertyBindings.Add(viewModelPropertyName, new BindingRecord<T>(setter, getter));
    }

    protected void BindList<TValue>(Expression<Func<T, IList<TValue>>> viewListExpression, 
        Action<int, TValue> added, Action<int, TValue> removed, Action<Func<TValue,int>> sorted)
    {
        var viewModelPropertyName = _reflectionManager.GetPropertyName(viewListExpression);
        var getter = _reflectionManager.GetterForProperty(typeof(T), viewModelPropertyName);

        Action<int, object> funcAdded = null;
        Action<int, object> funcRemoved = null;
        Action<Func<object, int>> funcSorted = null;

        // Typed callbacks are wrapped to take object through a cast, and a null callback stays
        // null.
        if (added != null)
        {
            funcAdded = (i, p) => added.Invoke(i, (TValue) p);
        }
        if (removed != null)
        {
            funcRemoved = (i, p) => removed.Invoke(i, (TValue)p);
        }
        if (sorted != null)
        {
            // The record's object-based sort key is adapted into a TValue key for the caller's
            // sorted callback.
            funcSorted = (p) => sorted.Invoke((x) => p.Invoke(x));
        }

        _listBindings.Add(viewModelPropertyName, new ListBindingRecord<T>(getter, funcAdded, funcRemoved, funcSorted));
    }

    public virtual void Close()
    {
        if (_container != null)
        {
            this.Use<Evtedor.Services.ModelServices.Events.IEventDispatcher>().Dispatch(new Evtedor.Gui.ViewClosedEvent(GetType(), this));
        }
        // Handlers run only while the view is not disposed, and Dispose also nulls CloseHandler.
        if (CloseHandler != null && !IsDisposed)
        {
            // Each subscriber is called separately, so a throwing handler is logged and the later
            // ones still run.
            var handlers = CloseHandler.GetInvocationList();
            foreach (var handler in handlers)
            {
                try
                {
                    handler.DynamicInvoke(this);
                }
                catch (Exception e)
                {
                    Elravan.Log.Tracer.LogException(e,
                        Elravan.Log.TagType.Gui);
                }
            }
        }
    }
}
