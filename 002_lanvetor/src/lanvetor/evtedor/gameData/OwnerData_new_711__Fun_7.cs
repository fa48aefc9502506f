/*
 * Keeps inner clanPerksTrees keys as strings for dictionaries built by OwnerData_new_711__Fun_5;
 * Delegate returns its argument unchanged.
 */
namespace lanvetor.evtedor.gameData {
	using System;
	using haxe.lang;
	
	public class OwnerData_new_711__Fun_7 : global::haxe.lang.Function {
		public    OwnerData_new_711__Fun_7() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_7 __hx_current;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
			// A double-valued key, marked by an undefined dynamic argument, is stringified from
			// the number, else from the dynamic argument.
			string k1 = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return ((object) (this.Delegate(k1)) );
			}
		}
		
		
		public  string Delegate(string k1) {
			unchecked {
			return ((global::System.String) (((object) (k1) )) );
			}
		}

	}
}
