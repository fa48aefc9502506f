/*
 * Comparator for the chest sort in createChestReward: it keeps the chests definitions and compares
 * two chest ids by buyCost.real. It returns 1 when the first costs less, -1 when it costs more and
 * 0 on equal cost, so the most expensive ids come first.
 */
#line default
namespace evtedor.modules.offerGenerators {
	public class OfferGeneratorBase_createChestReward_114__Fun : global::haxe.lang.Function {
		
		public OfferGeneratorBase_createChestReward_114__Fun(object chests) : base(2, 1) {
			this.chests = chests;
		}
		
		
		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			unchecked {
				// Each argument arrives either as a float or as an object, with Runtime.undefined
				// in the object slot marking the float form; both become the id string.
				string idB = ((__fn_dyn2 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(__fn_float2)) : (global::haxe.lang.Runtime.toString(__fn_dyn2)));
				string idA = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)));
				object buyCostA = ((object) (global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(this.chests, idA), "buyCost", 185780403, true)) );
				object buyCostB = ((object) (global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(this.chests, idB), "buyCost", 185780403, true)) );
				if (global::haxe.lang.Runtime.eq(global::haxe.root.Reflect.field(buyCostA, "real"), global::haxe.root.Reflect.field(buyCostB, "real"))) {
					return 0.0;
				}
				if (global::haxe.lang.Runtime.compare(global::haxe.root.Reflect.field(buyCostA, "real"), global::haxe.root.Reflect.field(buyCostB, "real")) < 0) {
					return 1.0;
				}
				return -1.0;
			}
		}
		
		
		public  object chests;
		
	}
}


#line default
