/*
 * Converts a raw dictionary value to an int with Runtime.toInt. It is exposed both as a dynamic
 * one-argument function and as a typed Delegate.
 */
namespace lanvetor.evtedor.gameData {
	public class ChainEvent_new_711__Fun_3 
		: global::haxe.lang.Function {
		
		#region Fields
		public static global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_3 __hx_current;
		#endregion
		
		#region Methods
		public ChainEvent_new_711__Fun_3() : 
				base(((int) (1) ), ((int) (1) )) {
			unchecked {
			}
			
		}
		#endregion
		
		#region Methods
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 711 "RLib/gameData/ChainEvent.hx"
				// When the object slot is undefined the argument came in the double slot, so that
				// double is boxed and used instead.
				object v2 = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
				#line 711 "RLib/gameData/ChainEvent.hx"
				return ((double) (this.Delegate(v2)) );
			}
			
		}
		
		
		#endregion
		
		
		#region Methods
		public int Delegate(object v2) {
			unchecked {
				#line 711 "RLib/gameData/ChainEvent.hx"
				// Expects an already numeric value; no string parsing is done.
				return global::haxe.lang.Runtime.toInt(((object) (v2) ));
			}
		}
		#endregion
		
		
	}
}
