/*
 * A ParticlesController with two public containers and two events. InvokeAnimationEnded and
 * InvokeChangeCard each raise their own event and do nothing when it has no subscribers.
 */
using System;
using UnityEngine;

namespace Evtedor.Fx.Chest
{
    public class ChestFolderBoost : ParticlesController
    {
        public RectTransform Container1;
        public RectTransform Container2;
        
        public event Action AnimationEnded;
        public event Action ChangeCard;
        
        public void InvokeAnimationEnded()
        {
            AnimationEnded?.Invoke();
        }

        public void InvokeChangeCard()
        {
            ChangeCard?.Invoke();
        }
    }
}
