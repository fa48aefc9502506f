/*
 * Reads one argument as integer text with Std.parseInt and returns the number as a double through
 * a haxe Function's float entry point.
 */
using System;
using lanvetor.evtedor.gameData;
using haxe.root;

namespace lanvetor.evtedor.gameData
{
	public class PlayerData_new_711__Fun_44 : global::haxe.lang.Function
	{
		#region Constructor
		public PlayerData_new_711__Fun_44() : 
				base(1, 1)
		{
		}
		
		#endregion
		
		#region Methods
		public  override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line default
				object k24 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (((double) (__fn_float1) ))) : __fn_dyn1 );
				// The argument is made a string before parsing, so the text "42" gives 42, which
				// returns as 42.0.
				return ( (double) (((double) (this.Delegate(global::haxe.lang.Runtime.toString(k24)))) ) );
			}
		}
		
		/// <summary>
		/// Runtime.toInt turns the parse result into a plain int.
		/// </summary>
		public int Delegate(string k24) {
			unchecked {
				#line default
				return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k24));
			}
		}
		#endregion
		
		#region Fields
		public static PlayerData_new_711__Fun_44 __hx_current;
		#endregion
		
	}
}
