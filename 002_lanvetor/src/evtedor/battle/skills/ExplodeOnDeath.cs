/*
 * Gives a hero a death explosion. init rescales the configured range, and applySelf copies that
 * range and the power onto the hero's stats as explosion range and damage. init must run after
 * range is set and before applySelf, because applySelf uses whatever range holds at that moment.
 * Calling init twice rescales twice.
 */
using System;
using evtedor.battle.entities;
namespace evtedor.battle.skills{
	public class ExplodeOnDeath : global::evtedor.battle.skills.SkillEffectDef {
		/// <summary>
		/// Holds the configured value until init rescales it by 8/100 in integer arithmetic.
		/// </summary>
		public   int range;
		
		public    ExplodeOnDeath(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public    ExplodeOnDeath() : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.skills.ExplodeOnDeath.__hx_ctor_evtedor_battle_skills_ExplodeOnDeath(this);
		}
		
		
		protected static   void __hx_ctor_evtedor_battle_skills_ExplodeOnDeath(global::evtedor.battle.skills.ExplodeOnDeath __hx_this) {
			// Default applied before the base constructor runs.
			__hx_this.range = 3;
			global::evtedor.battle.skills.SkillEffectDef.__hx_ctor_evtedor_battle_skills_SkillEffectDef(__hx_this);
		}
		
		
		public override   void init(string name, global::evtedor.battle.Defs defs) {
			// Integer scaling truncates: 150 becomes 1200/100 = 12, 50 becomes 4, and the default
			// 3 becomes 24/100 = 0.
			this.range = ( ( this.range * 8 ) / 100 );
		}
		
		
		public override   void applySelf(global::evtedor.battle.entities.Unit hero, int power) {
			// Both stats are overwritten rather than added to, so the last applied effect decides
			// the explosion.
			hero.stats.deathExplosionRange = this.range;
			hero.stats.deathExplosionDamage = power;
		}
		
		
		public override   double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 1679795645:
				{
					// The float setter truncates toward zero when casting to int, so 2.9 stores 2.
					this.range = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1679795645:
				{
					this.range = ((int) (global::haxe.lang.Runtime.toInt(value)) );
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
				case 908037146:
				{
					return new global::haxe.lang.Closure(this, "applySelf"
						, 908037146);
				}
				
				
				case 1679795645:
				{
					return this.range;
				}
				
				
				case 1169898256:
				{
					return new global::haxe.lang.Closure(this, "init"
						, 1169898256);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override   double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 1679795645:
				{
					return ((double) (this.range) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		public override   void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("range");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
		
	}
}
