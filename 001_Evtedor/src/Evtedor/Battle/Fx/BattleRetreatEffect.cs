/*
 * Triggers the departure of a squad's BattleDeployEffect, located by squad id among the effects
 * under the same parent.
 */
using System.Linq;
using evtedor.battle;
using evtedor.battle.actions;
using haxe.root;

namespace Evtedor.Battle.Fx
{
    public class BattleRetreatEffect : BattleEffect
    {
        protected BattleDeployEffect _effect;

        public override void Init(State state, Array args, Action def)
        {
            // Only deploy effects under the same parent that exist when Init runs can be found.
            // The first with a SquadId equal to args[0] is used.
            var effects = transform.parent.GetComponentsInChildren<BattleDeployEffect>();
            var squadId = (int) args[0];
            _effect = effects.FirstOrDefault(e => e.SquadId == squadId);
        }

        public override void StartEffect()
        {
            base.StartEffect();
            if (_effect != null)
            {
                _effect.Retreat();
                // Cleared so a second StartEffect does not call Retreat again.
                _effect = null;
            }
        }
	}
}
