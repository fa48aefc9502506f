/*
 * Serves as an identity key converter that returns the incoming key as a string, reachable
 * dynamically or through Delegate.
 */
namespace lanvetor.evtedor.gameData {
	public class ChainEvent_new_711__Fun_8 
		: global::haxe.lang.Function {
		
		#region Fields
		public static global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_8 __hx_current;
		#endregion
		
		#region Methods
		public ChainEvent_new_711__Fun_8() : 
				base(((int) (1) ), ((int) (0) )) {
			unchecked {
			}
			
		}
		#endregion
		
		#region Methods
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 711 "RLib/gameData/ChainEvent.hx"
				// A numeric key in the double slot is rendered through Runtime.toString, so
				// callers always get a string back.
				string k = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
				#line 711 "RLib/gameData/ChainEvent.hx"
				return this.Delegate(k);
			}
			
		}
		
		
		#endregion
		
		
		#region Methods
		public string Delegate(string k) {
			unchecked {
				#line 711 "RLib/gameData/ChainEvent.hx"
				// Returns the string as given.
				return k;
			}
		}
		#endregion
		
		
	}
}
