/*
 * Comparator over donor hero ids that orders them by stored defId descending, so they line up with
 * recipe entries sorted by defId. It returns -1 when the first hero's defId compares greater, 1
 * when it compares smaller, and 0 when they are equal. Both heroes are resolved through the
 * module's storage, and a missing id throws, aborting the sort.
 */
using haxe.lang;
using haxe.root;

namespace evtedor.modules.heroes {
	public class RareHeroModule_checkReceipt_55__Fun : global::haxe.lang.Function {
		public RareHeroModule_checkReceipt_55__Fun(global::evtedor.modules.heroes.RareHeroModule _gthis) : base(2, 1) {
			this._gthis = _gthis;
		}

		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			unchecked {
				int second = ((__fn_dyn2 == global::haxe.lang.Runtime.undefined) ? ((int) (__fn_float2) ) : global::haxe.lang.Runtime.toInt(__fn_dyn2));
				int first = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((int) (__fn_float1) ) : global::haxe.lang.Runtime.toInt(__fn_dyn1));
				object firstSelfData = global::haxe.lang.Runtime.getField(this._gthis.context.storage.data, "self", 1280347020, true);
				object firstHeroes = ((firstSelfData != null) ? global::haxe.lang.Runtime.getField(firstSelfData, "heroes", 138740456, true) : null);
				object firstHero = ((firstHeroes != null) ? global::haxe.root.Reflect.@field(firstHeroes, global::haxe.root.Std.@string(first)) : null);
				if ((firstHero == null)) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/RareHeroModule.hx:56: characters 28-70)");
				}

				// Std.string turns the fetched defId into a string for string.Compare.
				string firstDefId = global::haxe.root.Std.@string(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(firstHero, "defId", 1461859584, true)));
				object secondSelfData = global::haxe.lang.Runtime.getField(this._gthis.context.storage.data, "self", 1280347020, true);
				object secondHeroes = ((secondSelfData != null) ? global::haxe.lang.Runtime.getField(secondSelfData, "heroes", 138740456, true) : null);
				object secondHero = ((secondHeroes != null) ? global::haxe.root.Reflect.@field(secondHeroes, global::haxe.root.Std.@string(second)) : null);
				if ((secondHero == null)) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/RareHeroModule.hx:56: characters 91-133)");
				}

				// Example: defIds B for first and A for second compare positive, so this returns
				// -1 and B sorts first.
				if ((string.Compare(firstDefId, global::haxe.root.Std.@string(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(secondHero, "defId", 1461859584, true)))) > 0)) {
					return -1.0;
				}

				// The smaller-than test looks both heroes up again instead of reusing firstDefId.
				// With storage unchanged during the sort it sees the same values, so the outcome
				// matches a single comparison.
				object firstSelfDataAgain = global::haxe.lang.Runtime.getField(this._gthis.context.storage.data, "self", 1280347020, true);
				object firstHeroesAgain = ((firstSelfDataAgain != null) ? global::haxe.lang.Runtime.getField(firstSelfDataAgain, "heroes", 138740456, true) : null);
				object firstHeroAgain = ((firstHeroesAgain != null) ? global::haxe.root.Reflect.@field(firstHeroesAgain, global::haxe.root.Std.@string(first)) : null);
				if ((firstHeroAgain == null)) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/RareHeroModule.hx:57: characters 33-75)");
				}

				string firstDefIdAgain = global::haxe.root.Std.@string(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(firstHeroAgain, "defId", 1461859584, true)));
				object secondSelfDataAgain = global::haxe.lang.Runtime.getField(this._gthis.context.storage.data, "self", 1280347020, true);
				object secondHeroesAgain = ((secondSelfDataAgain != null) ? global::haxe.lang.Runtime.getField(secondSelfDataAgain, "heroes", 138740456, true) : null);
				object secondHeroAgain = ((secondHeroesAgain != null) ? global::haxe.root.Reflect.@field(secondHeroesAgain, global::haxe.root.Std.@string(second)) : null);
				if ((secondHeroAgain == null)) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/RareHeroModule.hx:57: characters 96-138)");
				}

				// Reached only when the first defId is not greater; a smaller one returns 1, and
				// equal defIds fall through to 0.
				if ((string.Compare(firstDefIdAgain, global::haxe.root.Std.@string(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(secondHeroAgain, "defId", 1461859584, true)))) < 0)) {
					return (1.0);
				}

				return 0.0;
			}
		}

		/// <summary>
		/// Owning module, read on every lookup for context.storage.
		/// </summary>
		public global::evtedor.modules.heroes.RareHeroModule _gthis;
	}

}
