/*
 * Returns a string key unchanged. __hx_invoke1_o converts the argument to text, and Delegate
 * returns that text as it is.
 */
using System;
using global::haxe.lang;
using StringBuilder = global::System.Text.StringBuilder;

namespace lanvetor.evtedor.gameData
{
	#pragma warning disable 109

	public class PlayerData_Dispatch_711__Fun_40 : global::haxe.lang.Function
	{
		public PlayerData_Dispatch_711__Fun_40() : base(1, 0)
		{
		}
		
		public static PlayerData_Dispatch_711__Fun_40 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			// If the object slot is Runtime.undefined, the double argument is what gets converted
			// to text.
			global::System.String k26 = ((global::System.String) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) : global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k26);
		}
		
		
		public global::System.String Delegate(global::System.String k26)
		{
			return k26;
		}
	}


}
