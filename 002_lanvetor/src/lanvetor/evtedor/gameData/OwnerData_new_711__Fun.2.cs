/*
 * Wraps a one-argument function that builds a new Statue from its argument. The invoke override
 * passes the object argument, or the boxed double when the object slot holds Runtime.undefined, on
 * to Delegate.
 */
using System;

namespace lanvetor.evtedor.gameData {
    public class OwnerData_new_711__Fun : haxe.lang.Function {
        public static lanvetor.evtedor.gameData.OwnerData_new_711__Fun __hx_current;
        public OwnerData_new_711__Fun() : base(1, 0) {
        }
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
            return ((lanvetor.evtedor.gameData.OwnerData_new_711__Fun) (this) ).Delegate((__fn_dyn1 == haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : ((object) (__fn_dyn1))));
        }
        
		/// <returns>
        /// Statue
        /// </returns>
		public lanvetor.evtedor.gameData.Statue Delegate(object v4) {
            return new lanvetor.evtedor.gameData.Statue(v4);
        }
    }
}
