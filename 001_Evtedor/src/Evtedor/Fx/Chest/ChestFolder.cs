/*
 * Implements IChest with one serialized container and relays an animation-end signal.
 * InvokeAnimationEnded raises AnimationEnded for its current subscribers, and ClearCallbacks drops
 * all of them.
 */
using System;
using UnityEngine;

namespace Evtedor.Fx.Chest
{
    public class ChestFolder : MonoBehaviour, IChest
    {
        [SerializeField]
        private RectTransform _container = default;
        
        public event Action AnimationEnded;
        
        public RectTransform GetContainer(int i)
        {
            // The index is ignored, so every index returns this same container.
            return _container;
        }

        public void InvokeAnimationEnded()
        {
            AnimationEnded?.Invoke();
        }

        public void ClearCallbacks()
        {
            AnimationEnded = null;
        }
    }
}
