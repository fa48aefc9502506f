/*
 * Key function for the outer perksTrees dictionary built in Dispatch. Delegate returns the key it
 * receives.
 */
using System;
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.clanData{
	public class ClanDataBase_Dispatch_711__Fun_2 : global::haxe.lang.Function {
		
		
		public ClanDataBase_Dispatch_711__Fun_2() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// When the object argument is Runtime.undefined, the float argument is turned into a
			// string instead and then returned unchanged.
			string k2 = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k2);
		}
		
		
		public string Delegate(string k2) {
			return k2;
		}
		
		public static ClanDataBase_Dispatch_711__Fun_2 __hx_current;
	}
}
