/*
 * Converts one resourceLimits value to an int with Runtime.toInt when the OwnerData constructor
 * builds that map.
 */
namespace lanvetor.evtedor.gameData {
	using System;
	using haxe.lang;
	
	public class OwnerData_new_711__Fun_1 : global::haxe.lang.Function {
		/// <summary>
		/// Base arguments 1 and 1 go with overriding __hx_invoke1_f rather than __hx_invoke1_o.
		/// </summary>
		public    OwnerData_new_711__Fun_1() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_1 __hx_current;
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
			object v3 = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			// The int result is widened to double for this invoke path, so 7 returns as 7.0.
			return ((double) (((int) (((object) (this.Delegate(((object) (v3) ))) )) )) );
			}
		}
		
		
		public  int Delegate(object v3) {
			unchecked {
			return global::haxe.lang.Runtime.toInt(v3);
			}
		}

	}
}
