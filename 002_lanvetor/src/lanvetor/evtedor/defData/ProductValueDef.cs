/*
 * Reads three required fields of a product from a raw object: a nested reward wrapper, a price and
 * an icon string.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// What a product gives and its price in US dollars.
	/// </summary>
	public class ProductValueDef {
		public ProductValueDef(object value) {
			// The reward wrapper itself decides which of its optional parts exist, so reward is
			// never null here but its parts may be.
			this._reward = new ProductValueDef_reward(global::haxe.lang.Runtime.getField(value, "reward", 186260335, true));
			// The price is kept as the double read from the data, with no rounding.
			this._usdPrice = ((double) (global::haxe.lang.Runtime.getField_f(value, "usdPrice", 698045539, true)) );
			this._icon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "icon", 1169352569, true));
		}

		public ProductValueDef_reward reward { get { return this._get_reward(); } }

		protected ProductValueDef_reward _reward;

		protected ProductValueDef_reward _get_reward() {
			return this._reward;
		}

		public double usdPrice { get { return this._get_usdPrice(); } }

		protected double _usdPrice;

		protected double _get_usdPrice() {
			return this._usdPrice;
		}

		public string icon { get { return this._get_icon(); } }

		protected string _icon;

		protected string _get_icon() {
			return this._icon;
		}
	}
}
