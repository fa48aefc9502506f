/*
 * Converts one dynamic argument to a bool with Runtime.toBool and returns it boxed, as a
 * one-argument haxe Function.
 */
using System;
using lanvetor.evtedor.gameData;
using haxe.root;

namespace lanvetor.evtedor.gameData
{
	public class PlayerData_new_711__Fun_3 : global::haxe.lang.Function
	{
		#region Constructor
		public PlayerData_new_711__Fun_3() : 
				base(1, 0)
		{
		}
		
		#endregion
		
		#region Methods
		public  override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line default
				// The boxed double replaces the argument only when __fn_dyn1 is the undefined
				// marker.
				object v44 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
				return this.Delegate(v44);
			}
		}
		
		/// <summary>
		/// The bool leaves __hx_invoke1_o boxed as an object.
		/// </summary>
		public bool Delegate(object v44) {
			unchecked {
				#line default
				return global::haxe.lang.Runtime.toBool(v44);
			}
		}
		#endregion
		
		#region Fields
		public static PlayerData_new_711__Fun_3 __hx_current;
		#endregion
		
	}
}
