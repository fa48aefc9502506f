/*
 * Builds a DispatchingDictionary with string keys and int values from one raw dynamic value.
 * Fun_69 passes each key through as text, and Fun_68 converts each value with Runtime.toInt.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_711__Fun_67 : global::haxe.lang.Function {

		public PlayerData_new_711__Fun_67() : base(1, 0) {

		}

		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object v6 = ((__fn_dyn1 == Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1));
			return this.Delegate(v6);
		}


		/// <summary>
		/// Each converter singleton is created when first needed and then reused; they hold no
		/// fields, so sharing them across dictionaries changes nothing.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> Delegate(object v11) {
			if (global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_69.__hx_current == null) {
				global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_69.__hx_current = new global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_69();
			}

			if (global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_68.__hx_current == null) {
				global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_68.__hx_current = new global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_68();
			}

			// Keys stay strings here, unlike Fun_51, where they are parsed to int.
			return new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(new global::System.Func<string, string>(global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_69.__hx_current.Delegate), new global::System.Func<object, int>(global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_68.__hx_current.Delegate), v11);
		}


		public static global::lanvetor.evtedor.gameData.PlayerData_new_711__Fun_67 __hx_current;

	}
}
