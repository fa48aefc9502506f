/*
 * Turns a dictionary key into an int by stringifying it and parsing with Std.parseInt. The result
 * is returned as a double by the dynamic invoke or as an int by Delegate.
 */
namespace lanvetor.evtedor.gameData {
	public class ChainEvent_new_711__Fun_2 
		: global::haxe.lang.Function {
		
		#region Fields
		public static global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_2 __hx_current;
		#endregion
		
		#region Methods
		public ChainEvent_new_711__Fun_2() : 
				base(((int) (1) ), ((int) (1) )) {
			unchecked {
			}
			
		}
		#endregion
		
		#region Methods
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 711 "RLib/gameData/ChainEvent.hx"
				// Both argument slots end up as strings, so a key given in the double slot is
				// stringified before being parsed.
				string k3 = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
				#line 711 "RLib/gameData/ChainEvent.hx"
				return ((double) (this.Delegate(k3)) );
			}
			
		}
		
		
		#endregion
		
		
		#region Methods
		public int Delegate(string k3) {
			unchecked {
				#line 711 "RLib/gameData/ChainEvent.hx"
				// For example "5" becomes 5; Runtime.toInt turns the parsed result into a plain
				// int.
				return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k3));
			}
		}
		#endregion
		
		
	}
}
