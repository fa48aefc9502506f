/*
 * Converts one dynamic value to int with Runtime.toInt as the value cast when Dispatch rebuilds
 * resources; the numeric invoke path boxes the float argument whenever the dynamic argument is
 * undefined.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.clanData{
	public class ClanData_Dispatch_711__Fun_1 : global::haxe.lang.Function{
		public ClanData_Dispatch_711__Fun_1():base(1, 1){
			
		}
		
		
		public static global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_1 __hx_current;
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1){
			object v1 = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : __fn_dyn1);
			return this.Delegate(((object) (v1) ));
		}
		
		public int Delegate(object v1){
			return ((int) (global::haxe.lang.Runtime.toInt(((object) (v1) ))) );
		}
		
		
	}
	
	
}
