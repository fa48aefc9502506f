/*
 * Converts a raw value to an int with Runtime.toInt. Fun_5 uses it as the value converter of the
 * nested int dictionaries it builds.
 */
namespace lanvetor.evtedor.gameData {
	public class ChainEvent_new_711__Fun_6 
		: global::haxe.lang.Function {
		
		#region Fields
		/// <summary>
		/// Filled lazily by Fun_5 and shared by every dictionary it creates afterwards.
		/// </summary>
		public static global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_6 __hx_current;
		#endregion
		
		#region Methods
		public ChainEvent_new_711__Fun_6() : 
				base(((int) (1) ), ((int) (1) )) {
			unchecked {
			}
			
		}
		#endregion
		
		#region Methods
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 711 "RLib/gameData/ChainEvent.hx"
				// The boxed double stands in whenever the object slot holds undefined.
				object v1 = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
				#line 711 "RLib/gameData/ChainEvent.hx"
				return ((double) (this.Delegate(v1)) );
			}
			
		}
		
		
		#endregion
		
		
		#region Methods
		public int Delegate(object v1) {
			unchecked {
				#line 711 "RLib/gameData/ChainEvent.hx"
				// The value is unboxed through Runtime.toInt, with no string parsing.
				return global::haxe.lang.Runtime.toInt(((object) (v1) ));
			}
		}
		#endregion
		
		
	}
}
