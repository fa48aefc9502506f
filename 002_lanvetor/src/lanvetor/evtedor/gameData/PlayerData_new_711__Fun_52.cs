/*
 * Value converter for the dictionary built in Fun_51: turns a dynamic value into an int with
 * Runtime.toInt and returns it on the float-typed invoke path.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_52 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_52() : base(1, 1) {

		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v9 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1));
			return ((double) (this.Delegate(v9)) );
		}


		public int Delegate(object v20) {
			return ((int) (global::haxe.lang.Runtime.toInt(v20)) );
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_52 __hx_current;

	}
}
