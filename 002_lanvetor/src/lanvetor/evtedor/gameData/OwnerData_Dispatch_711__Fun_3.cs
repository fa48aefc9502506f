/*
 * Wraps one raw heroes entry in a new Hero. OwnerData.Dispatch uses it as the value builder when
 * the whole heroes map is rebuilt.
 */
namespace lanvetor.evtedor.gameData {
	using System;
	using haxe.lang;
	
	public class OwnerData_Dispatch_711__Fun_3 : global::haxe.lang.Function {
		public    OwnerData_Dispatch_711__Fun_3() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_3 __hx_current;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
			// An undefined dynamic argument means the value came as a double, which is boxed
			// before being passed to Delegate.
			object v2 = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			return ((object) (this.Delegate(((object) (v2) ))) );
			}
		}
		
		
		public  lanvetor.evtedor.gameData.Hero Delegate(object v2) {
			unchecked {
			return new global::lanvetor.evtedor.gameData.Hero(((object) (v2) ));
			}
		}

	}
}
