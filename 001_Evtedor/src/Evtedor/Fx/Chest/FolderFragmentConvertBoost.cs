/*
 * A ParticlesController with three public containers and a single AnimationEnded event, which
 * InvokeAnimationEnded raises only when something has subscribed.
 */
using System;
using UnityEngine;

namespace Evtedor.Fx.Chest
{
    public class FolderFragmentConvertBoost : ParticlesController
    {
        public RectTransform Container1;
        public RectTransform Container2;
        public RectTransform Container3;
        
        public event Action AnimationEnded;
        
        public void InvokeAnimationEnded()
        {
            AnimationEnded?.Invoke();
        }
    }
}
