/*
 * Builds each inner int dictionary of perksTrees while the ClanDataBase constructor reads that
 * field. Its code matches ClanDataBase_Dispatch_711__Fun.
 */
using System;
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.clanData{
	public class ClanDataBase_new_711__Fun : global::haxe.lang.Function {
		
		
		public ClanDataBase_new_711__Fun() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// The dynamic invoke falls back to the boxed float argument when the object argument
			// is Runtime.undefined.
			object v2 = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return this.Delegate(v2);
		}
		
		
		/// <summary>
		/// Every call returns a new DispatchingDictionary over v2, with Fun_1 keeping keys as they
		/// are and Fun_0 converting values with Runtime.toInt. Both helpers are created once and
		/// then reused through __hx_current.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<global::System.Int32>> Delegate(object v2) {
			if (global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_1.__hx_current == null) {
				global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_1.__hx_current = new global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_1();
			}
			
			if (global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_0.__hx_current == null) {
				global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_0.__hx_current = new global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_0();
			}
			
			return new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<global::System.Int32>>(new global::System.Func<string, string>(global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_1.__hx_current.Delegate), new global::System.Func<object, int>(global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_0.__hx_current.Delegate), v2);
		}
		
		public static ClanDataBase_new_711__Fun __hx_current;
	}
}
