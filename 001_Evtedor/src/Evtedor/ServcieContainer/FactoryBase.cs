/*
 * Base for factories in the service container: it stores the container it is given, then runs the
 * OnContainerSet hook. Dispose runs the OnDispose hook before marking itself disposed.
 */
using Elravan.Common;

namespace Evtedor.ServcieContainer
{
    public class FactoryBase : IServiceBase
    {
        protected IServiceContainer Container { get; private set; }

        public bool IsDisposed { get; private set; }

        protected virtual void OnDispose()
        {

        }

        public void Dispose()
        {
            OnDispose();
            IsDisposed = true;
        }

        public virtual void OnContainerSet()
        {
            
        }

        public void SetContainer(IServiceContainer container)
        {
            Container = container;
            OnContainerSet();
        }

        /// <summary>
        /// Passes this factory's container to another dependent, which then runs its own
        /// OnContainerSet.
        /// </summary>
        public void ShareContainer(IContainerDependent to)
        {
            to.SetContainer(Container);
        }
    }
}
