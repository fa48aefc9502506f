/*
 * Parses one text argument into an int. Std.parseInt reads the string, so "15" yields 15, and
 * Runtime.toInt narrows the nullable result before it is widened to a double.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_88 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_88() : base(1, 1) {

		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string v3 = ((__fn_dyn1 == Runtime.undefined) ? (Runtime.toString( ((object) (__fn_float1) ))) : (Runtime.toString(__fn_dyn1)));
			return ((double) (this.Delegate(v3)) );
		}


		public int Delegate(string k2) {
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k2));
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_88 __hx_current;

	}
}
