/*
 * A UnitBoost whose mod raises the health value of a UnitStats by the skill power.
 */
using System;
namespace evtedor.battle.skills{
	/// <summary>
	/// Adds the skill power to the health bonus, in percent.
	/// </summary>
	public class UnitBoostHealth : global::evtedor.battle.skills.UnitBoost {
		public    UnitBoostHealth(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    UnitBoostHealth() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.UnitBoostHealth.__hx_ctor_evtedor_battle_skills_UnitBoostHealth(this);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_UnitBoostHealth(global::evtedor.battle.skills.UnitBoostHealth __hx_this) {
			global::evtedor.battle.skills.UnitBoost.__hx_ctor_evtedor_battle_skills_UnitBoost(__hx_this);
		}
		
		
		/// <summary>
		/// Adds with no cap, so boosts stack: powers 25 and 5 raise health by 30, and a negative
		/// power lowers it.
		/// </summary>
		public override   void mod(global::evtedor.battle.UnitStats stats, int power) {
			stats.health += power;
		}
		
		
	}
}
