/*
 * A UnitBoost whose mod raises the speed value of a UnitStats by the skill power.
 */
using System;
namespace evtedor.battle.skills{
	/// <summary>
	/// Adds the skill power to the move speed bonus, in percent.
	/// </summary>
	public class UnitBoostSpeed : global::evtedor.battle.skills.UnitBoost {
		public    UnitBoostSpeed(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    UnitBoostSpeed() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.UnitBoostSpeed.__hx_ctor_evtedor_battle_skills_UnitBoostSpeed(this);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_UnitBoostSpeed(global::evtedor.battle.skills.UnitBoostSpeed __hx_this) {
			global::evtedor.battle.skills.UnitBoost.__hx_ctor_evtedor_battle_skills_UnitBoost(__hx_this);
		}
		
		
		/// <summary>
		/// Adds with no cap, so boosts stack: powers 15 and 10 raise speed by 25, and a negative
		/// power lowers it.
		/// </summary>
		public override   void mod(global::evtedor.battle.UnitStats stats, int power) {
			stats.speed += power;
		}
		
		
	}
}
