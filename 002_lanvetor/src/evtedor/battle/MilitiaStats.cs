using System;
namespace evtedor.battle{
	public class MilitiaStats : global::haxe.lang.HxObject {
		/// <summary>
		/// Fields stay at their defaults: the ints are 0 and unitId is null.
		/// </summary>
		public MilitiaStats(global::haxe.lang.EmptyObject empty) {
		}
		public MilitiaStats(int healthTreshold, string unitId, int unitLevel, int unitCount) {
			unchecked {
				global::evtedor.battle.MilitiaStats.__hx_ctor_evtedor_battle_MilitiaStats(this, healthTreshold, unitId, unitLevel, unitCount);
			}
		}
		/// <summary>
		/// Copies the arguments verbatim; unitId may be null and no bounds are checked.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_MilitiaStats(global::evtedor.battle.MilitiaStats __hx_this, int healthTreshold, string unitId, int unitLevel, int unitCount) {
			unchecked {
				__hx_this.healthTreshold = healthTreshold;
				__hx_this.unitId = unitId;
				__hx_this.unitLevel = unitLevel;
				__hx_this.unitCount = unitCount;
			}
		}
		public int healthTreshold;
		public string unitId;
		public int unitLevel;
		public int unitCount;
		/// <summary>
		/// Handles only the three ints; a double write to unitId falls to the base.
		/// </summary>
		public override   double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1229343659:
					{
						this.unitCount = ((int) (value) );
						return value;
					}
					
					
					case 1900420192:
					{
						this.unitLevel = ((int) (value) );
						return value;
					}
					
					
					case 1574529383:
					{
						this.healthTreshold = ((int) (value) );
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
		/// Sets unitId through Runtime.toString and the ints through Runtime.toInt.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1229343659:
					{
						this.unitCount = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						return value;
					}
					
					
					case 1900420192:
					{
						this.unitLevel = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						return value;
					}
					
					
					case 1670689663:
					{
						this.unitId = global::haxe.lang.Runtime.toString(value);
						return value;
					}
					
					
					case 1574529383:
					{
						this.healthTreshold = ((int) (global::haxe.lang.Runtime.toInt(value)) );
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
		/// Returns unitId as the string reference and the ints boxed.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1229343659:
					{
						return this.unitCount;
					}
					
					
					case 1900420192:
					{
						return this.unitLevel;
					}
					
					
					case 1670689663:
					{
						return this.unitId;
					}
					
					
					case 1574529383:
					{
						return this.healthTreshold;
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Has no unitId case, so a double read of it goes to the base.
		/// </summary>
		public override   double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1229343659:
					{
						return ((double) (this.unitCount) );
					}
					
					
					case 1900420192:
					{
						return ((double) (this.unitLevel) );
					}
					
					
					case 1574529383:
					{
						return ((double) (this.healthTreshold) );
					}
					
					
					default:
					{
						return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Lists all four names, unitId included, even though the double accessors skip it.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				baseArr.push("unitCount");
				baseArr.push("unitLevel");
				baseArr.push("unitId");
				baseArr.push("healthTreshold");
				{
					base.__hx_getFields(baseArr);
				}
				
			}
		}
		
		
	}
}
