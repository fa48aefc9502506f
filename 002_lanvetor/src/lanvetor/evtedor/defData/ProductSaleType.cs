/*
 * Reads a sale record with two optional maps. Each map is built only when its field is present,
 * and an absent map stays null. bonus is exposed as its DispatchingDictionary type, while discount
 * is exposed only as a Dictionary.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// What an in-app sale changes: discount maps a product to its discounted product, bonus maps a product value to extra resources.
	/// </summary>
	public class ProductSaleType {
		public ProductSaleType(object value) {
			// Keys and values both stay strings, and values pass through toString.
			if (global::haxe.root.Reflect.hasField(value, "discount")) {
				this._discount = new global::lanvetor.DispatchingDictionary<string, string, string>(k => k, v => global::haxe.lang.Runtime.toString(v), global::haxe.lang.Runtime.getField(value, "discount", 728763585, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "bonus")) {
				// Two levels. The outer key stays a string. In each inner map, r => r keeps
				// resource names as given and n => toInt(n) converts each amount, so a raw 50 is
				// stored as int 50.
				this._bonus = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, int?>, global::lanvetor.DispatchingDictionary<string, int, int?>>(k => k, v => new global::lanvetor.DispatchingDictionary<string, int, int?>(r => r, n => global::haxe.lang.Runtime.toInt(n), v), global::haxe.lang.Runtime.getField(value, "bonus", 922183327, true));
			}
		}

		/// <summary>
		/// Unlike discount, this property returns the DispatchingDictionary type itself, so callers
		/// reach its own members without a cast.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, int?>, global::lanvetor.DispatchingDictionary<string, int, int?>> bonus { get { return this._get_bonus(); } }

		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, int?>, global::lanvetor.DispatchingDictionary<string, int, int?>> _bonus;

		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, int?>, global::lanvetor.DispatchingDictionary<string, int, int?>> _get_bonus() {
			return this._bonus;
		}

		public global::System.Collections.Generic.Dictionary<string, string> discount { get { return this._get_discount(); } }

		protected global::System.Collections.Generic.Dictionary<string, string> _discount;

		protected global::System.Collections.Generic.Dictionary<string, string> _get_discount() {
			return this._discount;
		}
	}
}
