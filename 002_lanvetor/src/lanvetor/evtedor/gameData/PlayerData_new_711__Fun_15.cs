/*
 * Creates a Squad from one dynamic argument through ChildClassFactory, looked up by its full type
 * name, as a one-argument haxe Function.
 */
using System;
using lanvetor.evtedor.gameData;
using haxe.root;

namespace lanvetor.evtedor.gameData
{
	public class PlayerData_new_711__Fun_15 : global::haxe.lang.Function
	{
		#region Constructor
		public PlayerData_new_711__Fun_15() : 
				base(1, 0)
		{
		}
		
		#endregion
		
		#region Methods
		public  override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line default
				object v38 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
				return this.Delegate(v38);
			}
		}
		
		public Squad Delegate(object v38) {
			unchecked {
				#line default
				// The factory result is cast to Squad, so an object of any other type throws
				// InvalidCastException here.
				return ((Squad) (ChildClassFactory.create<object>("lanvetor.evtedor.gameData.Squad", v38)) );
			}
		}
		#endregion
		
		#region Fields
		public static PlayerData_new_711__Fun_15 __hx_current;
		#endregion
		
	}
}
