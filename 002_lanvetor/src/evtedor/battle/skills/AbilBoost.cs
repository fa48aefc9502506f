/*
 * Adds a power value to ability stats held in an attacker's modifiers. applyAttacker chooses the
 * targets: every AbilStats in mods.abils when abil is null, or only the entry keyed by abil. It
 * passes each target to mod together with power. mod is empty here, so subclasses override it to
 * decide which boost field changes, while this class decides which abilities are hit. The
 * remaining members expose abil, mod and applyAttacker to Haxe's dynamic field access by hashed
 * name.
 */
using System;
namespace evtedor.battle.skills{
	public class AbilBoost : global::evtedor.battle.skills.SkillEffectDef {
		/// <summary>
		/// Key into mods.abils naming the single ability to boost; null means every ability in the
		/// map is boosted.
		/// </summary>
		public   string abil;
		
		public    AbilBoost(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    AbilBoost() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.AbilBoost.__hx_ctor_evtedor_battle_skills_AbilBoost(this);
		}
		
		
		/// <summary>
		/// Sets abil to null before the base constructor runs, so a default-built boost targets all
		/// abilities until abil is assigned.
		/// </summary>
		protected static   void __hx_ctor_evtedor_battle_skills_AbilBoost(global::evtedor.battle.skills.AbilBoost __hx_this) {
			__hx_this.abil = default(string);
			global::evtedor.battle.skills.SkillEffectDef.__hx_ctor_evtedor_battle_skills_SkillEffectDef(__hx_this);
		}
		
		
		public override   void applyAttacker(int squadId, int power, global::evtedor.battle.AttackerMods mods) {
			if (( this.abil == null )) {
				// With a null abil, walks every value of the map through hasNext and next called
				// by name, so each AbilStats receives the same power once.
				object iterator = new global::haxe.ds._StringMap.StringMapValueIterator(mods.abils);
				while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(iterator, "hasNext", 407283053, ((object[]) (null) )))) {
					this.mod(((global::evtedor.battle.AbilStats) (global::haxe.lang.Runtime.callField(iterator, "next", 1224901875, ((object[]) (null) ))) ), power);
				}
				
			}
			else {
				// A named ability that is not in the map is skipped silently, with no error.
				global::evtedor.battle.AbilStats a = ((global::evtedor.battle.AbilStats) (mods.abils.@get(this.abil)) );
				if (( a != null )) {
					this.mod(a, power);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Empty hook; without an override, applyAttacker selects abilities but changes nothing.
		/// </summary>
		public virtual   void mod(global::evtedor.battle.AbilStats stats, int power) {
		}
		
		
		
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1080584964:
				{
					this.abil = global::haxe.lang.Runtime.toString(value);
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
				case 5445314:
				{
					return new global::haxe.lang.Closure(this, "mod"
						, 5445314);
				}
				
				
				case 1091712451:
				{
					return new global::haxe.lang.Closure(this, "applyAttacker"
						, 1091712451);
				}
				
				
				case 1080584964:
				{
					return this.abil;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override   object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 1091712451:
				{
					// applyAttacker is routed through the runtime's slow call path instead of a
					// direct typed call.
					return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
				}
				
				
				case 5445314:
				{
					this.mod(((global::evtedor.battle.AbilStats) (dynargs[0]) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		public override   void __hx_getFields(global::haxe.root.Array baseArr) {
			// Adds abil ahead of the base fields so field enumeration reports it.
			baseArr.push("abil");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
		
	}
}
