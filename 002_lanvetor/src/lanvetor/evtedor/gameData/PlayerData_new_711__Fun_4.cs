/*
 * Exposes a string identity as a one-argument haxe Function that returns an object.
 */
using System;
using lanvetor.evtedor.gameData;
using haxe.root;

namespace lanvetor.evtedor.gameData
{
	public class PlayerData_new_711__Fun_4 : global::haxe.lang.Function
	{
		#region Constructor
		public PlayerData_new_711__Fun_4() : 
				base(1, 0)
		{
		}
		
		#endregion
		
		#region Methods
		public  override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line default
				// The boxed double is used only when __fn_dyn1 is the undefined marker. Either
				// way, Runtime.toString turns the argument into the returned string.
				object k44 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (((double) (__fn_float1) ))) : __fn_dyn1 );
				return this.Delegate(global::haxe.lang.Runtime.toString(k44));
			}
		}
		
		/// <summary>
		/// Returns the string unchanged, null included.
		/// </summary>
		public string Delegate(string k44) {
			unchecked {
				#line default
				return k44;
			}
		}
		#endregion
		
		#region Fields
		public static PlayerData_new_711__Fun_4 __hx_current;
		#endregion
		
	}
}
