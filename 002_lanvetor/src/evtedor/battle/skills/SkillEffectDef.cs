using System;
namespace evtedor.battle.skills{
	/// <summary>
	/// One effect of a hero skill or perk. Each hook is called with the power the skill has for
	/// this effect: on the attacking side before the squads are built, around a defender hero and
	/// on the hero itself, or for the whole defence. Here every hook does nothing, so an effect of
	/// an unknown type keeps its slot without changing the battle.
	/// </summary>
	public class SkillEffectDef : global::haxe.lang.HxObject {
		public    SkillEffectDef(global::haxe.lang.EmptyObject empty) {
		}
		
		public    SkillEffectDef() {
			global::evtedor.battle.skills.SkillEffectDef.__hx_ctor_evtedor_battle_skills_SkillEffectDef(this);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_SkillEffectDef(global::evtedor.battle.skills.SkillEffectDef __hx_this) {
		}
		
		
		/// <summary>
		/// Called once by Defs.init with the key of the skill that owns the effect.
		/// </summary>
		public virtual   void init(string name, global::evtedor.battle.Defs defs) {
		}
		
		
		/// <summary>
		/// squadId -1 means a perk, which is not tied to one squad.
		/// </summary>
		public virtual   void applyAttacker(int squadId, int power, global::evtedor.battle.AttackerMods mods) {
		}
		
		
		public virtual   void applyDefender(int posX, int posY, int radius, int power) {
		}
		
		
		public virtual   void applyDefenderGlobal(int power) {
		}
		
		
		public virtual   void applySelf(global::evtedor.battle.entities.Unit hero, int power) {
		}
		
		
	}
}
