using System;
namespace evtedor.battle{
	public class DamageAttackSlowStats : global::haxe.lang.HxObject {
		public DamageAttackSlowStats(global::haxe.lang.EmptyObject empty) {
		}
		public DamageAttackSlowStats(int chance, int percent, int duration, bool stackable) {
			unchecked {
				global::evtedor.battle.DamageAttackSlowStats.__hx_ctor_evtedor_battle_DamageAttackSlowStats(this, chance, percent, duration, stackable);
			}
		}
		protected static void __hx_ctor_evtedor_battle_DamageAttackSlowStats(global::evtedor.battle.DamageAttackSlowStats __hx_this, int chance, int percent, int duration, bool stackable) {
			unchecked {
				__hx_this.chance = chance;
				__hx_this.percent = percent;
				__hx_this.duration = duration;
				__hx_this.stackable = stackable;
			}
		}
		
		/// <summary>
		/// Static and shared by all instances; it stays null until the first
		/// getEffectSourceForUnitType call creates it.
		/// </summary>
		public static global::haxe.ds.StringMap<object> effectSources;
		/// <summary>
		/// Example: if nextId is 7, a first call with key "a" stores and returns 7 and leaves the
		/// counter at 8. Any later call with "a" returns 7 without touching the counter.
		/// </summary>
		public static   int getEffectSourceForUnitType(string def) {
			unchecked {
				if (( global::evtedor.battle.DamageAttackSlowStats.effectSources == null )) {
					global::evtedor.battle.DamageAttackSlowStats.effectSources = new global::haxe.ds.StringMap<object>();
				}
				
				object result = global::evtedor.battle.DamageAttackSlowStats.effectSources.get(def);
				if (( result == null )) {
					// Post-increment takes the current counter value and then advances it, so each
					// new key uses up exactly one id.
					int effectSource = global::evtedor.battle.effects._EffectSourceId.EffectSourceId_Impl_.nextId++;
					global::evtedor.battle.DamageAttackSlowStats.effectSources.set(def, effectSource);
					result = effectSource;
				}
				
				// The map holds boxed ints, so toInt unboxes either the cached id or the one just
				// assigned.
				return global::haxe.lang.Runtime.toInt(result);
			}
		}
		
		
		public int chance;
		public int percent;
		public int duration;
		public bool stackable;
		/// <summary>
		/// stackable has no case here, so a double write for it goes to the base; the other three
		/// values are truncated toward zero.
		/// </summary>
		public override   double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 344854356:
					{
						this.duration = ((int) (value) );
						return value;
					}
					
					
					case 2027596485:
					{
						this.percent = ((int) (value) );
						return value;
					}
					
					
					case 930254324:
					{
						this.chance = ((int) (value) );
						return value;
					}
					
					
					default:
					{
						return base.__hx_setField_f(field, hash, value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Only this object path can set stackable, converting the value with Runtime.toBool.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1619859682:
					{
						this.stackable = global::haxe.lang.Runtime.toBool(value);
						return value;
					}
					
					
					case 344854356:
					{
						this.duration = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						return value;
					}
					
					
					case 2027596485:
					{
						this.percent = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						return value;
					}
					
					
					case 930254324:
					{
						this.chance = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						return value;
					}
					
					
					default:
					{
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1619859682:
					{
						return this.stackable;
					}
					
					
					case 344854356:
					{
						return this.duration;
					}
					
					
					case 2027596485:
					{
						return this.percent;
					}
					
					
					case 930254324:
					{
						return this.chance;
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// stackable is absent here too, so a double read of it falls through to HxObject.
		/// </summary>
		public override   double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 344854356:
					{
						return ((double) (this.duration) );
					}
					
					
					case 2027596485:
					{
						return ((double) (this.percent) );
					}
					
					
					case 930254324:
					{
						return ((double) (this.chance) );
					}
					
					
					default:
					{
						return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Pushes four names, this class's first, then whatever the base adds.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				baseArr.push("stackable");
				baseArr.push("duration");
				baseArr.push("percent");
				baseArr.push("chance");
				{
					base.__hx_getFields(baseArr);
				}
				
			}
		}
		
		
	}
}
