/*
 * Builds a two-level DispatchingDictionary. Outer keys are ints parsed from text by Fun_81, and
 * each outer value is itself a string-to-int DispatchingDictionary made by Fun_78 from the raw
 * nested value.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_77 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_77() : base(1, 0) {

		}

		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v6 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1));
			return this.Delegate(v6);
		}


		/// <summary>
		/// So a raw entry under key "3" becomes an inner dictionary stored under int 3. The
		/// converter singletons are created on first use and reused afterwards.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<int, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>> Delegate(object v5) {
			if (global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_81.__hx_current == null) {
				global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_81.__hx_current = new global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_81();
			}

			if (global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_78.__hx_current == null) {
				global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_78.__hx_current = new global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_78();
			}

			// The key converter goes first, the value converter second and the raw data v5 last;
			// the value converter builds a whole inner dictionary for each outer entry.
			return new global::lanvetor.DispatchingDictionary<int, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>>(new global::System.Func<string, int>(global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_81.__hx_current.Delegate), new global::System.Func<object, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>>(global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_78.__hx_current.Delegate), v5);
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_77 __hx_current;

	}
}
