/*
 * Identity key converter for the resources dictionary built in the ChangeResourcesServiceData
 * constructor. Each key is returned as a string, whatever type it had.
 */
namespace lanvetor.evtedor.gameData {
	public class ChangeResourcesServiceData_new_711__Fun_0 
		: global::haxe.lang.Function {
		
		#region Fields
		public static global::lanvetor.evtedor.gameData.ChangeResourcesServiceData_new_711__Fun_0 __hx_current;
		#endregion
		
		#region Methods
		public ChangeResourcesServiceData_new_711__Fun_0() : 
				base(((int) (1) ), ((int) (0) )) {
			unchecked {
			}
			
		}
		#endregion
		
		#region Methods
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 899 "evtedor/gameData/ChangeResourcesServiceData.hx"
				// A numeric key from the double slot is stringified through Runtime.toString
				// before being returned.
				string k = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
				#line 899 "evtedor/gameData/ChangeResourcesServiceData.hx"
				return this.Delegate(k);
			}
			
		}
		
		
		#endregion
		
		
		#region Methods
		public string Delegate(string k) {
			unchecked {
				#line 899 "evtedor/gameData/ChangeResourcesServiceData.hx"
				// The string key is returned exactly as received.
				return k;
			}
		}
		#endregion
		
		
	}
}
