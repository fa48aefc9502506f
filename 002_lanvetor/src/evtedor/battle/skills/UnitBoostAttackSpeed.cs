using System;
namespace evtedor.battle.skills{
	/// <summary>
	/// Adds the skill power to the shot delay, period and burst reload bonuses, in percent, so
	/// they stay in step with each other.
	/// </summary>
	public class UnitBoostAttackSpeed : global::evtedor.battle.skills.UnitBoost {
		public    UnitBoostAttackSpeed(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    UnitBoostAttackSpeed() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.UnitBoostAttackSpeed.__hx_ctor_evtedor_battle_skills_UnitBoostAttackSpeed(this);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_UnitBoostAttackSpeed(global::evtedor.battle.skills.UnitBoostAttackSpeed __hx_this) {
			global::evtedor.battle.skills.UnitBoost.__hx_ctor_evtedor_battle_skills_UnitBoost(__hx_this);
		}
		
		
		public override   void mod(global::evtedor.battle.UnitStats stats, int power) {
			stats.shotDelay += power;
			stats.period += power;
			stats.burstReload += power;
		}
		
		
	}
}
