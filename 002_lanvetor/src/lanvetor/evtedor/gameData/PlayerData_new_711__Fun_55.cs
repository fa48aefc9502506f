/*
 * Turns one dynamic argument into its string form with Runtime.toString. Unlike the identity
 * converters, the conversion happens in Delegate and not in the invoke wrapper.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_55 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_55() : base(1, 0) {

		}

		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v7 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1));
			return this.Delegate(v7);
		}


		public string Delegate(object v18) {
			return Runtime.toString(v18);
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_55 __hx_current;

	}
}
