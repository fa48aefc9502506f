/*
 * Key converter for the dictionary built in Fun_67: keys are already text, so the string produced
 * by Runtime.toString is returned unchanged.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_69 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_69() : base(1, 0) {

		}

		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string v3 = ((__fn_dyn1 == Runtime.undefined) ? (Runtime.toString( ((object) (__fn_float1) ))) : (Runtime.toString(__fn_dyn1)));
			return this.Delegate(v3);
		}


		public string Delegate(string k12) {
			return k12;
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_69 __hx_current;

	}
}
