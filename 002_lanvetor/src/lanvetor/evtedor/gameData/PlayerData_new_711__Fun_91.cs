/*
 * Wraps one dynamic argument in a new AchievementState. The raw value goes unchanged to its
 * constructor, so every call yields a separate instance.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_91 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_91() : base(1, 0) {

		}

		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// An unboxed number arrives in __fn_float1 when __fn_dyn1 is Runtime.undefined.
			object v9 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1));
			return this.Delegate(v9);
		}


		public global::lanvetor.evtedor.gameData.AchievementState Delegate(object v) {
			return new global::lanvetor.evtedor.gameData.AchievementState(v);
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_91 __hx_current;

	}
}
