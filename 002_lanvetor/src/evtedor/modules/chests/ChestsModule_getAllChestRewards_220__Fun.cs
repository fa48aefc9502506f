/*
 * Compares two values as integers. Each one is turned into a string, parsed with Std.parseInt and
 * compared with Reflect.compare, so keys such as "9" and "10" sort by number, with 9 before 10,
 * and not as text.
 */
using haxe.lang;
using haxe.root;
using evtedor.core;
using evtedor.modules;
using evtedor.core;
using evtedor.modules.perks;
using evtedor.modules;
using evtedor.modules.perks;

namespace evtedor.modules.chests{
	public class ChestsModule_getAllChestRewards_220__Fun : Function {
		public static ChestsModule_getAllChestRewards_220__Fun __hx_current;
		
		public    ChestsModule_getAllChestRewards_220__Fun() : base(2, 1) {
		}
		
		
		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			// Each argument comes either as a double in the float slot or as an object. An
			// undefined object means the number sits in the float slot.
			string secondKey = ( (( __fn_dyn2 == Runtime.undefined )) ? (Runtime.toString(( (double) (__fn_float2) ))) : (Runtime.toString(__fn_dyn2)) );
			string firstKey = ( (( __fn_dyn1 == Runtime.undefined )) ? (Runtime.toString(( (double) (__fn_float1) ))) : (Runtime.toString(__fn_dyn1)) );
			return global::haxe.root.Reflect.compare(((object) (((int) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Std.parseInt(firstKey))) )) ), ((object) (((int) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Std.parseInt(secondKey))) )) ));
		}
		
		
	}
	
}
