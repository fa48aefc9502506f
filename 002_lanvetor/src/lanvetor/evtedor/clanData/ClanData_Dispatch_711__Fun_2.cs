/*
 * Returns a string key unchanged as the key cast when Dispatch rebuilds resources; a dynamic call
 * first makes a string from the argument, using the float argument if the object one is undefined.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.clanData{
	public class ClanData_Dispatch_711__Fun_2 : global::haxe.lang.Function{
		public ClanData_Dispatch_711__Fun_2():base(1, 0){
			
		}
		
		
		public static global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_2 __hx_current;
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1){
			string k1 = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((string) (global::haxe.lang.Runtime.toString(((object) (((double) (__fn_float1) )) ))) ) : ((string) (global::haxe.lang.Runtime.toString(__fn_dyn1)) ));
			return this.Delegate(((string) (k1) ));
		}
		
		public string Delegate(string k1){
			return ((string) (k1) );
		}
		
		
	}
	
	
}
