using System;
namespace evtedor.battle{
	public class EvasionStats : global::haxe.lang.HxObject {
		/// <summary>
		/// No initializer runs, so both fields are 0.
		/// </summary>
		public EvasionStats(global::haxe.lang.EmptyObject empty) {
		}
		public EvasionStats(int chance, int percent) {
			unchecked {
				global::evtedor.battle.EvasionStats.__hx_ctor_evtedor_battle_EvasionStats(this, chance, percent);
			}
		}
		/// <summary>
		/// Protected static helper used by the public constructor; it assigns the arguments
		/// unchanged.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_EvasionStats(global::evtedor.battle.EvasionStats __hx_this, int chance, int percent) {
			unchecked {
				__hx_this.chance = chance;
				__hx_this.percent = percent;
			}
		}
		public int chance;
		public int percent;
		/// <summary>
		/// A value of -0.5 truncates to 0, and the original -0.5 is what the method returns.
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
		/// Runtime.toInt does the conversion here in place of a plain cast.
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
		/// Names are pushed before the base call, so percent and chance lead the list.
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
