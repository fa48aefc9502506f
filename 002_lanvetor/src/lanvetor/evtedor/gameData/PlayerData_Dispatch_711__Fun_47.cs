/*
 * Turns one raw value into a new HeroCellRewardAbilitiesRecord. __hx_invoke1_o takes the argument
 * from whichever slot carries it, and Delegate passes it straight to the
 * HeroCellRewardAbilitiesRecord constructor.
 */
using System;
using global::haxe.lang;
using StringBuilder = global::System.Text.StringBuilder;

namespace lanvetor.evtedor.gameData
{
	#pragma warning disable 109

	public class PlayerData_Dispatch_711__Fun_47 : global::haxe.lang.Function
	{
		public PlayerData_Dispatch_711__Fun_47() : base(1, 0)
		{
		}
		
		public static PlayerData_Dispatch_711__Fun_47 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			// If the object slot holds Runtime.undefined, the argument came as a double, so that
			// double is boxed and used instead.
			object v22 = ((object) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1) ) : __fn_dyn1) );
			return this.Delegate(v22);
		}
		
		
		public global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord Delegate(object v22)
		{
			return new global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord(((object) (v22) ));
		}
	}


}
