/*
 * Converts a dynamic value to an int for the heroParts map rebuilt by CommonRewardDef.Dispatch,
 * using one cached instance.
 */
namespace lanvetor.evtedor.defData {
	public class CommonRewardDef_Dispatch_711__Fun_1 : global::haxe.lang.Function {
		public static global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_1 __hx_current;

		public CommonRewardDef_Dispatch_711__Fun_1() : base(1, 1) {
		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// An undefined dynamic argument means the number came in the float slot, so the float
			// is boxed and used.
			object v2 = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object)(__fn_float1)) : ((object)(__fn_dyn1)));
			return this.Delegate(v2);
		}

		public int Delegate(object v2) {
			return global::haxe.lang.Runtime.toInt(v2);
		}
	}
}
