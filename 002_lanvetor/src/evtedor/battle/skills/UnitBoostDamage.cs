/*
 * A UnitBoost whose mod raises the damage value of a UnitStats by the skill power.
 */
using System;
namespace evtedor.battle.skills{
	/// <summary>
	/// Adds the skill power to the damage bonus, in percent.
	/// </summary>
	public class UnitBoostDamage : global::evtedor.battle.skills.UnitBoost {
		public    UnitBoostDamage(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    UnitBoostDamage() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.UnitBoostDamage.__hx_ctor_evtedor_battle_skills_UnitBoostDamage(this);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_UnitBoostDamage(global::evtedor.battle.skills.UnitBoostDamage __hx_this) {
			global::evtedor.battle.skills.UnitBoost.__hx_ctor_evtedor_battle_skills_UnitBoost(__hx_this);
		}
		
		
		/// <summary>
		/// Adds with no cap, so boosts stack: powers 10 and 5 raise damage by 15, and a negative
		/// power lowers it.
		/// </summary>
		public override   void mod(global::evtedor.battle.UnitStats stats, int power) {
			stats.damage += power;
		}
		
		
	}
}
