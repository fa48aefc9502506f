/*
 * Armor skill that takes its damage source from an action definition. applyDefender looks up
 * actionId in State.instance.defs.actions and, when found, passes that action's damageSource to
 * DamageSourceArmorSkill.apply along with position, radius and power. The two-argument constructor
 * fixes both the action to look up and the building filter.
 */
using System;
namespace evtedor.battle.skills{
	public class RangeActionArmorSkill : global::evtedor.battle.skills.DamageSourceArmorSkill {
		/// <summary>
		/// Key into State.instance.defs.actions; its damageSource selects which armor modifier
		/// entry is changed.
		/// </summary>
		public   string actionId;
		
		public    RangeActionArmorSkill(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    RangeActionArmorSkill(string actionId, string defId) : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.RangeActionArmorSkill.__hx_ctor_evtedor_battle_skills_RangeActionArmorSkill(this, actionId, defId);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_RangeActionArmorSkill(global::evtedor.battle.skills.RangeActionArmorSkill __hx_this, string actionId, string defId) {
			// The base constructor runs first, and then both ids are assigned; a null defId lets
			// the callback match every building.
			global::evtedor.battle.skills.DamageSourceArmorSkill.__hx_ctor_evtedor_battle_skills_DamageSourceArmorSkill(__hx_this);
			__hx_this.actionId = actionId;
			__hx_this.defId = defId;
		}
		
		
		public override   void applyDefender(int posX, int posY, int radius, int power) {
			global::evtedor.battle.ActionDef action = ((global::evtedor.battle.ActionDef) (((global::haxe.ds.StringMap) (((object) (global::evtedor.battle.State.@instance.defs.actions) ))).@get(this.actionId)) );
			// An unknown actionId does nothing and raises no error.
			if (( action != null )) {
				this.apply(posX, posY, radius, power, action.damageSource);
			}
			
		}
		
		
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1628788017:
				{
					// A dynamic write converts the value to a string before storing it as the
					// lookup key.
					this.actionId = global::haxe.lang.Runtime.toString(value);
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
				
				
				case 1628788017:
				{
					return this.actionId;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override   void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("actionId");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
		
	}
}
