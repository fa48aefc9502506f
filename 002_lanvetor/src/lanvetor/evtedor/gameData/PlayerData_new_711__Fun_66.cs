/*
 * Parses one text argument into an int. Std.parseInt reads the string and gives null for text that
 * is not a number, and Runtime.toInt narrows the nullable result.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_66 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_66() : base(1, 1) {

		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string v5 = ((__fn_dyn1 == Runtime.undefined) ? (Runtime.toString( ((object) (__fn_float1) ))) : (Runtime.toString(__fn_dyn1)));
			return ((double) (this.Delegate(v5)) );
		}


		public int Delegate(string k13) {
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k13));
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_66 __hx_current;

	}
}
