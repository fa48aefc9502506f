/*
 * Converts values to int for the resources dictionary built in the OwnerData_player constructor.
 * Delegate applies Runtime.toInt, and the invoke override feeds it the double argument when the
 * object argument is Runtime.undefined.
 */
using System;

namespace lanvetor.evtedor.gameData {
    public class OwnerData_player_new_711__Fun : haxe.lang.Function {
        public static lanvetor.evtedor.gameData.OwnerData_player_new_711__Fun __hx_current;
        public OwnerData_player_new_711__Fun() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            return ((lanvetor.evtedor.gameData.OwnerData_player_new_711__Fun) (this) ).Delegate((__fn_dyn1 == haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : ((object) (__fn_dyn1))));
        }
        
		/// <returns>
        /// int
        /// </returns>
		public int Delegate(object v) {
            return global::haxe.lang.Runtime.toInt(v);
        }
    }
}
