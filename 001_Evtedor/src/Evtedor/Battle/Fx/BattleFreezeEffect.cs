/*
 * A BattleTimeEffect with id freeze that sizes its particle system to the definition's range.
 */
using evtedor.battle;
using evtedor.battle.actions;
using Evtedor.Battle.View;
using haxe.root;
using UnityEngine;

namespace Evtedor.Battle.Fx
{
	public class BattleFreezeEffect : BattleTimeEffect
	{
		[SerializeField]
		private ParticleSystem _particleSystem;

		protected override string DefId
		{
			get { return "freeze"; }
		}

		public override void Init(State state, Array args, Action def)
		{
			base.Init(state, args, def);
			float range = (float)Def.getRealRange() / 100.0f;//cm
			var main = _particleSystem.main;
			// The size covers the diameter. For example, 300 cm gives a range of 3, and the
			// multiplier becomes 6.
			main.startSizeMultiplier = range * 2.0f;

		}
	}
}
