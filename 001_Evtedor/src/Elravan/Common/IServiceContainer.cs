using System;
using System.Collections.Generic;

namespace Elravan.Common
{
    /// <summary>
    /// Maps service interfaces to implementations. Services are created on first use and get the
    /// container through IContainerDependent.SetContainer.
    /// </summary>
    public interface IServiceContainer
    {
        void RegisterType<TInterface, TImplementation>() where TImplementation : class, TInterface, new();

        /// <summary>
        /// The one service registered as T, created on first use.
        /// </summary>
        T Use<T>() where T : class;

        /// <summary>
        /// Every registered service whose implementation is a T, in registration order.
        /// </summary>
        IEnumerable<T> UseMany<T>() where T : class;

        /// <summary>
        /// Disposes and drops the created services; the registrations stay, so the next Use
        /// creates fresh ones.
        /// </summary>
        void UnRegisterAll();
    }

    /// <summary>
    /// An implementation marked with it is created as soon as it is registered instead of on first
    /// use.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class InstantiateAtRegisterAttribute : Attribute
    {
    }

    /// <summary>
    /// A MonoBehaviour implementation is created as a component of the game object with this
    /// name, made when there is none, which survives scene loads when asked.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class CreateMonoObjectAttribute : Attribute
    {
        public CreateMonoObjectAttribute(string name, bool dontDestroyOnLoad)
        {
            Name = name;
            DontDestroyOnLoad = dontDestroyOnLoad;
        }

        public string Name { get; private set; }
        public bool DontDestroyOnLoad { get; private set; }
    }
}
