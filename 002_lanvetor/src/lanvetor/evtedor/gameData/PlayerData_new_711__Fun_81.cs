/*
 * Key converter for the outer dictionary built in Fun_77: Std.parseInt reads the text key, so "3"
 * gives 3, and Runtime.toInt narrows the nullable result to an int.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_81 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_81() : base(1, 1) {

		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string v8 = ((__fn_dyn1 == Runtime.undefined) ? (Runtime.toString( ((object) (__fn_float1) ))) : (Runtime.toString(__fn_dyn1)));
			return ((double) (this.Delegate(v8)) );
		}


		public int Delegate(string k6) {
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k6));
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_81 __hx_current;

	}
}
