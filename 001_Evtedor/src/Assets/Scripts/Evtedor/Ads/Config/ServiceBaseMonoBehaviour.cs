using Elravan.Common;
using UnityEngine;

namespace Assets.Scripts.Evtedor.Ads.Config
{
    /// <summary>
    /// ServiceBase for services that live on a GameObject (the container adds them as components):
    /// keeps the container and resolves other services from it.
    /// </summary>
    public abstract class ServiceBaseMonoBehaviour : MonoBehaviour, IServiceBase
    {
        private IServiceContainer _container;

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

        public void Dispose()
        {
            OnDispose();
        }

        protected virtual void OnDispose()
        {
        }
    }
}
