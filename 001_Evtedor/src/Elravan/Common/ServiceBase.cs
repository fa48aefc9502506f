/*
 * Holds the service container handed in by SetContainer and gives subclasses Use and UseMany over
 * it, so every lookup needs SetContainer first. Subclasses hook OnContainerSet for setup and
 * OnDispose for release, and OnDispose runs at most once.
 */
using System.Collections.Generic;

namespace Elravan.Common
{
    /// <summary>
    /// Base of the container's services: keeps the container and resolves other services from it.
    /// </summary>
    public abstract class ServiceBase : IServiceBase
    {
        private IServiceContainer _container;

        public bool IsDisposed { get; private set; }

        public void SetContainer(IServiceContainer container)
        {
            _container = container;
            // Runs after the field is set, so an override can already resolve services.
            OnContainerSet();
        }

        public virtual void OnContainerSet()
        {
        }

        public void ShareContainer(IContainerDependent to)
        {
            to.SetContainer(_container);
        }

        protected T Use<T>() where T : class
        {
            return _container.Use<T>();
        }

        protected IEnumerable<T> UseMany<T>() where T : class
        {
            return _container.UseMany<T>();
        }

        /// <summary>
        /// Repeated calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            // Set before OnDispose, so a Dispose made from within it returns at once.
            IsDisposed = true;
            OnDispose();
        }

        protected virtual void OnDispose()
        {
        }
    }
}
