/*
 * Wraps one dynamic argument in a new BattleReport from the battleReport namespace. The raw value
 * goes to its constructor unchanged, and each call builds a separate report.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_87 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_87() : base(1, 0) {

		}

		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v9 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1));
			return this.Delegate(v9);
		}


		public global::lanvetor.evtedor.battleReport.BattleReport Delegate(object v2) {
			return new global::lanvetor.evtedor.battleReport.BattleReport(v2);
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_87 __hx_current;

	}
}
