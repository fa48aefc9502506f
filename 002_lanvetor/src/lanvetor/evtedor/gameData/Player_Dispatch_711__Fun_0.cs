/*
 * Supplies the key function for a resources dictionary rebuilt by Player.Dispatch. The invoke
 * override converts its argument to a string, using the double slot when the object slot is
 * Runtime.undefined, and Delegate returns it unchanged.
 */
using System;

namespace lanvetor.evtedor.gameData {
    public class Player_Dispatch_711__Fun_0 : haxe.lang.Function {
        public static lanvetor.evtedor.gameData.Player_Dispatch_711__Fun_0 __hx_current;
        public Player_Dispatch_711__Fun_0() : base(1, 0) {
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
