using System;
using System.Collections.Generic;
using UnityEngine;

namespace Elravan.Common
{
    /// <summary>
    /// Calls subscribed actions from Unity's Update, for code that is not a MonoBehaviour.
    /// </summary>
    public class UpdateProvider : MonoBehaviour
    {
        private static UpdateProvider _instance;
        private readonly List<Action> _actions = new List<Action>();

        public static UpdateProvider Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GameObject("UpdateProvider").AddComponent<UpdateProvider>();
                    DontDestroyOnLoad(_instance.gameObject);
                }
                return _instance;
            }
        }

        /// <summary>
        /// A unique subscription is not added again while the same action is subscribed.
        /// </summary>
        public void SubscribeUpdate(Action action, bool unique = true)
        {
            if (!unique || !_actions.Contains(action))
            {
                _actions.Add(action);
            }
        }

        public void UnSubscribeUpdate(Action action)
        {
            _actions.Remove(action);
        }

        /// <summary>
        /// Runs over a copy, so actions may subscribe or unsubscribe while being called.
        /// </summary>
        private void Update()
        {
            foreach (var action in _actions.ToArray())
            {
                action();
            }
        }
    }
}
