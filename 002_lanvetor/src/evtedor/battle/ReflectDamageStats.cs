using System;
namespace evtedor.battle{
	public class ReflectDamageStats : global::haxe.lang.HxObject {
		/// <summary>
		/// Both fields start at 0.
		/// </summary>
		public ReflectDamageStats(global::haxe.lang.EmptyObject empty) {
		}
		public ReflectDamageStats(int chance, int percent) {
			unchecked {
				global::evtedor.battle.ReflectDamageStats.__hx_ctor_evtedor_battle_ReflectDamageStats(this, chance, percent);
			}
		}
		/// <summary>
		/// Assigns chance and percent as passed, without clamping.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_ReflectDamageStats(global::evtedor.battle.ReflectDamageStats __hx_this, int chance, int percent) {
			unchecked {
				__hx_this.chance = chance;
				__hx_this.percent = percent;
			}
		}
		public int chance;
		public int percent;
		/// <summary>
		/// Truncation applies here: 99.9 is stored as 99, and 99.9 is returned.
		/// </summary>
		public override   double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				switch (hash) {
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
		/// Converts the value with Runtime.toInt and returns the original boxed value.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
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
		
		
		/// <summary>
		/// Returns the ints boxed; other hashes get base handling with the caller's flags.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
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
		
		
		public override   double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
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
		/// Pushes this class's two names first, then the base's.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				baseArr.push("percent");
				baseArr.push("chance");
				{
					base.__hx_getFields(baseArr);
				}
				
			}
		}
		
		
	}
}
