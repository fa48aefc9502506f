/*
 * Comparator over donor hero ids that orders them by stored fusionCounter from highest to lowest,
 * matching the recipe's fusionCounter comparator. Each call looks both heroes up under self.heroes
 * through the module's storage, so the module's context must be set.
 */
using haxe.lang;
using haxe.root;

namespace evtedor.modules.heroes {
	public class RareHeroModule_checkReceipt_54__Fun : global::haxe.lang.Function {
		public RareHeroModule_checkReceipt_54__Fun(global::evtedor.modules.heroes.RareHeroModule _gthis) : base(2, 1) {
			this._gthis = _gthis;
		}

		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			unchecked {
				// The arguments are hero ids; a value that arrives in the float slot is truncated
				// to int.
				int second = ((__fn_dyn2 == global::haxe.lang.Runtime.undefined) ? ((int) (__fn_float2) ) : global::haxe.lang.Runtime.toInt(__fn_dyn2));
				int first = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((int) (__fn_float1) ) : global::haxe.lang.Runtime.toInt(__fn_dyn1));
				object secondSelfData = global::haxe.lang.Runtime.getField(this._gthis.context.storage.data, "self", 1280347020, true);
				object secondHeroes = ((secondSelfData != null) ? global::haxe.lang.Runtime.getField(secondSelfData, "heroes", 138740456, true) : null);
				object secondHero = ((secondHeroes != null) ? global::haxe.root.Reflect.@field(secondHeroes, global::haxe.root.Std.@string(second)) : null);
				// An id with no stored hero throws, which aborts the whole sort.
				if ((secondHero == null)) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/RareHeroModule.hx:54: characters 49-91)");
				}

				int secondFusionCounter = ((int) (global::haxe.lang.Runtime.getField_f(secondHero, "fusionCounter", 245947224, true)) );
				object firstSelfData = global::haxe.lang.Runtime.getField(this._gthis.context.storage.data, "self", 1280347020, true);
				object firstHeroes = ((firstSelfData != null) ? global::haxe.lang.Runtime.getField(firstSelfData, "heroes", 138740456, true) : null);
				object firstHero = ((firstHeroes != null) ? global::haxe.root.Reflect.@field(firstHeroes, global::haxe.root.Std.@string(first)) : null);
				if ((firstHero == null)) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/RareHeroModule.hx:54: characters 108-150)");
				}

				// Example: stored fusionCounters of 1 for first and 4 for second return 3, placing
				// the second id earlier.
				return ((double) ((secondFusionCounter - ((int) (global::haxe.lang.Runtime.getField_f(firstHero, "fusionCounter", 245947224, true)) ))) );
			}
		}

		/// <summary>
		/// Owning module, used for storage lookups. A new comparator is built for each sort because
		/// it captures this module.
		/// </summary>
		public global::evtedor.modules.heroes.RareHeroModule _gthis;
	}

}
