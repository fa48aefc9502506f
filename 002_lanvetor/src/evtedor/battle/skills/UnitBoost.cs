using System;
namespace evtedor.battle.skills{
	/// <summary>
	/// Base for skill effects that change the stats of the attacking units before they are built.
	/// Subclasses choose the stat by overriding mod. A boost works on its own squad, or on every
	/// squad when global. It changes the squad's units when unitId is null or names their def, and
	/// the squad's hero when hero is set or unitId names the hero's def; unitId "None" means
	/// heroes only.
	/// </summary>
	public class UnitBoost : global::evtedor.battle.skills.SkillEffectDef {
		public   string unitId;
		
		public   bool @global;
		
		public   bool hero;
		
		public    UnitBoost(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    UnitBoost() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.UnitBoost.__hx_ctor_evtedor_battle_skills_UnitBoost(this);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_UnitBoost(global::evtedor.battle.skills.UnitBoost __hx_this) {
			__hx_this.hero = false;
			__hx_this.@global = false;
			__hx_this.unitId = default(string);
			global::evtedor.battle.skills.SkillEffectDef.__hx_ctor_evtedor_battle_skills_SkillEffectDef(__hx_this);
		}
		
		
		public override   void applyAttacker(int squadId, int power, global::evtedor.battle.AttackerMods mods) {
			int i = 0;
			while (( i < mods.squads.Length )) {
				global::evtedor.battle.SquadStats squad = mods.squads[i];
				if (( this.@global || ( i == squadId ) )) {
					if (( ( squad.unit != null ) && ( ( this.unitId == null ) || ( this.unitId == squad.unit.defId ) ) )) {
						this.mod(squad.unit, power);
					}
					
					if (( ( squad.hero != null ) && ( ( this.hero || ( this.unitId == "None" ) ) || ( this.unitId == squad.hero.defId ) ) )) {
						this.mod(squad.hero, power);
					}
					
				}
				
				++ i;
			}
			
		}
		
		
		/// <summary>
		/// Does nothing here, so a bare UnitBoost changes no stats.
		/// </summary>
		public virtual   void mod(global::evtedor.battle.UnitStats stats, int power) {
		}
		
		
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1670689663:
				{
					this.unitId = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				case 665989475:
				{
					this.@global = global::haxe.lang.Runtime.toBool(value);
					return value;
				}
				
				
				case 1158363130:
				{
					this.hero = global::haxe.lang.Runtime.toBool(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1670689663:
				{
					return this.unitId;
				}
				
				
				case 665989475:
				{
					return this.@global;
				}
				
				
				case 1158363130:
				{
					return this.hero;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("hero");
			baseArr.push("global");
			baseArr.push("unitId");
			base.__hx_getFields(baseArr);
		}
		
		
	}
}
