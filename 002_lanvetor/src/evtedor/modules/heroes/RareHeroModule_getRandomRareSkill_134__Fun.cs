/*
 * Weight selector used by getRandomRareSkill. It reads an entry's weight field, truncates it to
 * int and returns it as a double, giving weightedRandom the relative chance of each candidate
 * skill.
 */
using haxe.lang;
using haxe.root;

namespace evtedor.modules.heroes {
	public class RareHeroModule_getRandomRareSkill_134__Fun : global::haxe.lang.Function {
		public static global::evtedor.modules.heroes.RareHeroModule_getRandomRareSkill_134__Fun __hx_current;

		public RareHeroModule_getRandomRareSkill_134__Fun() : base(1, 1) {
		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				// If the dynamic slot holds Runtime.undefined, the entry came in the float slot
				// and is boxed back before the field read.
				object skill = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : __fn_dyn1);
				return ((double) (((int) (global::haxe.lang.Runtime.getField_f(skill, "weight", 27685240, true)) )) );
			}
		}

	}

}
