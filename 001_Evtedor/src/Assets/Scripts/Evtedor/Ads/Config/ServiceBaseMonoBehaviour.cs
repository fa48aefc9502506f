using Elravan.Common;
using UnityEngine;

namespace Assets.Scripts.Evtedor.Ads.Config
{
    /// <summary>
<<<<<<< HEAD
    /// ServiceBase for services that live on a scene object (the ad providers): keeps the container
    /// and resolves other services from it.
=======
    /// ServiceBase for services that live on a GameObject (the container adds them as components):
    /// keeps the container and resolves other services from it.
>>>>>>> main
    /// </summary>
    public abstract class ServiceBaseMonoBehaviour : MonoBehaviour, IServiceBase
    {
        private IServiceContainer _container;
<<<<<<< HEAD
        private bool _disposed;
=======
>>>>>>> main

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

<<<<<<< HEAD
        /// <summary>
        /// Repeated calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
=======
        public void Dispose()
        {
>>>>>>> main
            OnDispose();
        }

        protected virtual void OnDispose()
        {
        }
    }
}
