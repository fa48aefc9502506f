/*
 * Builds the inner string-to-int DispatchingDictionary for one clanPerksTrees entry when
 * OwnerData.Dispatch replaces the whole clanPerksTrees map. Inner keys pass through Fun_7
 * unchanged, and inner values go through Fun_6's Runtime.toInt. Each call therefore yields a fresh
 * inner map built from the raw entry.
 */
namespace lanvetor.evtedor.gameData {
	using System;
	using haxe.lang;
	
	public class OwnerData_Dispatch_711__Fun_5 : global::haxe.lang.Function {
		public    OwnerData_Dispatch_711__Fun_5() : base(1, 0) {
		}
		
		
		public static global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_5 __hx_current;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
			// A double argument, marked by an undefined dynamic argument, is boxed so the
			// dictionary always gets an object.
			object v = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			return ((object) (this.Delegate(((object) (v) ))) );
			}
		}
		
		
		public  global::lanvetor.DispatchingDictionary<string, int, int?> Delegate(object v) {
			unchecked {
			// The Fun_7 and Fun_6 instances are created on first use and then shared through their
			// static __hx_current fields.
			return new global::lanvetor.DispatchingDictionary<string, int, int?>(new System.Func<string, string>((global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_7.__hx_current ?? (global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_7.__hx_current = new global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_7())).Delegate), new System.Func<object, int>((global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_6.__hx_current ?? (global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_6.__hx_current = new global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_6())).Delegate), v);
			}
		}

	}
}
