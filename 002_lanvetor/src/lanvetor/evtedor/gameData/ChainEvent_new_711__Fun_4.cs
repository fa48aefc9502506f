/*
 * Acts as an identity key converter: whatever key arrives is turned into a string and returned as
 * is.
 */
namespace lanvetor.evtedor.gameData {
	public class ChainEvent_new_711__Fun_4 
		: global::haxe.lang.Function {
		
		#region Fields
		public static global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_4 __hx_current;
		#endregion
		
		#region Methods
		public ChainEvent_new_711__Fun_4() : 
				base(((int) (1) ), ((int) (0) )) {
			unchecked {
			}
			
		}
		#endregion
		
		#region Methods
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 711 "RLib/gameData/ChainEvent.hx"
				// A numeric key passed in the double slot still comes out as a string here,
				// through Runtime.toString.
				string k2 = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
				#line 711 "RLib/gameData/ChainEvent.hx"
				return this.Delegate(k2);
			}
			
		}
		
		
		#endregion
		
		
		#region Methods
		public string Delegate(string k2) {
			unchecked {
				#line 711 "RLib/gameData/ChainEvent.hx"
				// No trimming or validation; the string is returned untouched.
				return k2;
			}
		}
		#endregion
		
		
	}
}
