/*
 * Base for models that resolve services from a shared container and own child models. SetContainer
 * must run before Use or any of the service properties, since each access resolves through the
 * stored container. Children made with CreateChildModel get the same container and are disposed
 * with their parent.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ModelServices.Events;
using Evtedor.SharedLogic;

namespace Evtedor.ServcieContainer
{
    public abstract class ModelBase : IContainerDependent, IDisposable, IEventSubscriber
    {
        private IServiceContainer _container;
        
        private readonly List<ModelBase> _models = new List<ModelBase>();
        
        protected ModelBase()
        {

        }

        [System.Diagnostics.DebuggerStepThrough]
        protected T Use<T>() where T : class, IModelService
        {
            // Resolves on every call; nothing is cached here.
            return _container.Use<T>();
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

        #region Disposable
        public void Dispose()
        {
            // Children are disposed first, then this model is released from the event dispatcher,
            // and subclass cleanup runs last.
            _models.ForEach(m => m.Dispose() );
            Dispatcher.Release(this);

            OnDispose();
        }
        #endregion
        protected virtual void OnDispose(){} 

        /// <summary>
        /// Shares the container before returning, so the child can resolve services at once; the
        /// child is tracked for disposal.
        /// </summary>
        protected T CreateChildModel<T>() where T : ModelBase, new ()
        {
            T newModel = new T();
            ShareContainer(newModel);
            _models.Add (newModel);
            return newModel;
        }

        protected ISharedLogic Logic { get { return Use<ISharedLogic>(); } }
        protected IDataCenter DataCenter { get { return Use<IDataCenter>(); } }
        protected IEventDispatcher Dispatcher { get { return Use<IEventDispatcher>(); } }
    }
}
