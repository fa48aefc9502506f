/*
 * Value converter for the consumables map rebuilt by CommonRewardDef.Dispatch. It maps any dynamic
 * value to an int through Runtime.toInt.
 */
namespace lanvetor.evtedor.defData {
	public class CommonRewardDef_Dispatch_711__Fun_3 : global::haxe.lang.Function {
		public static global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_3 __hx_current;

		public CommonRewardDef_Dispatch_711__Fun_3() : base(1, 1) {
		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// An undefined dynamic argument selects the boxed float slot as the value to convert.
			object v1 = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object)(__fn_float1)) : ((object)(__fn_dyn1)));
			return this.Delegate(v1);
		}

		public int Delegate(object v1) {
			return global::haxe.lang.Runtime.toInt(v1);
		}
	}
}
