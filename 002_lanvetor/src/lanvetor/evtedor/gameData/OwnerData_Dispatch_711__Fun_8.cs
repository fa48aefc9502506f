/*
 * Keeps outer clanPerksTrees keys as strings when OwnerData.Dispatch rebuilds that map; Delegate
 * returns its argument unchanged.
 */
namespace lanvetor.evtedor.gameData {
	using System;
	using haxe.lang;
	
	public class OwnerData_Dispatch_711__Fun_8 : global::haxe.lang.Function {
		public    OwnerData_Dispatch_711__Fun_8() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_8 __hx_current;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
			// When the dynamic argument is undefined, the key arrived as a double and is
			// stringified from that number.
			string k = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return ((object) (this.Delegate(k)) );
			}
		}
		
		
		public  string Delegate(string k) {
			unchecked {
			return ((global::System.String) (((object) (k) )) );
			}
		}

	}
}
