/*
 * Turns one dynamic argument into an int with Runtime.toInt, and the float-returning invoke entry
 * widens that int back to a double.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_49 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_49() : base(1, 1) {

		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// Picks the boxed __fn_float1 only when no dynamic value was supplied.
			object v3 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1));
			return ((double) (this.Delegate(v3)) );
		}


		public int Delegate(object v21) {
			return ((int) (global::haxe.lang.Runtime.toInt(v21)) );
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_49 __hx_current;

	}
}
