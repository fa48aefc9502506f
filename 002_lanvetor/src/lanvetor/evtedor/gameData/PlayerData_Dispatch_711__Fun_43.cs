/*
 * Turns one raw value into a new Hero. __hx_invoke1_o takes the argument from whichever slot
 * carries it, and Delegate passes it straight to the Hero constructor.
 */
using System;
using global::haxe.lang;
using StringBuilder = global::System.Text.StringBuilder;

namespace lanvetor.evtedor.gameData
{
	#pragma warning disable 109

	public class PlayerData_Dispatch_711__Fun_43 : global::haxe.lang.Function
	{
		public PlayerData_Dispatch_711__Fun_43() : base(1, 0)
		{
		}
		
		public static PlayerData_Dispatch_711__Fun_43 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			// Runtime.undefined in the object slot means the argument arrived as a double, which
			// is boxed here.
			object v24 = ((object) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1) ) : __fn_dyn1) );
			return this.Delegate(v24);
		}
		
		
		public global::lanvetor.evtedor.gameData.Hero Delegate(object v24)
		{
			return new global::lanvetor.evtedor.gameData.Hero(((object) (v24) ));
		}
	}


}
