/*
 * Wraps a product reward whose two optional parts, instant and daily, are each built only when the
 * raw record carries them.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Reward of a product: given at once (instant) or each day of a subscription (daily).
	/// </summary>
	public class ProductValueDef_reward {
		public ProductValueDef_reward(object value) {
			// The checks are independent, so a reward may carry both parts, one, or neither. An
			// absent part leaves its property null, and callers must test before use.
			if (global::haxe.root.Reflect.hasField(value, "instant")) {
				this._instant = new ProductValueDef_reward_instant(global::haxe.lang.Runtime.getField(value, "instant", 228251361, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "daily")) {
				this._daily = new ProductValueDef_reward_daily(global::haxe.lang.Runtime.getField(value, "daily", 1417658329, true));
			}
		}

		public ProductValueDef_reward_instant instant { get { return this._get_instant(); } }

		protected ProductValueDef_reward_instant _instant;

		protected ProductValueDef_reward_instant _get_instant() {
			return this._instant;
		}

		public ProductValueDef_reward_daily daily { get { return this._get_daily(); } }

		protected ProductValueDef_reward_daily _daily;

		protected ProductValueDef_reward_daily _get_daily() {
			return this._daily;
		}
	}
}
