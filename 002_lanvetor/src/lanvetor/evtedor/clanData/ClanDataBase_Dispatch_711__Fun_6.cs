/*
 * Key function for the heroes dictionary built in Dispatch. Delegate returns each key as given.
 */
using System;
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.clanData{
	public class ClanDataBase_Dispatch_711__Fun_6 : global::haxe.lang.Function {
		
		
		public ClanDataBase_Dispatch_711__Fun_6() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// A number in the float slot is turned into a string by Runtime.toString, so keys on
			// this path reach Delegate as strings.
			string k = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k);
		}
		
		
		public string Delegate(string k) {
			return k;
		}
		
		public static ClanDataBase_Dispatch_711__Fun_6 __hx_current;
	}
}
