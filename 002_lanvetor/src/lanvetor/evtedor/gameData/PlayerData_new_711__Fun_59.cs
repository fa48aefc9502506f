using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Converts a raw value to double and keeps fractional values.
	/// </summary>
	public class PlayerData_new_711__Fun_59 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_59() : base(1, 1) {

		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v3 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1));
			return ((double) (this.Delegate(v3)) );
		}


		public double Delegate(object v16) {
			return Runtime.toDouble(v16);
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_59 __hx_current;

	}
}
