/*
 * Holds five integer tuning values for a berserk effect and lets the Haxe runtime read and write
 * them by name. Callers build it through the five-argument constructor, which hands off to the
 * static initializer. Dynamic code goes through the four accessor overrides instead. Each override
 * picks a field by the precomputed name hash passed in and falls back to HxObject for any other
 * hash. __hx_getFields reports the same five names, so reflection sees the fields the accessors
 * serve.
 */
using System;
namespace evtedor.battle{
	public class BerserkStats : global::haxe.lang.HxObject {
		/// <summary>
		/// Runs no initializer, so every field stays 0 until something sets it.
		/// </summary>
		public BerserkStats(global::haxe.lang.EmptyObject empty) {
		}
		public BerserkStats(int chance, int duration, int attackSpeedAdd, int damageAdd, int maxStack) {
			unchecked {
				global::evtedor.battle.BerserkStats.__hx_ctor_evtedor_battle_BerserkStats(this, chance, duration, attackSpeedAdd, damageAdd, maxStack);
			}
		}
		/// <summary>
		/// Static and protected so a derived constructor can run the same assignments on its own
		/// instance; it only copies the arguments and checks no ranges.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_BerserkStats(global::evtedor.battle.BerserkStats __hx_this, int chance, int duration, int attackSpeedAdd, int damageAdd, int maxStack) {
			unchecked {
				__hx_this.chance = chance;
				__hx_this.duration = duration;
				__hx_this.attackSpeedAdd = attackSpeedAdd;
				__hx_this.damageAdd = damageAdd;
				__hx_this.maxStack = maxStack;
			}
		}
		public int chance;
		public int duration;
		public int attackSpeedAdd;
		public int damageAdd;
		public int maxStack;
		/// <summary>
		/// The double is truncated toward zero before it is stored, yet the original is returned:
		/// setting maxStack to 2.9 stores 2 and returns 2.9.
		/// </summary>
		public override   double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 774420996:
					{
						this.maxStack = ((int) (value) );
						return value;
					}
					
					
					case 551930098:
					{
						this.damageAdd = ((int) (value) );
						return value;
					}
					
					
					case 237699266:
					{
						this.attackSpeedAdd = ((int) (value) );
						return value;
					}
					
					
					case 344854356:
					{
						this.duration = ((int) (value) );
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
		/// Converts the boxed value with Runtime.toInt and returns the boxed input unchanged, so
		/// callers get back what they passed rather than the stored int.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 774420996:
					{
						this.maxStack = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						return value;
					}
					
					
					case 551930098:
					{
						this.damageAdd = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						return value;
					}
					
					
					case 237699266:
					{
						this.attackSpeedAdd = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						return value;
					}
					
					
					case 344854356:
					{
						this.duration = ((int) (global::haxe.lang.Runtime.toInt(value)) );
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
		
		
		/// <summary>
		/// Returns the field boxed as an int; throwErrors, isCheck and handleProperties only matter
		/// in the base fallback.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 774420996:
					{
						return this.maxStack;
					}
					
					
					case 551930098:
					{
						return this.damageAdd;
					}
					
					
					case 237699266:
					{
						return this.attackSpeedAdd;
					}
					
					
					case 344854356:
					{
						return this.duration;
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
		/// Widens the int to double, which is exact for every int value.
		/// </summary>
		public override   double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 774420996:
					{
						return ((double) (this.maxStack) );
					}
					
					
					case 551930098:
					{
						return ((double) (this.damageAdd) );
					}
					
					
					case 237699266:
					{
						return ((double) (this.attackSpeedAdd) );
					}
					
					
					case 344854356:
					{
						return ((double) (this.duration) );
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
		/// Pushes this class's names before the base call, so they come ahead of any names HxObject
		/// adds.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				baseArr.push("maxStack");
				baseArr.push("damageAdd");
				baseArr.push("attackSpeedAdd");
				baseArr.push("duration");
				baseArr.push("chance");
				{
					base.__hx_getFields(baseArr);
				}
				
			}
		}
		
		
	}
}
