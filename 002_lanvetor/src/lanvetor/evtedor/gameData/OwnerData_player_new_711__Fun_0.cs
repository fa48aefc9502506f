/*
 * Supplies the identity key function for the resources dictionary built in the OwnerData_player
 * constructor. One instance is cached in __hx_current and reused, and Delegate returns the string
 * it is given.
 */
using System;

namespace lanvetor.evtedor.gameData {
    public class OwnerData_player_new_711__Fun_0 : haxe.lang.Function {
        public static lanvetor.evtedor.gameData.OwnerData_player_new_711__Fun_0 __hx_current;
        public OwnerData_player_new_711__Fun_0() : base(1, 0) {
        }
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
            return this.Delegate((__fn_dyn1 == haxe.lang.Runtime.undefined ? global::haxe.lang.Runtime.toString(((object) (__fn_float1))) : global::haxe.lang.Runtime.toString(((object) (__fn_dyn1)))));
        }
        
		/// <returns>
        /// string
        /// </returns>
		public string Delegate(string k) {
            return k;
        }
    }
}
