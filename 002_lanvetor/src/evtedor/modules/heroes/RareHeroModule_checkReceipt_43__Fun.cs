/*
 * Sort comparator that orders recipe entries by fusionCounter from highest to lowest, returning
 * second minus first. Example: first 1 and second 3 give 2, so the entry with 3 sorts before the
 * entry with 1.
 */
using haxe.lang;
using haxe.root;

namespace evtedor.modules.heroes {
	public class RareHeroModule_checkReceipt_43__Fun : global::haxe.lang.Function {
		public static global::evtedor.modules.heroes.RareHeroModule_checkReceipt_43__Fun __hx_current;

		public RareHeroModule_checkReceipt_43__Fun() : base(2, 1) {
		}

		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			unchecked {
				object second = ((__fn_dyn2 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float2) ) : __fn_dyn2);
				object first = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : __fn_dyn1);
				return ((double) ((((int) (global::haxe.lang.Runtime.getField_f(second, "fusionCounter", 245947224, true)) ) - ((int) (global::haxe.lang.Runtime.getField_f(first, "fusionCounter", 245947224, true)) ))) );
			}
		}

	}

}
