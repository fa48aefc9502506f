/*
 * Key function for the members dictionary built in Dispatch. Delegate returns each key unchanged.
 */
using System;
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.clanData{
	public class ClanDataBase_Dispatch_711__Fun_4 : global::haxe.lang.Function {
		
		
		public ClanDataBase_Dispatch_711__Fun_4() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Keys arriving in the float slot are converted with Runtime.toString before being
			// returned.
			string k1 = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k1);
		}
		
		
		public string Delegate(string k1) {
			return k1;
		}
		
		public static ClanDataBase_Dispatch_711__Fun_4 __hx_current;
	}
}
