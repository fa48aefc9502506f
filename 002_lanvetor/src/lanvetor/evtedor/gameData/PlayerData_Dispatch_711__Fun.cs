/*
 * Turns one raw value into a new ResearchItem. __hx_invoke1_o takes the argument from whichever
 * slot carries it, and Delegate passes it straight to the ResearchItem constructor.
 */
using System;
using global::haxe.lang;
using StringBuilder = global::System.Text.StringBuilder;

namespace lanvetor.evtedor.gameData
{
	#pragma warning disable 109

	public class PlayerData_Dispatch_711__Fun : global::haxe.lang.Function
	{
		public PlayerData_Dispatch_711__Fun() : base(1, 0)
		{
		}
		
		public static PlayerData_Dispatch_711__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			// If the object slot holds Runtime.undefined, the argument arrived as a number, so the
			// double is boxed and used instead.
			object v46 = ((object) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1) ) : __fn_dyn1) );
			return this.Delegate(v46);
		}
		
		
		public global::lanvetor.evtedor.gameData.ResearchItem Delegate(object v46)
		{
			return new global::lanvetor.evtedor.gameData.ResearchItem(((object) (v46) ));
		}
	}


}
