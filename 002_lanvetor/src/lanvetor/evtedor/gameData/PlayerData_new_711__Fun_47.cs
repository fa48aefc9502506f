/*
 * Wraps one dynamic argument in a new HeroCellRewardAbilitiesRecord and passes the raw value to
 * its constructor unchanged.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_47 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_47() : base(1, 0) {

		}

		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// When __fn_dyn1 is Runtime.undefined, the argument came as an unboxed number, so
			// __fn_float1 is boxed and used instead.
			object v2 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1));
			return this.Delegate(v2);
		}


		public global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord Delegate(object v22) {
			return new global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord(v22);
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_47 __hx_current;

	}
}
