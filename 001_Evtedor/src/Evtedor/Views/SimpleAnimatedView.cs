/*
 * Plays an animation on a skinned mesh animator if it has that type, and when it ends fires
 * OnAnimationEndCallback at most once.
 */
using Evtedor.Battle.Visualization;
using Evtedor.Models;
using System;
using UnityEngine;

namespace Evtedor.Views
{
    public class SimpleAnimatedView : MonoBehaviour
    {
        public event Action OnAnimationEndCallback;

        [SerializeField]
        private SkinMeshAnimator _animator;

        public void PlayAnimation(global::Evtedor.Battle.Visualization.AnimationType type, bool useRandomStart = false)
        {
            if (_animator.HasAnimation(type))
            {
                _animator.PlayAnimation(type, t =>
                {
                    InvokeCallbackOnce(ref OnAnimationEndCallback);
                }, false, !GameStateTools.IsLocation(GameStateManager.GameState));
            }
        }

        /// <summary>
        /// Clears the event after invoking it, so subscribers must register again to hear a later
        /// animation's end.
        /// </summary>
        private void InvokeCallbackOnce(ref Action cb)
        {
            if (cb != null)
            {
                cb();
                cb = null;
            }
        }
    }
}
