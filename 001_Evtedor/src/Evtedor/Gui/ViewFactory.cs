/*
 * Creates UI views. The prefab path comes from the view type's Resource attributes; the prefab is
 * loaded from the resource storage, instantiated, and its view component is then wired up in
 * InitView. Init should supply the storage first; without it a local storage is used and a warning
 * is logged. Each view gets this factory's container, a close handler that disposes and destroys
 * it, and a view model. After OnCreate, a ViewCreatedEvent is dispatched when a container is
 * present.
 */
using System;
using System.Linq;
using Elravan.Common;
using Evtedor.Services.ModelServices.Events;
using UnityEngine;
using Elravan.Common.Resources;
using Evtedor.Initialization;
using Evtedor.ServcieContainer;
using Elravan.Log;

namespace Evtedor.Gui
{
	public class ViewFactory : FactoryBase, IViewFactory
	{
		readonly IResourceStorage _defaultResources = new LocalResourceStorage();
		readonly IViewModelFactory _viewModelFactory = new ViewModelFactory();
		IResourceStorage _resources;

		public ViewFactory()
		{
		}

		public void Init(IResourceStorage resource)
		{
			_resources = resource;
		}

		public override void OnContainerSet()
		{
			base.OnContainerSet();

			// Passes the container on so that view models built by the factory can resolve
			// services.
			_viewModelFactory.SetContainer(Container);
		}

		public TView CreateView<TView>(IViewModel viewModel, Enum condition) where TView : IView
		{
			// Creating object.
			TView view = CreateObject(typeof (TView), condition).GetComponent<TView>();

			//Init view baseclass.
			InitView(view, viewModel);

			return view;
		}

		public virtual IView CreateView(Type viewType, IViewModel viewModel = null, Enum condition = null, bool needInstantiate = true)
		{
			// Creating object.
			IView view;

			if (needInstantiate)
			{
				view = CreateObject(viewType, condition).GetComponent(viewType) as IView;
			}
			else
			{
				// Without instantiation no prefab is involved: the view component is added to a
				// bare GameObject.
				view = new GameObject().AddComponent(viewType) as IView;
			}
			//Init view baseclass.
			InitView(view, viewModel);

			return view;
		}

		void InitView(IView view, IViewModel vm)
		{
			view.SetContainer(Container);

			// Clearing first leaves this factory's Close as the only close handler, even if the
			// view is initialized again.
			view.ClearCloseHandler();
			view.CloseHandler += Close;
			view.SetViewModel(TryCreateViewModel(view, vm));
			view.OnCreate();

			if (Container != null)
			{
				Container.Use<IEventDispatcher>().Dispatch(new ViewCreatedEvent(view.GetType(), view));
			}
		}

		void Close(IView view)
		{
			view.Dispose();
			UnityEngine.Object.Destroy(view.Component.gameObject);
		}

		IViewModel TryCreateViewModel(IView view, IViewModel viewModel)
		{
			// A view model passed in by the caller wins; otherwise one is built for the view's
			// ViewModelType.
			return viewModel ?? _viewModelFactory.CreateViewModel(view.ViewModelType);
		}

		GameObject CreateObject(Type viewType, Enum condition)
		{
			var prefabPath = GetPrefabPath(viewType, condition);

			var resource = GetResourceSystem().Get<GameObject>(prefabPath);
			if (resource == null)
			{
				throw new Exception("Couldn't get resource");
			}
			UnityEngine.Object prefab = resource.Asset;

			if (prefab == null)
			{
				throw new Exception(string.Format("Prefab for UI element {0} is null", prefabPath));
			}
			return UnityEngine.Object.Instantiate(prefab) as GameObject;
		}

		IResourceStorage GetResourceSystem()
		{
			if (_resources != null)
			{
				return _resources;
			}
			
			Tracer.LogWarning("Creating view with local resource system!", TagType.GUI);
			return _defaultResources;
		}

		string GetPrefabPath(Type viewType, Enum condition)
		{
			var attrs = viewType.GetResourceAttributeValues();
			// With a condition, its enum value as an int must equal an attribute's Condition;
			// value 2 selects [Resource("Path", 2)]. Attributes given only a path have Condition
			// 0, so value 0 matches them. Without a condition, the first attribute is taken.
			var attribute = condition == null
				? attrs.FirstOrDefault()
				: attrs.FirstOrDefault(r => Convert.ToInt32(condition).Equals(r.Condition));

			if (attribute == null)
			{
				throw new Exception(string.Format("Can't get prefab for {0} with condition {1}", viewType, condition));
			}

			return attribute.GetPrefabPath();
		}
	}

	/// <summary>
	/// Event payloads carrying a view's type and instance; of these, this factory dispatches only
	/// ViewCreatedEvent.
	/// </summary>
	public class ViewCreatedEvent : IEvent
	{
		public ViewCreatedEvent(Type viewType, IView instance)
		{
			ViewType = viewType;
			Instance = instance;
		}

		public Type ViewType { get; private set; }
		public IView Instance { get; private set; }
	}

	public class ViewClosedEvent : IEvent
	{
		public ViewClosedEvent(Type viewType, IView instance)
		{
			ViewType = viewType;
			Instance = instance;
		}

		public Type ViewType { get; private set; }
		public IView Instance { get; private set; }
	}

	public class ViewDisposeEvent : IEvent
	{
		public ViewDisposeEvent(Type viewType, IView instance)
		{
			ViewType = viewType;
			Instance = instance;
		}

		public Type ViewType { get; private set; }
		public IView Instance { get; private set; }
	}
}
