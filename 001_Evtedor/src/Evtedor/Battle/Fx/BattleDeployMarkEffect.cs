/*
 * A BattleTimeEffect with id deployMark whose _timeToDie Init sets to a fixed five seconds plus
 * the action's delay.
 */
using evtedor.battle;
using evtedor.battle.actions;
using Evtedor.Battle.View;
using haxe.root;
using UnityEngine;

namespace Evtedor.Battle.Fx
{
    public class BattleDeployMarkEffect : BattleTimeEffect
    {
        public const int EffectDuration = 5000;
        [SerializeField]
        GameObject _effect;

        protected override string DefId
        {
            get { return "deployMark"; }
        }

        public override void Init(State state, Array args, Action def)
        {
            base.Init(state, args, def);
            // Both values are milliseconds. For example, a 500 ms delay gives (5000 + 500) / 1000
            // = 5.5 seconds.
            _timeToDie = (EffectDuration + Def.delay)/1000.0f;
        }
    }
}
