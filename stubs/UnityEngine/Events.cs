// Stand-in for Unity's UnityEngine.Events: UnityAction delegates and UnityEvent listener lists.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>The persistent listeners a prefab wires (copied by Instantiate, each pointed at the copy of its
    /// target), then the listeners added at run time; Invoke calls each in the order added.</summary>
    [Serializable]
    public abstract class UnityEventBase<TAction> where TAction : Delegate
    {
        private List<TAction> _persistentCalls = new List<TAction>();
        [NonSerialized] private readonly List<TAction> _listeners = new List<TAction>();

        public void AddListener(TAction call) => _listeners.Add(call);

        public void RemoveListener(TAction call) => _listeners.Remove(call);

        public void RemoveAllListeners() => _listeners.Clear();

        /// <summary>The host wires a missing prefab's listener (a method of an object of the prefab).</summary>
        internal void AddPersistentListener(TAction call) => _persistentCalls.Add(call);

        protected TAction[] Listeners => _persistentCalls.Concat(_listeners).ToArray();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase<UnityAction>
    {
        public void Invoke()
        {
            foreach (var call in Listeners) call();
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase<UnityAction<T0>>
    {
        public void Invoke(T0 arg0)
        {
            foreach (var call in Listeners) call(arg0);
        }
    }
}
