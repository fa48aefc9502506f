using System;
namespace evtedor.battle{
	public class DamageMissChanceStats : global::haxe.lang.HxObject {
		/// <summary>
		/// Leaves all three fields at 0.
		/// </summary>
		public DamageMissChanceStats(global::haxe.lang.EmptyObject empty) {
		}
		public DamageMissChanceStats(int chance, int percent, int duration) {
			unchecked {
				global::evtedor.battle.DamageMissChanceStats.__hx_ctor_evtedor_battle_DamageMissChanceStats(this, chance, percent, duration);
			}
		}
		/// <summary>
		/// Protected static so a subclass constructor can reuse it; it stores the values without
		/// validation.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_DamageMissChanceStats(global::evtedor.battle.DamageMissChanceStats __hx_this, int chance, int percent, int duration) {
			unchecked {
				__hx_this.chance = chance;
				__hx_this.percent = percent;
				__hx_this.duration = duration;
			}
		}
		public int chance;
		public int percent;
		public int duration;
		/// <summary>
		/// Truncates toward zero: a percent of 12.7 stores 12, while 12.7 is what the method
		/// returns.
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
		/// Same three cases as the double setter, but Runtime.toInt converts the boxed value.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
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
		
		
		/// <summary>
		/// Boxes the int field; unknown hashes go to the base with all flags passed through.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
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
		/// Lists the three names ahead of the base's.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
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
