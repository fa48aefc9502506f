/*
 * Implements IChest over a serialized array of containers and picks one by index. It relays an
 * animation-end signal to subscribers until ClearCallbacks removes them.
 */
using System;
using UnityEngine;

namespace Evtedor.Fx.Chest
{
    public class ChestMedal : ParticlesController, IChest
    {
        [SerializeField]
        private RectTransform[] _containers = default;
        
        public event Action AnimationEnded;
        
        public RectTransform GetContainer(int i)
        {
            // An index outside the array throws IndexOutOfRangeException. There is no bounds check
            // here.
            return _containers[i];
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
