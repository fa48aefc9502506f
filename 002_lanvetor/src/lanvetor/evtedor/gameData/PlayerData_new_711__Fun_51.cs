/*
 * Builds a DispatchingDictionary with int keys and int values from one raw dynamic value. Fun_53
 * parses each string key with Std.parseInt, and Fun_52 turns each value into an int.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_51 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_51() : base(1, 0) {

		}

		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v5 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1));
			return this.Delegate(v5);
		}


		/// <summary>
		/// The shared converter instances are created on first use and reused by later calls; they
		/// hold no fields, so any instance behaves the same.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>> Delegate(object v19) {
			if (global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_53.__hx_current == null) {
				global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_53.__hx_current = new global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_53();
			}

			if (global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_52.__hx_current == null) {
				global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_52.__hx_current = new global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_52();
			}

			// The constructor takes the key converter first, then the value converter, then the
			// raw data v19.
			return new global::lanvetor.DispatchingDictionary<int, int, global::System.Nullable<int>>(new global::System.Func<string, int>(global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_53.__hx_current.Delegate), new global::System.Func<object, int>(global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_52.__hx_current.Delegate), v19);
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_51 __hx_current;

	}
}
