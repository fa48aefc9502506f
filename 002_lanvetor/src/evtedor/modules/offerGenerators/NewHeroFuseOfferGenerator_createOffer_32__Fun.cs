/*
 * Compares hero ids as integers for a descending sort. It parses both arguments with Std.parseInt
 * and returns 0 when they are equal, 1 when the first is smaller and -1 otherwise, so larger ids
 * come first.
 */
using haxe.lang;

namespace evtedor.modules.offerGenerators
{
	public class NewHeroFuseOfferGenerator_createOffer_32__Fun : Function
	{
		public static NewHeroFuseOfferGenerator_createOffer_32__Fun __hx_current;
		
		public NewHeroFuseOfferGenerator_createOffer_32__Fun() : base(2, 1)
		{
		}
		
		
		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2)
		{
			// An argument marked undefined in its dynamic slot is taken from its numeric slot and
			// turned into a string before parsing.
			string b = ((string) (( (__fn_dyn2 == Runtime.undefined) ? (Runtime.toString(__fn_float2 as double? ?? default(double))) : (Runtime.toString(__fn_dyn2)) )) );
			
			string a = ((string) (( (__fn_dyn1 == Runtime.undefined) ? (Runtime.toString(__fn_float1 as double? ?? default(double))) : (Runtime.toString(__fn_dyn1)) )) );
			
			object f = global::haxe.root.Std.parseInt(a);
			
			object f1 = global::haxe.root.Std.parseInt(b);
			
			if (Runtime.eq(f, f1))
			{
				return ((double) (0) );
			}
			
			if (Runtime.compare(f, f1) < 0)
			{
				return ((double) (1) );
			}
			
			return ((double) (-1) );
		}
		
	}
}
