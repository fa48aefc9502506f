/*
 * Parses a key string into an int with Std.parseInt. Fun_5 uses it as the key converter of the
 * nested dictionaries it builds.
 */
namespace lanvetor.evtedor.gameData {
	public class ChainEvent_new_711__Fun_7 
		: global::haxe.lang.Function {
		
		#region Fields
		/// <summary>
		/// Filled lazily by Fun_5 through the ?? pattern and reused on later constructions.
		/// </summary>
		public static global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_7 __hx_current;
		#endregion
		
		#region Methods
		public ChainEvent_new_711__Fun_7() : 
				base(((int) (1) ), ((int) (1) )) {
			unchecked {
			}
			
		}
		#endregion
		
		#region Methods
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 711 "RLib/gameData/ChainEvent.hx"
				// Every key is made a string first, so a number given in the double slot is
				// stringified before Std.parseInt sees it.
				string k1 = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
				#line 711 "RLib/gameData/ChainEvent.hx"
				return ((double) (this.Delegate(k1)) );
			}
			
		}
		
		
		#endregion
		
		
		#region Methods
		public int Delegate(string k1) {
			unchecked {
				#line 711 "RLib/gameData/ChainEvent.hx"
				// A key "8" yields 8 once Runtime.toInt unboxes the parsed value.
				return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k1));
			}
		}
		#endregion
		
		
	}
}
