/*
 * Reads a dynamic value as an int with Runtime.toInt. It answers through __hx_invoke1_f, which
 * matches the 1, 1 passed to the base.
 */
using System;
using global::haxe.lang;
using StringBuilder = global::System.Text.StringBuilder;

namespace lanvetor.evtedor.gameData
{
	#pragma warning disable 109

	public class PlayerData_Dispatch_711__Fun_21 : global::haxe.lang.Function
	{
		public PlayerData_Dispatch_711__Fun_21() : base(1, 1)
		{
		}
		
		public static PlayerData_Dispatch_711__Fun_21 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			// The int from Delegate is widened to a double here. An input of 3 comes back as 3.0.
			object v35 = ((object) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1) ) : __fn_dyn1) );
			return ((double) (this.Delegate(v35)) );
		}
		
		
		public int Delegate(object v35)
		{
			return ((int) (global::haxe.lang.Runtime.toInt(v35)) );
		}
	}


}
