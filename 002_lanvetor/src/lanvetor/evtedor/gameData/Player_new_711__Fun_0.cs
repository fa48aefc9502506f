/*
 * Supplies the key function for the resources dictionary in the Player constructor. It is cached
 * in __hx_current after first use, and its Delegate returns the given string, so keys pass through
 * unchanged.
 */
using System;

namespace lanvetor.evtedor.gameData {
    public class Player_new_711__Fun_0 : haxe.lang.Function {
        public static lanvetor.evtedor.gameData.Player_new_711__Fun_0 __hx_current;
        public Player_new_711__Fun_0() : base(1, 0) {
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
