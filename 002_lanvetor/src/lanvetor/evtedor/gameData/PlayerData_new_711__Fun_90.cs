/*
 * Returns its argument as text, unchanged. Runtime.toString in the invoke wrapper makes the
 * string, and Delegate passes it straight back.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_90 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_90() : base(1, 0) {

		}

		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string v8 = ((__fn_dyn1 == Runtime.undefined) ? (Runtime.toString( ((object) (__fn_float1) ))) : (Runtime.toString(__fn_dyn1)));
			return this.Delegate(v8);
		}


		public string Delegate(string k1) {
			return k1;
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_90 __hx_current;

	}
}
