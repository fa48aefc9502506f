using System;
using global::haxe.lang;
using StringBuilder = global::System.Text.StringBuilder;

namespace lanvetor.evtedor.gameData
{
	#pragma warning disable 109

	public class PlayerData_Dispatch_711__Fun_1 : global::haxe.lang.Function
	{
		public PlayerData_Dispatch_711__Fun_1() : base(1, 1)
		{
		}
		
		public static PlayerData_Dispatch_711__Fun_1 __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			// A number sent in the float slot is boxed first, so Delegate always receives an
			// object.
			object v45 = ((object) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1) ) : __fn_dyn1) );
			return ((double) (this.Delegate(v45)) );
		}
		
		
		public double Delegate(object v45)
		{
			return ((double) (global::haxe.lang.Runtime.toDouble(v45)) );
		}
	}


}
