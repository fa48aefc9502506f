/*
 * Value converter for the inner dictionaries built in Fun_78: turns each dynamic value into an int
 * with Runtime.toInt and returns it as a double on the float invoke path.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_79 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_79() : base(1, 1) {

		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v7 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1));
			return ((double) (this.Delegate(v7)) );
		}


		public int Delegate(object v7) {
			return ((int) (global::haxe.lang.Runtime.toInt(v7)) );
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_79 __hx_current;

	}
}
