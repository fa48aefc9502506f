using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Converts a raw value to double; the result leaves through the double invocation path.
	/// </summary>
	public class PlayerData_new_711__Fun_85 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_85() : base(1, 1) {

		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v6 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1));
			return ((double) (this.Delegate(v6)) );
		}


		public double Delegate(object v3) {
			return Runtime.toDouble(v3);
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_85 __hx_current;

	}
}
