/*
 * Key converter for the resources map built in CommonRewardDef.Dispatch. Delegate returns its
 * string as is, and the invoke path stringifies first.
 */
namespace lanvetor.evtedor.defData {
	public class CommonRewardDef_Dispatch_711__Fun_0 : global::haxe.lang.Function {
		public static global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_0 __hx_current;

		public CommonRewardDef_Dispatch_711__Fun_0() : base(1, 0) {
		}

		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// When the dynamic argument is undefined, the float slot holds the key, and that float
			// is stringified instead.
			string k3 = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object)(__fn_float1))) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return this.Delegate(k3);
		}

		public string Delegate(string k3) {
			return k3;
		}
	}
}
