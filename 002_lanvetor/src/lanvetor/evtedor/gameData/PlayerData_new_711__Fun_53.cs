/*
 * Key converter for the dictionary built in Fun_51: parses text with Std.parseInt, so a key of
 * "42" yields 42, and Runtime.toInt then narrows the nullable result to an int.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_53 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_53() : base(1, 1) {

		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string v10 = ((__fn_dyn1 == Runtime.undefined) ? (Runtime.toString( ((object) (__fn_float1) ))) : (Runtime.toString(__fn_dyn1)));
			return ((double) (this.Delegate(v10)) );
		}


		public int Delegate(string k20) {
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k20));
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_53 __hx_current;

	}
}
