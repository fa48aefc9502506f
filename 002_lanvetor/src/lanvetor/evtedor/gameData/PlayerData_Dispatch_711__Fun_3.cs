/*
 * Reads a dynamic value as a bool through Runtime.toBool. The result returns boxed through
 * __hx_invoke1_o, in line with the base arguments 1, 0.
 */
using System;
using global::haxe.lang;
using StringBuilder = global::System.Text.StringBuilder;

namespace lanvetor.evtedor.gameData
{
	#pragma warning disable 109

	public class PlayerData_Dispatch_711__Fun_3 : global::haxe.lang.Function
	{
		public PlayerData_Dispatch_711__Fun_3() : base(1, 0)
		{
		}
		
		public static PlayerData_Dispatch_711__Fun_3 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			// If the object slot is Runtime.undefined, the double is boxed and handed to Delegate
			// instead.
			object v44 = ((object) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1) ) : __fn_dyn1) );
			return this.Delegate(v44);
		}
		
		
		public bool Delegate(object v44)
		{
			return global::haxe.lang.Runtime.toBool(v44);
		}
	}


}
