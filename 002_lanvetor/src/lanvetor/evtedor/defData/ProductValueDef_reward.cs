namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Reward of a product: given at once (instant) or each day of a subscription (daily).
	/// </summary>
	public class ProductValueDef_reward {
		public ProductValueDef_reward(object value) {
			if (global::haxe.root.Reflect.hasField(value, "instant")) {
				this._instant = new CommonRewardDef(global::haxe.lang.Runtime.getField(value, "instant", 228251361, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "daily")) {
				this._daily = new CommonRewardDef(global::haxe.lang.Runtime.getField(value, "daily", 1417658329, true));
			}
		}

		public CommonRewardDef instant { get { return this._get_instant(); } }

		protected CommonRewardDef _instant;

		protected CommonRewardDef _get_instant() {
			return this._instant;
		}

		public CommonRewardDef daily { get { return this._get_daily(); } }

		protected CommonRewardDef _daily;

		protected CommonRewardDef _get_daily() {
			return this._daily;
		}
	}
}
