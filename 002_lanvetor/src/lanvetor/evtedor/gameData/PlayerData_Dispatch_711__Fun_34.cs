/*
 * Parses a string key into an int. __hx_invoke1_f converts the argument to text, Delegate runs
 * Std.parseInt and then Runtime.toInt, and the int is widened to a double for the numeric call
 * path.
 */
using System;
using global::haxe.lang;
using StringBuilder = global::System.Text.StringBuilder;

namespace lanvetor.evtedor.gameData
{
	#pragma warning disable 109

	public class PlayerData_Dispatch_711__Fun_34 : global::haxe.lang.Function
	{
		public PlayerData_Dispatch_711__Fun_34() : base(1, 1)
		{
		}
		
		public static PlayerData_Dispatch_711__Fun_34 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			global::System.String k29 = ((global::System.String) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) : global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((double) (this.Delegate(k29)) );
		}
		
		
		public int Delegate(global::System.String k29)
		{
			// The key "7" gives 7 from parseInt, and __hx_invoke1_f returns it as 7.0.
			return ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k29))) );
		}
	}


}
