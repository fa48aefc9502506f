/*
 * Adds a per-damage-source modifier to the armor of buildings around a point. apply computes the
 * squared radii and runs the State object query with DamageSourceArmorSkill_apply_166__Fun. That
 * callback keeps only Building instances that match defId and accumulates power into
 * armor.damageSourceModifiers under the given damage source. Subclasses call apply from
 * applyDefender after looking up the damage source in a definition table. The constructor here
 * leaves defId at its default, and a null defId matches every building.
 */
using System;
namespace evtedor.battle.skills{
	public class DamageSourceArmorSkill : global::evtedor.battle.skills.SkillEffectDef, global::haxe.lang.IHxObject, global::evtedor.battle.skills.RangeSkill {
		/// <summary>
		/// Optional building definition filter; null matches any building.
		/// </summary>
		public   string defId;
		
		public    DamageSourceArmorSkill(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    DamageSourceArmorSkill() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.DamageSourceArmorSkill.__hx_ctor_evtedor_battle_skills_DamageSourceArmorSkill(this);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_DamageSourceArmorSkill(global::evtedor.battle.skills.DamageSourceArmorSkill __hx_this) {
			global::evtedor.battle.skills.SkillEffectDef.__hx_ctor_evtedor_battle_skills_SkillEffectDef(__hx_this);
		}
		
		
		/// <summary>
		/// A null defId accepts every id; otherwise only an exact match passes.
		/// </summary>
		public   bool isApplicableBuildingDefId(string defId) {
			if (( this.defId != default(string) )) {
				return ( this.defId == defId );
			}
			else {
				return true;
			}
			
		}
		
		
		/// <summary>
		/// Requires State.instance. For example, radius 5 gives queryRangeSq 169 and testRangeSq
		/// 25; only the callback's box-distance check against 25 decides which buildings change.
		/// </summary>
		public virtual   void apply(int posX, int posY, int radius, int power, int damageSource) {
			global::evtedor.battle.skills.DamageSourceArmorSkill _gthis = this;
			int queryRadiusMax = ( radius + 8 );
			int queryRangeSq = ( queryRadiusMax * queryRadiusMax );
			int testRangeSq = ( radius * radius );
			global::evtedor.battle.State.@instance.objects.query(posX, posY, queryRangeSq, new global::evtedor.battle.skills.DamageSourceArmorSkill_apply_166__Fun(testRangeSq, queryRangeSq, power, posY, posX, damageSource, _gthis), null);
		}
		
		
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1461859584:
				{
					this.defId = global::haxe.lang.Runtime.toString(value);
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
				case 607880558:
				{
					return new global::haxe.lang.Closure(this, "apply"
						, 607880558);
				}
				
				
				case 2085660227:
				{
					return new global::haxe.lang.Closure(this, "isApplicableBuildingDefId"
						, 2085660227);
				}
				
				
				case 1461859584:
				{
					return this.defId;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override   object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 607880558:
				{
					// A dynamic call converts each of the five arguments with toInt, in the order
					// posX, posY, radius, power, damageSource.
					this.apply(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[2])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[3])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[4])) ));
					break;
				}
				
				
				case 2085660227:
				{
					return this.isApplicableBuildingDefId(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		public override   void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("defId");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
		
	}
}
