/*
 * Wraps a one-argument function that turns a raw value into a Squad. It can be called dynamically
 * as a haxe.lang.Function or bound as a plain delegate through Delegate.
 */
namespace lanvetor.evtedor.gameData {
	public class ChainEvent_new_711__Fun : global::haxe.lang.Function {
		
		#region Fields
		/// <summary>
		/// Holds one shared instance. Callers fill such slots on first use with the ?? pattern, as
		/// Fun_5 does for Fun_6 and Fun_7, and reuse it afterwards.
		/// </summary>
		public static global::lanvetor.evtedor.gameData.ChainEvent_new_711__Fun __hx_current;
		#endregion
		
		#region Methods
		public ChainEvent_new_711__Fun() : base(((int) (1) ), ((int) (0) )) {
			unchecked {
			}
			
		}
		#endregion
		
		#region Methods
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 711 "RLib/gameData/ChainEvent.hx"
				// An argument passed in the double slot arrives with the object slot set to
				// undefined, so the boxed double stands in; otherwise the object slot is used
				// unchanged.
				object v4 = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
				#line 711 "RLib/gameData/ChainEvent.hx"
				return this.Delegate(v4);
			}
			
		}
		
		
		#endregion
		
		
		#region Methods
		public global::lanvetor.evtedor.gameData.Squad Delegate(object v4) {
			unchecked {
				#line 711 "RLib/gameData/ChainEvent.hx"
				// The object is built through ChildClassFactory.create from the Squad type name
				// and the raw value, then cast to Squad.
				return ((global::lanvetor.evtedor.gameData.Squad) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.gameData.Squad", ((object) (v4) ))) );
			}
		}
		#endregion
		
		
	}
}
