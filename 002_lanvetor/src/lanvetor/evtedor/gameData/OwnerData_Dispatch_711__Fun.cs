/*
 * Wraps one raw value in a new Statue. OwnerData.Dispatch uses it as the value builder when the
 * whole statues map is replaced.
 */
namespace lanvetor.evtedor.gameData {
	using System;
	using haxe.lang;
	
	public class OwnerData_Dispatch_711__Fun : global::haxe.lang.Function {
		public    OwnerData_Dispatch_711__Fun() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun __hx_current;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
			// When the dynamic argument is undefined, the value came in as a double and is boxed,
			// so Delegate always receives an object.
			object v4 = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			return ((object) (this.Delegate(((object) (v4) ))) );
			}
		}
		
		
		public  lanvetor.evtedor.gameData.Statue Delegate(object v4) {
			unchecked {
			return new global::lanvetor.evtedor.gameData.Statue(((object) (v4) ));
			}
		}

	}
}
