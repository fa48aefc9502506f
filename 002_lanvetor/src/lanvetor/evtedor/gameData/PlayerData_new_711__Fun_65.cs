/*
 * Key converter for the dictionary built in Fun_63: the text key goes through Std.parseInt and
 * then Runtime.toInt, so "7" yields 7, returned on the float-typed invoke path.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_65 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_65() : base(1, 1) {

		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string v8 = ((__fn_dyn1 == Runtime.undefined) ? (Runtime.toString( ((object) (__fn_float1) ))) : (Runtime.toString(__fn_dyn1)));
			return ((double) (this.Delegate(v8)) );
		}


		public int Delegate(string k14) {
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k14));
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_65 __hx_current;

	}
}
