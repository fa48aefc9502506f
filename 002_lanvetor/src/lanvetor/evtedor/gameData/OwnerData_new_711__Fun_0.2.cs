/*
 * Wraps an identity function on strings. Invoking it converts the argument to a string, taking the
 * double slot when the object slot is Runtime.undefined, and Delegate returns that same string
 * unchanged.
 */
using System;

namespace lanvetor.evtedor.gameData {
    public class OwnerData_new_711__Fun_0 : haxe.lang.Function {
        public static lanvetor.evtedor.gameData.OwnerData_new_711__Fun_0 __hx_current;
        public OwnerData_new_711__Fun_0() : base(1, 0) {
        }
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
            return this.Delegate((__fn_dyn1 == haxe.lang.Runtime.undefined ? global::haxe.lang.Runtime.toString(((object) (__fn_float1))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1)))));
        }
        
		/// <returns>
        /// string
        /// </returns>
		public string Delegate(string k4) {
            return k4;
        }
    }
}
