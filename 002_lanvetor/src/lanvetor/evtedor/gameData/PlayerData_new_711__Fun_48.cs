/*
 * Returns its single argument as a string: the invoke wrapper turns it into text with
 * Runtime.toString, and Delegate passes that text back unchanged.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_48 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_48() : base(1, 0) {

		}

		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// A numeric argument sits in __fn_float1 when __fn_dyn1 is Runtime.undefined, and it
			// is turned into a string from there.
			string v5 = ((__fn_dyn1 == Runtime.undefined) ? (Runtime.toString( ((object) (__fn_float1) ))) : (Runtime.toString(__fn_dyn1)));
			return this.Delegate(v5);
		}


		public string Delegate(string k22) {
			return k22;
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_48 __hx_current;

	}
}
