/*
 * Integer comparator for sorting saved unit health values: it returns the first argument minus the
 * second, so lists come out ascending. Each argument is read from its boxed slot unless undefined,
 * otherwise from its float slot.
 */
namespace evtedor.battle {
	public class ProcessResult_setupSquadResults_82__Fun : global::haxe.lang.Function {
		
		public ProcessResult_setupSquadResults_82__Fun() : base(2, 1) {
		}
		
		
		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			int a = ((int) (((__fn_dyn2 == global::haxe.lang.Runtime.undefined)) ? (__fn_float2) : (global::haxe.lang.Runtime.toInt(__fn_dyn2))) );
			int b = ((int) (((__fn_dyn1 == global::haxe.lang.Runtime.undefined)) ? (__fn_float1) : (global::haxe.lang.Runtime.toInt(__fn_dyn1))) );
			return ( b - a );
		}
		
		
		public static global::evtedor.battle.ProcessResult_setupSquadResults_82__Fun __hx_current;
		
	}
}
