/*
 * Completion hangs on a done event from a child mesh animator found in Init. StartEffect
 * subscribes to that event and then starts the animation, and StopEffect runs the same handler
 * early. Both paths leave the effect unsubscribed, complete and hidden.
 */
using Evtedor.Battle.Fx;
using Evtedor.Battle.Visualization;
using UnityEngine;

namespace Evtedor.Battle
{
    /// <summary>
    /// Battle effect drawn by a mesh animation: StartEffect shows it and plays the animation,
    /// which completes the effect when it ends; StopEffect hides it at once.
    /// </summary>
    public class BattleEffectMesh : BattleEffect
    {
        protected EffectMeshAnimator _meshAnimator;
        /// <summary>
        /// Starts true so an effect that was never started counts as complete.
        /// </summary>
        private bool _complete = true;

        public override void Init(evtedor.battle.State state, haxe.root.Array args, evtedor.battle.actions.Action def)
        {
            _meshAnimator = GetComponentInChildren<EffectMeshAnimator>(true);
        }

        public override void StartEffect()
        {
            base.StartEffect();
            gameObject.SetActive(true);
            // With no animator nothing would raise the done event, so the effect counts as
            // complete at once.
            _complete = _meshAnimator == null;
            if (_meshAnimator != null)
            {
                // Removing first keeps a restarted effect from subscribing twice to one animator.
                _meshAnimator.OnDone -= OnAnimationDone;
                _meshAnimator.OnDone += OnAnimationDone;
                _meshAnimator.BeginAnimation();
            }
        }

        public override void StopEffect()
        {
            base.StopEffect();
            // Sharing the done handler also unsubscribes, so a done event raised after the stop is
            // not delivered here.
            OnAnimationDone();
        }

        public override bool IsComplete
        {
            get { return _complete; }
        }

        private void OnAnimationDone()
        {
            if (_meshAnimator != null)
            {
                _meshAnimator.OnDone -= OnAnimationDone;
            }
            _complete = true;
            gameObject.SetActive(false);
        }
    }
}
