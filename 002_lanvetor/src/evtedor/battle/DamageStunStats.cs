using System;
namespace evtedor.battle{
	public class DamageStunStats : global::haxe.lang.HxObject {
		/// <summary>
		/// Skips initialization, so chance and duration stay 0.
		/// </summary>
		public DamageStunStats(global::haxe.lang.EmptyObject empty) {
		}
		public DamageStunStats(int chance, int duration) {
			unchecked {
				global::evtedor.battle.DamageStunStats.__hx_ctor_evtedor_battle_DamageStunStats(this, chance, duration);
			}
		}
		/// <summary>
		/// Copies the two arguments as given, with no checks on range or sign.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_DamageStunStats(global::evtedor.battle.DamageStunStats __hx_this, int chance, int duration) {
			unchecked {
				__hx_this.chance = chance;
				__hx_this.duration = duration;
			}
		}
		public int chance;
		public int duration;
		/// <summary>
		/// Setting duration to 3.5 stores 3 and returns 3.5, because the cast truncates.
		/// </summary>
		public override   double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				switch (hash) {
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
		/// Returns the boxed argument, not the converted int.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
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
		
		
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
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
		/// Both fields are ints, so widening them to double loses nothing.
		/// </summary>
		public override   double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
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
		/// Pushes duration, then chance, then the base's names.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				baseArr.push("duration");
				baseArr.push("chance");
				{
					base.__hx_getFields(baseArr);
				}
				
			}
		}
		
		
	}
}
