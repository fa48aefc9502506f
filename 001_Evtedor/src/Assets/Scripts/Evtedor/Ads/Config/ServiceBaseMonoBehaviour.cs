using Elravan.Common;
using UnityEngine;

namespace Assets.Scripts.Evtedor.Ads.Config
{
    /// <summary>
    /// ServiceBase for services that live on a scene object (the ad providers): keeps the container
    /// and resolves other services from it.
    /// </summary>
    public abstract class ServiceBaseMonoBehaviour : MonoBehaviour, IServiceBase
    {
        private IServiceContainer _container;
        private bool _disposed;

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

        protected T Use<T>() where T : class
        {
            return _container.Use<T>();
        }

        /// <summary>
        /// Repeated calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            OnDispose();
        }

        protected virtual void OnDispose()
        {
        }
    }
}
