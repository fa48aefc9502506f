/*
 * Groups skill effects into one skill object, built from an array or, through createFromEffect,
 * from a single effect.
 */
using System;
namespace evtedor.battle.skills{
	/// <summary>
	/// A hero skill or perk: its effects, in the order of the powers the skill gives them.
	/// </summary>
	public class SkillDef : global::haxe.lang.HxObject {
		public    SkillDef(global::haxe.lang.EmptyObject empty) {
		}
		
		public    SkillDef(global::evtedor.battle.skills.SkillEffectDef[] effects) {
			global::evtedor.battle.skills.SkillDef.__hx_ctor_evtedor_battle_skills_SkillDef(this, effects);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_SkillDef(global::evtedor.battle.skills.SkillDef __hx_this, global::evtedor.battle.skills.SkillEffectDef[] effects) {
			__hx_this.effects = effects;
		}
		
		
		/// <summary>
		/// Stored as the array passed in, not a copy, so later changes to that array show here.
		/// </summary>
		public   global::evtedor.battle.skills.SkillEffectDef[] effects;
		
		/// <summary>
		/// Returns a skill whose effects array has length 1 holding effect, even when effect is
		/// null.
		/// </summary>
		public static   global::evtedor.battle.skills.SkillDef createFromEffect(global::evtedor.battle.skills.SkillEffectDef effect) {
			return new global::evtedor.battle.skills.SkillDef(new global::evtedor.battle.skills.SkillEffectDef[]{effect});
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("effects");
			base.__hx_getFields(baseArr);
		}
		
		
	}
}
