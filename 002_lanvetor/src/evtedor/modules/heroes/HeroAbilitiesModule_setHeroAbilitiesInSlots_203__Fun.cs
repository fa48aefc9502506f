/*
 * Compares two values as integers for sorting. Each argument becomes a string, taken from its
 * numeric slot when its dynamic slot is undefined, and is parsed with Std.parseInt. The two
 * results go to Reflect.compare, so keys "9" and "10" order as 9 before 10 instead of by text.
 */
using haxe.io;
using haxe.root;
using haxe.lang;
namespace evtedor.modules.heroes{
	public class HeroAbilitiesModule_setHeroAbilitiesInSlots_203__Fun : haxe.lang.Function
	{
		public HeroAbilitiesModule_setHeroAbilitiesInSlots_203__Fun() : base(2, 1){
		}
		
		
		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2)
		{
			string b = ( (__fn_dyn2 == Runtime.undefined) ? (Runtime.toString(((double) (__fn_float2) ))) : (Runtime.toString(__fn_dyn2)) );
			
			string a = ( (__fn_dyn1 == Runtime.undefined) ? (Runtime.toString(((double) (__fn_float1) ))) : (Runtime.toString(__fn_dyn1)) );
			
			return global::haxe.root.Reflect.compare(((int) (Runtime.toDouble(global::haxe.root.Std.parseInt(( a ))) )), ((int) (Runtime.toDouble(global::haxe.root.Std.parseInt(( b ))) )));
		}
		public static HeroAbilitiesModule_setHeroAbilitiesInSlots_203__Fun __hx_current;
	}
	
	
}
