/*
 * Value factory for heroes in the constructor, which uses it only when the source has a heroes
 * key.
 */
using System;
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.clanData{
	public class ClanDataBase_new_711__Fun_5 : global::haxe.lang.Function {
		
		
		public ClanDataBase_new_711__Fun_5() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return this.Delegate(v);
		}
		
		
		/// <summary>
		/// Every call constructs a fresh Hero from v, with no caching.
		/// </summary>
		public global::lanvetor.evtedor.gameData.Hero Delegate(object v) {
			return new global::lanvetor.evtedor.gameData.Hero(v);
		}
		
		public static ClanDataBase_new_711__Fun_5 __hx_current;
	}
}
