/*
 * Converts one dynamic value to int with Runtime.toInt as the value cast for unusedReward in the
 * ClanData constructor; the numeric invoke path boxes the float argument when the dynamic one is
 * undefined.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.clanData{
	public class ClanData_new_711__Fun : global::haxe.lang.Function{
		public ClanData_new_711__Fun():base(1, 1){
			
		}
		
		
		public static global::lanvetor.evtedor.clanData.ClanData_new_711__Fun __hx_current;
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1){
			object v2 = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : __fn_dyn1);
			return this.Delegate(((object) (v2) ));
		}
		
		public int Delegate(object v2){
			return ((int) (global::haxe.lang.Runtime.toInt(((object) (v2) ))) );
		}
		
		
	}
	
	
}
