/*
 * A UnitBoost whose mod raises the heal value of a UnitStats by the skill power.
 */
using System;
namespace evtedor.battle.skills{
	/// <summary>
	/// Adds the skill power to the heal bonus, in percent.
	/// </summary>
	public class UnitBoostHeal : global::evtedor.battle.skills.UnitBoost {
		public    UnitBoostHeal(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    UnitBoostHeal() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.UnitBoostHeal.__hx_ctor_evtedor_battle_skills_UnitBoostHeal(this);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_UnitBoostHeal(global::evtedor.battle.skills.UnitBoostHeal __hx_this) {
			global::evtedor.battle.skills.UnitBoost.__hx_ctor_evtedor_battle_skills_UnitBoost(__hx_this);
		}
		
		
		/// <summary>
		/// Adds with no cap, so two boosts of power 20 raise heal by 40; a negative power lowers
		/// it.
		/// </summary>
		public override   void mod(global::evtedor.battle.UnitStats stats, int power) {
			stats.heal += power;
		}
		
		
	}
}
