/*
 * Sort comparator that orders recipe entries by defId descending using string.Compare. A greater
 * first defId returns -1 and sorts earlier, a smaller one returns 1, and equal defIds return 0.
 */
using haxe.lang;
using haxe.root;

namespace evtedor.modules.heroes {
	public class RareHeroModule_checkReceipt_44__Fun : global::haxe.lang.Function {
		public static global::evtedor.modules.heroes.RareHeroModule_checkReceipt_44__Fun __hx_current;

		public RareHeroModule_checkReceipt_44__Fun() : base(2, 1) {
		}

		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			unchecked {
				object second = ((__fn_dyn2 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float2) ) : __fn_dyn2);
				object first = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : __fn_dyn1);
				// Both tests compare the same two defIds, so at most one of them can succeed. The
				// order follows the current culture's rules for string.Compare.
				if ((string.Compare(global::haxe.root.Std.@string(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(first, "defId", 1461859584, true))), global::haxe.root.Std.@string(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(second, "defId", 1461859584, true)))) > 0)) {
					return -1.0;
				}

				if ((string.Compare(global::haxe.root.Std.@string(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(first, "defId", 1461859584, true))), global::haxe.root.Std.@string(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(second, "defId", 1461859584, true)))) < 0)) {
					return (1.0);
				}

				return 0.0;
			}
		}

	}

}
