/*
 * Turns a statues key into a string for OwnerData.Dispatch; Delegate returns the string it is
 * given.
 */
namespace lanvetor.evtedor.gameData {
	using System;
	using haxe.lang;
	
	public class OwnerData_Dispatch_711__Fun_0 : global::haxe.lang.Function {
		public    OwnerData_Dispatch_711__Fun_0() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_0 __hx_current;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
			// A key passed as a double, marked by an undefined dynamic argument, is stringified
			// from that number; otherwise the dynamic argument is stringified.
			string k4 = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return ((object) (this.Delegate(k4)) );
			}
		}
		
		
		public  string Delegate(string k4) {
			unchecked {
			return ((global::System.String) (((object) (k4) )) );
			}
		}

	}
}
