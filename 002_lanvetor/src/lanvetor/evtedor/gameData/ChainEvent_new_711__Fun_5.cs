/*
 * Converts a raw value into a nested DispatchingDictionary with int keys and int values. Keys are
 * parsed by the shared Fun_7 instance and values converted by the shared Fun_6 instance. Each
 * helper instance is created on first use and then reused by every later call.
 */
namespace lanvetor.evtedor.gameData {
	public class ChainEvent_new_711__Fun_5 
		: global::haxe.lang.Function {
		
		#region Fields
		public static global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_5 __hx_current;
		#endregion
		
		#region Methods
		public ChainEvent_new_711__Fun_5() : 
				base(((int) (1) ), ((int) (0) )) {
			unchecked {
			}
			
		}
		#endregion
		
		#region Methods
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 711 "RLib/gameData/ChainEvent.hx"
				// An argument in the double slot is boxed and used when the object slot holds
				// undefined.
				object v = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
				#line 711 "RLib/gameData/ChainEvent.hx"
				return this.Delegate(v);
			}
			
		}
		
		
		#endregion
		
		
		#region Methods
		public global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>> Delegate(object v) {
			unchecked {
				#line 711 "RLib/gameData/ChainEvent.hx"
				// Delegate.Combine with a null first operand returns the second delegate, so each
				// converter is simply the bound Delegate of one shared instance. The key converter
				// parses strings with Std.parseInt, and the value converter applies Runtime.toInt.
				// The raw value v is passed last as the dictionary's source data.
				return new global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>(((global::System.Func<string, int>) (global::System.Delegate.Combine(default(global::System.Func<string, int>), new global::System.Func<string, int>(( global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_7.__hx_current ?? ( global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_7.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_7() ) ).Delegate)) )), ((global::System.Func<object, int>) (global::System.Delegate.Combine(default(global::System.Func<object, int>), new global::System.Func<object, int>(( global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_6.__hx_current ?? ( global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_6.__hx_current = new global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun_6() ) ).Delegate)) )), v);
			}
		}
		#endregion
		
		
	}
}
