/*
 * Value converter the CommonRewardDef constructor gives the chests map. Delegate turns a dynamic
 * value into an int through Runtime.toInt.
 */
namespace lanvetor.evtedor.defData {
	public class CommonRewardDef_new_711__Fun_5 : global::haxe.lang.Function {
		public static global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_5 __hx_current;

		public CommonRewardDef_new_711__Fun_5() : base(1, 1) {
		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// If the dynamic argument is undefined, the float slot is boxed and converted instead.
			object v = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object)(__fn_float1)) : ((object)(__fn_dyn1)));
			return this.Delegate(v);
		}

		public int Delegate(object v) {
			return global::haxe.lang.Runtime.toInt(v);
		}
	}
}
