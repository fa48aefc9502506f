/*
 * Wraps one dynamic argument in a new ResearchItem. The raw value is passed to its constructor
 * unchanged, and each call returns a fresh object.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_89 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_89() : base(1, 0) {

		}

		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Boxes __fn_float1 only when __fn_dyn1 is Runtime.undefined.
			object v7 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1));
			return this.Delegate(v7);
		}


		public global::lanvetor.evtedor.gameData.ResearchItem Delegate(object v1) {
			return new global::lanvetor.evtedor.gameData.ResearchItem(v1);
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_89 __hx_current;

	}
}
