/*
 * Weight function that generatePrizePack passes to weightedRandom. It reads a prize's randomWeight
 * and truncates it toward zero, so 2.7 becomes 2, taking the prize from the float slot when the
 * object slot is undefined.
 */
namespace evtedor.modules {
	public class PrizesModule_generatePrizePack_62__Fun : global::haxe.lang.Function {
		
		
		public PrizesModule_generatePrizePack_62__Fun() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object prize = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : __fn_dyn1 );
			return ((int) (global::haxe.lang.Runtime.getField_f(prize, "randomWeight", 1502604251, true)) );
		}
		
		
		public static global::evtedor.modules.PrizesModule_generatePrizePack_62__Fun __hx_current;
		
	}
}
