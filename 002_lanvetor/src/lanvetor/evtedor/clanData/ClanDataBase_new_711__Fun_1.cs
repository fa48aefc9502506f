/*
 * Key function for the inner perksTrees dictionaries made in the constructor. It returns each key
 * unchanged.
 */
using System;
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.clanData{
	public class ClanDataBase_new_711__Fun_1 : global::haxe.lang.Function {
		
		
		public ClanDataBase_new_711__Fun_1() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// On the dynamic path, a key arriving in the float slot is turned into a string before
			// Delegate sees it.
			string k3 = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k3);
		}
		
		
		public string Delegate(string k3) {
			return k3;
		}
		
		public static ClanDataBase_new_711__Fun_1 __hx_current;
	}
}
