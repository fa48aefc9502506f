/*
 * Sort comparator for owned hero ids, used by ExistingHeroFuseOfferGenerator.createOffer. It
 * captures the heroes object from storage and looks up each id's exp. Higher experience comes
 * first, and ties are broken by ascending id.
 */
using evtedor.modules.offerGenerators;
using haxe.root;

namespace evtedor.modules.offerGenerators {
	public class ExistingHeroFuseOfferGenerator_createOffer_41__Fun : global::haxe.lang.Function {
		
		public ExistingHeroFuseOfferGenerator_createOffer_41__Fun(object heroes) : base(2, 1) {
			this.heroes = heroes;
		}
		
		
		public object heroes;
		
		/// <summary>
		/// Returns 1 when a should follow b. For example, a with exp 30 and b with exp 50 gives 1,
		/// and equal exp with a = 7 and b = 3 also gives 1.
		/// </summary>
		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			int b = ( (( __fn_dyn2 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float2) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn2)) );
			int a = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			// The ids are turned back into strings to index heroes, whose keys are strings.
			string key = global::haxe.root.Std.@string(((object) (a) ));
			int first = ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.@field(this.heroes, key), "exp", 5049501, true)) );
			string key1 = global::haxe.root.Std.@string(((object) (b) ));
			int second = ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.@field(this.heroes, key1), "exp", 5049501, true)) );
			if ((first == second)) {
				if ((a == b)) {
					return 0;
				}
				else if ((a > b)) {
					return 1;
				}
				else {
					return -1;
				}
				
			}
			else if ((first < second)) {
				return 1;
			}
			else {
				return -1;
			}
			
		}
		
		
	}
}
