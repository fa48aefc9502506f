using System;

namespace Elravan.Common
{
    /// <summary>
    /// Gets its services from a container. ShareContainer hands the same container on to another
    /// dependent.
    /// </summary>
    public interface IContainerDependent
    {
        void SetContainer(IServiceContainer container);
        void OnContainerSet();
        void ShareContainer(IContainerDependent to);
    }

    public interface IServiceBase : IContainerDependent, IDisposable
    {
    }

    /// <summary>
    /// A service that models may use.
    /// </summary>
    public interface IModelService : IServiceBase
    {
    }

    /// <summary>
    /// A service that views may use.
    /// </summary>
    public interface IViewService : IServiceBase
    {
    }

    public interface IResettable
    {
        void Reset();
    }

    /// <summary>
    /// Marks a method that is bound to a UI event from a prefab, so it is kept although no code
    /// calls it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class EventHandlerAttribute : Attribute
    {
    }
}
