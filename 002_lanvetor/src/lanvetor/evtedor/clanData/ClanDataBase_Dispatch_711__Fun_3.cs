/*
 * Value factory for members when Dispatch replaces that field. Each raw entry becomes a new
 * ClanMember.
 */
using System;
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.clanData{
	public class ClanDataBase_Dispatch_711__Fun_3 : global::haxe.lang.Function {
		
		
		public ClanDataBase_Dispatch_711__Fun_3() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v1 = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return this.Delegate(v1);
		}
		
		
		/// <summary>
		/// No caching and no null test here, so every call constructs a fresh ClanMember from v1.
		/// </summary>
		public global::lanvetor.evtedor.clanData.ClanMember Delegate(object v1) {
			return new global::lanvetor.evtedor.clanData.ClanMember(v1);
		}
		
		public static ClanDataBase_Dispatch_711__Fun_3 __hx_current;
	}
}
