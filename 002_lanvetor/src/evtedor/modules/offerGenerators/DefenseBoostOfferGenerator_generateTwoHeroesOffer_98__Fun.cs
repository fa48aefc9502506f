/*
 * Numeric comparator for the string keys of defenseOfferMaxHeroCounts, shared through the static
 * __hx_current instance, which generateTwoHeroesOffer creates on first use. Each key is parsed
 * with Std.parseInt and the two integers are compared with Reflect.compare, so the order follows
 * numbers rather than text.
 */
using evtedor.modules.offerGenerators;
using haxe.root;

namespace evtedor.modules.offerGenerators {
	public class DefenseBoostOfferGenerator_generateTwoHeroesOffer_98__Fun : global::haxe.lang.Function {
		
		public DefenseBoostOfferGenerator_generateTwoHeroesOffer_98__Fun() : base(2, 1) {
		}
		
		
		public static global::evtedor.modules.offerGenerators.DefenseBoostOfferGenerator_generateTwoHeroesOffer_98__Fun __hx_current;
		
		/// <summary>
		/// Each argument arrives either as a float or as a dynamic object, and the float is used
		/// only when the dynamic slot holds Runtime.undefined. For example, "9" and "10" compare as
		/// 9 &lt; 10 and give a negative result, whereas a text comparison would put "10" first.
		/// </summary>
		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			string b = ( (( __fn_dyn2 == global::haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(__fn_float2)) : (global::haxe.lang.Runtime.toString(__fn_dyn2)) );
			string a = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((double) (global::haxe.root.Reflect.compare(((object) (((int) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Std.parseInt(a)))) ) ), ((object) (((int) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Std.parseInt(b)))) ) ))) );
		}
		
		
	}
}
