/*
 * Passes a string through unchanged. PlayerData_new_711__Fun_7 uses its Delegate as the key
 * mapping of an offer dictionary and keeps one instance in __hx_current.
 */
using System;
using lanvetor.evtedor.gameData;
using haxe.root;

namespace lanvetor.evtedor.gameData
{
	public class PlayerData_new_711__Fun_9 : global::haxe.lang.Function
	{
		#region Constructor
		public PlayerData_new_711__Fun_9() : 
				base(1, 0)
		{
		}
		
		#endregion
		
		#region Methods
		public  override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line default
				object k42 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
				// Runtime.toString turns whichever argument is used into the key string.
				return this.Delegate(global::haxe.lang.Runtime.toString(k42));
			}
		}
		
		public string Delegate(string k42) {
			unchecked {
				#line default
				return k42;
			}
		}
		#endregion
		
		#region Fields
		public static PlayerData_new_711__Fun_9 __hx_current;
		#endregion
		
	}
}
