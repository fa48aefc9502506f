/*
 * Value converter for Fun_77: turns one raw nested value into a DispatchingDictionary with string
 * keys and int values. Fun_80 keeps the keys as text, and Fun_79 converts the values with
 * Runtime.toInt.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_78 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_78() : base(1, 0) {

		}

		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v6 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1));
			return this.Delegate(v6);
		}


		/// <summary>
		/// The lazily created converter singletons are shared by every inner dictionary this method
		/// builds, because they hold no state.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> Delegate(object v6) {
			if (global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_80.__hx_current == null) {
				global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_80.__hx_current = new global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_80();
			}

			if (global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_79.__hx_current == null) {
				global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_79.__hx_current = new global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_79();
			}

			// Each call makes a new inner dictionary around v6.
			return new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(new global::System.Func<string, string>(global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_80.__hx_current.Delegate), new global::System.Func<object, int>(global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_79.__hx_current.Delegate), v6);
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_78 __hx_current;

	}
}
