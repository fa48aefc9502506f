/*
 * Converts one dynamic argument to an int and returns it as a double through a haxe Function's
 * float entry point.
 */
using System;
using lanvetor.evtedor.gameData;
using haxe.root;

namespace lanvetor.evtedor.gameData
{
	public class PlayerData_new_711__Fun_23 : global::haxe.lang.Function
	{
		#region Constructor
		public PlayerData_new_711__Fun_23() : 
				base(1, 1)
		{
		}
		
		#endregion
		
		#region Methods
		public  override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line default
				// The boxed double is used only when __fn_dyn1 is the undefined marker.
				object v34 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
				return ( (double) (((double) (this.Delegate(v34))) ) );
			}
		}
		
		/// <summary>
		/// An int result of 3 comes back to the caller as 3.0.
		/// </summary>
		public int Delegate(object v34) {
			unchecked {
				#line default
				return global::haxe.lang.Runtime.toInt(v34);
			}
		}
		#endregion
		
		#region Fields
		public static PlayerData_new_711__Fun_23 __hx_current;
		#endregion
		
	}
}
