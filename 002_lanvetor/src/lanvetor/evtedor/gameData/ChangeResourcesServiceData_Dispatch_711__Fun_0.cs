/*
 * Identity key converter used when Dispatch rebuilds the resources dictionary of
 * ChangeResourcesServiceData: each key comes back as the same string, and a numeric key is turned
 * into a string first.
 */
namespace lanvetor.evtedor.gameData {
	public class ChangeResourcesServiceData_Dispatch_711__Fun_0 
		: global::haxe.lang.Function {
		
		#region Fields
		public static global::lanvetor.evtedor.gameData.ChangeResourcesServiceData_Dispatch_711__Fun_0 __hx_current;
		#endregion
		
		#region Methods
		public ChangeResourcesServiceData_Dispatch_711__Fun_0() : 
				base(((int) (1) ), ((int) (0) )) {
			unchecked {
			}
			
		}
		#endregion
		
		#region Methods
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
				// A key passed in the double slot is rendered through Runtime.toString, so the
				// dictionary always receives string keys.
				string k = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
				#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
				return this.Delegate(k);
			}
			
		}
		
		
		#endregion
		
		
		#region Methods
		public string Delegate(string k) {
			unchecked {
				#line 905 "evtedor/gameData/ChangeResourcesServiceData.hx"
				// Returned untouched, with no trimming or validation.
				return k;
			}
		}
		#endregion
		
		
	}
}
