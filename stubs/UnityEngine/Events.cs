// Stand-in for Unity's UnityEngine.Events: UnityAction delegates and UnityEvent listener lists, with
// the calls a prefab wires to an event (persistent calls: an object and its method's name).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>Listeners added at run time; Invoke calls the persistent calls, then each listener in the order added.</summary>
    [Serializable]
    public abstract class UnityEventBase<TAction> where TAction : Delegate
    {
        [NonSerialized] private readonly List<TAction> _listeners = new List<TAction>();
        private List<PersistentCall> _persistentCalls = new List<PersistentCall>();

        [Serializable]
        private class PersistentCall
        {
            public Object Target;
            public string Method;
        }

        /// <summary>Wires the event to a method of an object, as a prefab does (the editor's
        /// UnityEventTools.AddPersistentListener): a copy of the prefab calls the copied object's method.</summary>
        public void AddPersistentListener(Object target, string method) => _persistentCalls.Add(new PersistentCall {Target = target, Method = method});

        protected void InvokePersistent(params object[] args)
        {
            foreach (var call in _persistentCalls.ToArray())
            {
                var method = call.Target.GetType().GetMethod(call.Method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Array.ConvertAll(args, a => a.GetType()), null);
                try
                {
                    method.Invoke(call.Target, args);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException);
                }
            }
        }

        public void AddListener(TAction call) => _listeners.Add(call);

        public void RemoveListener(TAction call) => _listeners.Remove(call);

        public void RemoveAllListeners() => _listeners.Clear();

        protected TAction[] Listeners => _listeners.ToArray();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase<UnityAction>
    {
        public void Invoke()
        {
            InvokePersistent();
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
