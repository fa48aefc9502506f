/*
 * Builds a new InboxMessage from one dynamic argument, exposed as a one-argument haxe Function
 * returning an object.
 */
using System;
using lanvetor.evtedor.gameData;
using haxe.root;

namespace lanvetor.evtedor.gameData
{
	public class PlayerData_new_711__Fun_41 : global::haxe.lang.Function
	{
		#region Constructor
		public PlayerData_new_711__Fun_41() : 
				base(1, 0)
		{
		}
		
		#endregion
		
		#region Methods
		public  override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line default
				// When __fn_dyn1 is the undefined marker, the double is boxed and passed instead,
				// so the constructor receives an object either way.
				object v25 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
				return this.Delegate(v25);
			}
		}
		
		public InboxMessage Delegate(object v25) {
			unchecked {
				#line default
				return new InboxMessage(v25);
			}
		}
		#endregion
		
		#region Fields
		public static PlayerData_new_711__Fun_41 __hx_current;
		#endregion
		
	}
}
