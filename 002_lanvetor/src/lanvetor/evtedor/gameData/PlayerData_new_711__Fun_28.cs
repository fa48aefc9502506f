/*
 * Reads one argument as integer text with Std.parseInt and returns the number as a double through
 * a haxe Function's float entry point.
 */
using System;
using lanvetor.evtedor.gameData;
using haxe.root;

namespace lanvetor.evtedor.gameData
{
	public class PlayerData_new_711__Fun_28 : global::haxe.lang.Function
	{
		#region Constructor
		public PlayerData_new_711__Fun_28() : 
				base(1, 1)
		{
		}
		
		#endregion
		
		#region Methods
		public  override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line default
				object k32 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
				// The argument is made a string before parsing, so the text "42" gives 42, which
				// returns as 42.0.
				return ( (double) (((double) (this.Delegate(k32 == global::haxe.lang.Runtime.undefined ? ((string) (null)) : global::haxe.lang.Runtime.toString(k32)))) ) );
			}
		}
		
		/// <summary>
		/// Runtime.toInt turns the parse result into a plain int before it is widened.
		/// </summary>
		public int Delegate(string k32) {
			unchecked {
				#line default
				return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k32));
			}
		}
		#endregion
		
		#region Fields
		public static PlayerData_new_711__Fun_28 __hx_current;
		#endregion
		
	}
}
