/*
 * Gives generateItems a one-argument weight function for the random draw: it looks up a lot id in
 * the captured lot definitions and returns that lot's weight field as an int converted to a
 * double.
 */
namespace evtedor.modules {
	public class BlackMarketModule_generateItems_156__Fun : global::haxe.lang.Function {
		/// <summary>
		/// Declares arity 1 and keeps the lot-definition map used for every lookup.
		/// </summary>
		public BlackMarketModule_generateItems_156__Fun(object allLots) : base(1, 1) {
			unchecked {
				#line 240 "src/evtedor/modules/BlackMarketModule.hx"
				{
					#line 240 "src/evtedor/modules/BlackMarketModule.hx"
					this.allLots = allLots;
				}
				
			}
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 240 "src/evtedor/modules/BlackMarketModule.hx"
				// The id can arrive in the float slot when the dynamic slot is undefined, so both
				// forms are turned into a string.
				string id = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
				#line 240 "src/evtedor/modules/BlackMarketModule.hx"
				// An id without a definition would fail on the field access, so this expects only
				// ids drawn from the same map.
				return ((double) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(this.allLots, id), "weight", 27685240, true))) );
			}
		}
		
		
		public object allLots;
		
	}
}
