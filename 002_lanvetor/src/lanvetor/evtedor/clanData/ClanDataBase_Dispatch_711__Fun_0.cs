/*
 * Converts one raw perk value to int for the inner perksTrees dictionaries built during Dispatch.
 */
using System;
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.clanData{
	public class ClanDataBase_Dispatch_711__Fun_0 : global::haxe.lang.Function {
		
		
		public ClanDataBase_Dispatch_711__Fun_0() : base(1, 1) {
		}
		
		
		/// <summary>
		/// Overrides the double-returning invoke, so the int from Delegate is widened to double and
		/// 7 comes back as 7.0.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v3 = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((double) (this.Delegate(v3)) );
		}
		
		
		public int Delegate(object v3) {
			return global::haxe.lang.Runtime.toInt(v3);
		}
		
		public static ClanDataBase_Dispatch_711__Fun_0 __hx_current;
	}
}
