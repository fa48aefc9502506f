/*
 * Supplies the value function for a resources dictionary rebuilt by Player.Dispatch. Delegate
 * returns Runtime.toInt of its argument, which the invoke override takes from the double slot when
 * the object slot is Runtime.undefined.
 */
using System;

namespace lanvetor.evtedor.gameData {
    public class Player_Dispatch_711__Fun : haxe.lang.Function {
        public static lanvetor.evtedor.gameData.Player_Dispatch_711__Fun __hx_current;
        public Player_Dispatch_711__Fun() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            return ((lanvetor.evtedor.gameData.Player_Dispatch_711__Fun) (this) ).Delegate((__fn_dyn1 == haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : ((object) (__fn_dyn1))));
        }
        
		/// <returns>
        /// int
        /// </returns>
		public int Delegate(object v) {
            return global::haxe.lang.Runtime.toInt(v);
        }
    }
}
