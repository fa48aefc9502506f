/*
 * Armor skill that takes its damage source from a unit definition. applyDefender looks up unitId
 * in State.instance.defs.units and, when found, passes that unit's damageSource to
 * DamageSourceArmorSkill.apply along with position, radius and power. The two-argument constructor
 * fixes both the unit to look up and the building filter.
 */
using System;
namespace evtedor.battle.skills{
	public class RangeUnitArmorSkill : global::evtedor.battle.skills.DamageSourceArmorSkill {
		/// <summary>
		/// Key into State.instance.defs.units; its damageSource selects which armor modifier entry
		/// is changed.
		/// </summary>
		public   string unitId;
		
		public    RangeUnitArmorSkill(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    RangeUnitArmorSkill(string unitId, string defId) : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.RangeUnitArmorSkill.__hx_ctor_evtedor_battle_skills_RangeUnitArmorSkill(this, unitId, defId);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_RangeUnitArmorSkill(global::evtedor.battle.skills.RangeUnitArmorSkill __hx_this, string unitId, string defId) {
			// The base constructor runs first, and then both ids are assigned; a null defId lets
			// the callback match every building.
			global::evtedor.battle.skills.DamageSourceArmorSkill.__hx_ctor_evtedor_battle_skills_DamageSourceArmorSkill(__hx_this);
			__hx_this.unitId = unitId;
			__hx_this.defId = defId;
		}
		
		
		public override   void applyDefender(int posX, int posY, int radius, int power) {
			global::evtedor.battle.UnitDef unitDef = ((global::evtedor.battle.UnitDef) (((global::haxe.ds.StringMap) (((object) (global::evtedor.battle.State.@instance.defs.units) ))).@get(this.unitId)) );
			// An unknown unitId does nothing and raises no error.
			if (( unitDef != null )) {
				this.apply(posX, posY, radius, power, unitDef.damageSource);
			}
			
		}
		
		
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1670689663:
				{
					// A dynamic write converts the value to a string before storing it as the
					// lookup key.
					this.unitId = global::haxe.lang.Runtime.toString(value);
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
				case 952296625:
				{
					return new global::haxe.lang.Closure(this, "applyDefender"
						, 952296625);
				}
				
				
				case 1670689663:
				{
					return this.unitId;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override   void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("unitId");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
		
	}
}
