/*
 * Applies actions to a set of GameObjects and re-enumerates the given sequence on every call.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Evtedor.Gui
{
    public class GameObjectsGroup: IDisposable
    {
        IEnumerable<GameObject> _gameObjects;

        public GameObjectsGroup(IEnumerable<GameObject> gameObjects)
        {
            _gameObjects = gameObjects;
        }

        /// <summary>
        /// The cast selects the IEnumerable constructor. Without it, the call would bind to this
        /// params constructor itself.
        /// </summary>
        public GameObjectsGroup(params GameObject[] gameObjects) : this((IEnumerable<GameObject>)gameObjects)
        {
        }

        public void SetActive(Func<GameObject, bool> predicate)
        {
            DoForAll(go => go.SetActive(predicate(go)));
        }

        public void DoForAll(Action<GameObject> action)
        {
            if (action == null) throw new ArgumentNullException("action");

            foreach (var go in _gameObjects)
            {
                action(go);
            }
        }

        /// <summary>
        /// Clears the sequence reference, after which DoForAll has nothing left to enumerate.
        /// </summary>
        public void Dispose()
        {
            _gameObjects = null;
        }
    }
}
