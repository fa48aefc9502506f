/*
 * A BattleTimeEffect with id napalm that plays its mesh animation once on start and hides itself
 * when that animation reports done.
 */
using evtedor.battle;
using evtedor.battle.actions;
using Evtedor.Battle.View;
using haxe.root;
using Evtedor.Battle.Visualization;
using UnityEngine;

namespace Evtedor.Battle.Fx
{
    public class BattleNapalmEffect : BattleTimeEffect
    {
        [SerializeField]
        EffectMeshAnimator _animator;

        protected override string DefId
        {
            get { return "napalm"; }
        }

        protected override void OnEffectStarted()
        {
            base.OnEffectStarted();
            if (_animator != null)
            {
                _animator.gameObject.SetActive(true);
                // The handler unsubscribes itself, so repeated starts do not stack it.
                _animator.OnDone += OnAnimationDone;
                _animator.BeginAnimation();
            }
        }

        /// <summary>
        /// Does nothing, so neither the Stop sound plays nor the object hides here; the effect ends
        /// only through OnAnimationDone.
        /// </summary>
        public override void StopEffect() {}

        void OnAnimationDone()
        {
            _animator.OnDone -= OnAnimationDone;
            _animator.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
    }
}
