/*
 * Builds a DispatchingDictionary keyed by int whose values are ClanWarSquad objects, from one raw
 * dynamic value. Fun_65 parses each string key into an int, and Fun_64 wraps each raw value in a
 * new ClanWarSquad.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_63 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_63() : base(1, 0) {

		}

		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v7 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1));
			return this.Delegate(v7);
		}


		/// <summary>
		/// Both converter singletons are created lazily on the first call and reused afterwards;
		/// they carry no state, so it does not matter which instance is used.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad> Delegate(object v13) {
			if (global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_65.__hx_current == null) {
				global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_65.__hx_current = new global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_65();
			}

			if (global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_64.__hx_current == null) {
				global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_64.__hx_current = new global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_64();
			}

			// The constructor receives the key converter first, the value converter second and the
			// raw data v13 last.
			return new global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad>(new global::System.Func<string, int>(global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_65.__hx_current.Delegate), new global::System.Func<object, global::lanvetor.evtedor.gameData.ClanWarSquad>(global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_64.__hx_current.Delegate), v13);
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_63 __hx_current;

	}
}
