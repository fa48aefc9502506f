/*
 * A skill effect that, for an attacking squad, adds its power to the energy gain boost in the
 * attacker modifiers.
 */
using System;
namespace evtedor.battle.skills{
	/// <summary>
	/// Raises the attacker's energy gain by the skill power, in percent.
	/// </summary>
	public class EnergyGainIncrease : global::evtedor.battle.skills.SkillEffectDef {
		public    EnergyGainIncrease(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    EnergyGainIncrease() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.EnergyGainIncrease.__hx_ctor_evtedor_battle_skills_EnergyGainIncrease(this);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_EnergyGainIncrease(global::evtedor.battle.skills.EnergyGainIncrease __hx_this) {
			global::evtedor.battle.skills.SkillEffectDef.__hx_ctor_evtedor_battle_skills_SkillEffectDef(__hx_this);
		}
		
		
		/// <summary>
		/// Adds rather than sets, so effects stack: powers 10 and 15 on one AttackerMods raise
		/// energyGainBoost by 25.
		/// </summary>
		public override   void applyAttacker(int squadId, int power, global::evtedor.battle.AttackerMods mods) {
			mods.energyGainBoost += power;
		}
		
		
	}
}
