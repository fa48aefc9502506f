/*
 * Turns a heroes key string into an int for the OwnerData constructor, so heroes can be keyed by
 * number.
 */
namespace lanvetor.evtedor.gameData {
	using System;
	using haxe.lang;
	
	public class OwnerData_new_711__Fun_4 : global::haxe.lang.Function {
		public    OwnerData_new_711__Fun_4() : base(1, 1) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_4 __hx_current;
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
			string k2 = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return ((double) (((int) (this.Delegate(k2)) )) );
			}
		}
		
		
		public  int Delegate(string k2) {
			unchecked {
			// Std.parseInt reads the key's integer, so "12" gives 12, which the invoke path
			// returns as 12.0.
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k2));
			}
		}

	}
}
