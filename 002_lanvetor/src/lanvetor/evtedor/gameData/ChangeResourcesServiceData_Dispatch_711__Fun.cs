/*
 * Converts a raw resource amount into an int with Runtime.toInt.
 * ChangeResourcesServiceData.Dispatch uses it as the value converter when it rebuilds the whole
 * resources dictionary.
 */
namespace lanvetor.evtedor.gameData {
	public class ChangeResourcesServiceData_Dispatch_711__Fun 
		: global::haxe.lang.Function {
		
		#region Fields
		/// <summary>
		/// Set on first use by Dispatch and reused for every later replacement.
		/// </summary>
		public static global::lanvetor.evtedor.gameData.ChangeResourcesServiceData_Dispatch_711__Fun __hx_current;
		#endregion
		
		#region Methods
		public ChangeResourcesServiceData_Dispatch_711__Fun() : 
				base(((int) (1) ), ((int) (1) )) {
			unchecked {
			}
			
		}
		#endregion
		
		#region Methods
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
				// If the object slot holds undefined, the argument was passed in the double slot
				// and that double is boxed and used.
				object v = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
				#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
				return ((double) (this.Delegate(v)) );
			}
			
		}
		
		
		#endregion
		
		
		#region Methods
		public int Delegate(object v) {
			unchecked {
				#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
				// An amount is expected to be numeric already; Runtime.toInt only unboxes it into
				// an int.
				return global::haxe.lang.Runtime.toInt(((object) (v) ));
			}
		}
		#endregion
		
		
	}
}
