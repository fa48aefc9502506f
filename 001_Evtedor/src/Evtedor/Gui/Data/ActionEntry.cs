/*
 * Serialized reference to a method on a Unity object, turned into a parameterless Action when its
 * owner calls Awake.
 */
namespace Evtedor.Gui.Data
{
    using System;
    using System.Reflection;
    using UnityEngine;

    [Serializable]
    public class ActionEntry
    {
        [SerializeField]
        private UnityEngine.Object _target;
        [SerializeField]
        private string _method;
        [HideInInspector, SerializeField]
        private string[] _candidates;
        [HideInInspector, SerializeField]
        private UnityEngine.Object _component;
        private Action _action;

        public Action Action { get { return _action; } }

        /// <summary>
        /// Binds to _component when it is set, else to _target. The named instance method, public
        /// or not, must exist on that object's runtime type, take no parameters and return void.
        /// </summary>
        public void Awake()
        {
            _action = Delegate.CreateDelegate(typeof(Action), _component ?? _target, (_component ?? _target).GetType().GetMethod(_method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)) as Action;
        }
    }
}
