/*
 * Builds a Squad from one raw value. Delegate asks ChildClassFactory.create for an instance by the
 * full type name, passing the value along, and casts the result to Squad.
 */
using System;
using global::haxe.lang;
using StringBuilder = global::System.Text.StringBuilder;

namespace lanvetor.evtedor.gameData
{
	#pragma warning disable 109

	public class PlayerData_Dispatch_711__Fun_15 : global::haxe.lang.Function
	{
		public PlayerData_Dispatch_711__Fun_15() : base(1, 0)
		{
		}
		
		public static PlayerData_Dispatch_711__Fun_15 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object v38 = ((object) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1) ) : __fn_dyn1) );
			return this.Delegate(v38);
		}
		
		
		public global::lanvetor.evtedor.gameData.Squad Delegate(object v38)
		{
			// If the factory returns an object that is not a Squad, this cast throws
			// InvalidCastException. A null result passes through as null.
			return ((global::lanvetor.evtedor.gameData.Squad) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.gameData.Squad", v38)) );
		}
	}


}
