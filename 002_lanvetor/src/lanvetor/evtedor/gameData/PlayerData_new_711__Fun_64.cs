/*
 * Value converter for the dictionary built in Fun_63: each raw value is passed unchanged to a new
 * ClanWarSquad, so every call yields a fresh object.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_64 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_64() : base(1, 0) {

		}

		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v8 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1));
			return this.Delegate(v8);
		}


		public global::lanvetor.evtedor.gameData.ClanWarSquad Delegate(object v14) {
			return new global::lanvetor.evtedor.gameData.ClanWarSquad(v14);
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_64 __hx_current;

	}
}
