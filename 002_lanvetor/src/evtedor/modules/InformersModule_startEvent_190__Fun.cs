/*
 * Weight getter passed to RandomModule.weightedRandom in startEvent: it reads an option record's
 * weight and truncates it to a whole number, so 3.7 gives 3; one instance is cached in
 * __hx_current.
 */
namespace evtedor.modules {
	public class InformersModule_startEvent_190__Fun : global::haxe.lang.Function {
		
		public static global::evtedor.modules.InformersModule_startEvent_190__Fun __hx_current;
		
		public InformersModule_startEvent_190__Fun() : base(1, 1) {
			unchecked {
			}
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				object option = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
				return ((int) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(option, "weight", 27685240, true))) );
			}
		}
		
	}
}
