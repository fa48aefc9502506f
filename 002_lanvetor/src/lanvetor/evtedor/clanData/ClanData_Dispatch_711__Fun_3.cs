/*
 * Wraps one raw value in a new ClanJoinRequest as the value cast when Dispatch rebuilds requests;
 * the dynamic invoke path substitutes the boxed float argument whenever the object argument is
 * undefined.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.clanData{
	public class ClanData_Dispatch_711__Fun_3 : global::haxe.lang.Function{
		public ClanData_Dispatch_711__Fun_3():base(1, 0){
			
		}
		
		
		public static global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_3 __hx_current;
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1){
			object v = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : __fn_dyn1);
			return this.Delegate(((object) (v) ));
		}
		
		public global::lanvetor.evtedor.clanData.ClanJoinRequest Delegate(object v){
			return ((global::lanvetor.evtedor.clanData.ClanJoinRequest) (new global::lanvetor.evtedor.clanData.ClanJoinRequest(v)) );
		}
		
		
	}
	
	
}
