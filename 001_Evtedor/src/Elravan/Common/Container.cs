using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Elravan.Common
{
    public class Container : IServiceContainer
    {
        /// <summary>
        /// Registered interface to implementation type, in registration order.
        /// </summary>
        private readonly List<KeyValuePair<Type, Type>> _registrations = new List<KeyValuePair<Type, Type>>();
        private readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();

        public void RegisterType<TInterface, TImplementation>() where TImplementation : class, TInterface, new()
        {
            var key = typeof(TInterface);
            _registrations.RemoveAll(r => r.Key == key);
            _registrations.Add(new KeyValuePair<Type, Type>(key, typeof(TImplementation)));

            if (IsInstantiatedAtRegister(typeof(TImplementation)))
            {
                Resolve(key);
            }
        }

        public T Use<T>() where T : class
        {
            var key = typeof(T);
            // A type asked for by anything other than its registered interface is found through
            // the one registration it is assignable from.
            if (_registrations.All(r => r.Key != key))
            {
                var candidates = _registrations.Where(r => key.IsAssignableFrom(r.Value)).ToList();
                if (candidates.Count != 1)
                {
                    throw new InvalidOperationException(string.Format("Service {0} is registered {1} times", key, candidates.Count));
                }
                key = candidates[0].Key;
            }
            return (T) Resolve(key);
        }

        /// <summary>
        /// The services of that type made so far; none is made here (the ads manager finds only the
        /// providers it created among them).
        /// </summary>
        public IEnumerable<T> UseMany<T>() where T : class
        {
            return _registrations.Where(r => typeof(T).IsAssignableFrom(r.Value) && _instances.ContainsKey(r.Key)).Select(r => (T) _instances[r.Key]).ToList();
        }

        public void UnRegisterAll()
        {
            var instances = _instances.Values.Distinct().ToList();
            _instances.Clear();
            foreach (var disposable in instances.OfType<IDisposable>())
            {
                disposable.Dispose();
            }
            foreach (var component in instances.OfType<Component>())
            {
                UnityEngine.Object.Destroy(component);
            }

            foreach (var registration in _registrations.Where(r => IsInstantiatedAtRegister(r.Value)).ToList())
            {
                Resolve(registration.Key);
            }
        }

        /// <summary>
        /// The instance is stored before it gets the container, so services that use each other
        /// from OnContainerSet get the same instance instead of recursing.
        /// </summary>
        private object Resolve(Type key)
        {
            object instance;
            if (_instances.TryGetValue(key, out instance))
            {
                return instance;
            }

            var implementation = _registrations.First(r => r.Key == key).Value;
            var monoObject = (CreateMonoObjectAttribute) Attribute.GetCustomAttribute(implementation, typeof(CreateMonoObjectAttribute));
            if (monoObject != null)
            {
                // Services naming the same object share it.
                var gameObject = GameObject.Find(monoObject.Name) ?? new GameObject(monoObject.Name);
                if (monoObject.DontDestroyOnLoad)
                {
                    UnityEngine.Object.DontDestroyOnLoad(gameObject);
                }
                instance = gameObject.AddComponent(implementation);
            }
            else
            {
                instance = Activator.CreateInstance(implementation, true);
            }
            _instances[key] = instance;

            var dependent = instance as IContainerDependent;
            if (dependent != null)
            {
                dependent.SetContainer(this);
            }
            return instance;
        }

        private static bool IsInstantiatedAtRegister(Type implementation)
        {
            return implementation.IsDefined(typeof(InstantiateAtRegisterAttribute), false);
        }
    }
}
