/*
 * Compares two keys by their integer values and returns a sort result. Each argument is turned
 * into a string and parsed with Std.parseInt, and the two integers are then passed to
 * Reflect.compare.
 */
namespace evtedor.modules.heroes {
	/// <summary>
	/// Orders ability slot keys as numbers, ascending, so "10" comes after "2".
	/// </summary>
	public class HeroesModule_removeHero_382__Fun : haxe.lang.Function {
		public static HeroesModule_removeHero_382__Fun __hx_current;
		public HeroesModule_removeHero_382__Fun() : base(2, 1) {
		}
		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			// An undefined dynamic slot means the argument arrived in the double slot, so that
			// number is turned into a string instead.
			string y = __fn_dyn2 == haxe.lang.Runtime.undefined ? haxe.lang.Runtime.toString((object)__fn_float2) : haxe.lang.Runtime.toString(__fn_dyn2);
			string x = __fn_dyn1 == haxe.lang.Runtime.undefined ? haxe.lang.Runtime.toString((object)__fn_float1) : haxe.lang.Runtime.toString(__fn_dyn1);
			return haxe.root.Reflect.compare((object)(int)haxe.lang.Runtime.toDouble(haxe.root.Std.parseInt(x)), (object)(int)haxe.lang.Runtime.toDouble(haxe.root.Std.parseInt(y)));
		}
	}
}
