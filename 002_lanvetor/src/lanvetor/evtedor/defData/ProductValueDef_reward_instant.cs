namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Reward given at once for a product; bonus is the part of the resources shown as extra.
	/// </summary>
	public class ProductValueDef_reward_instant : CommonRewardDef {
		public ProductValueDef_reward_instant(object value) : base(value) {
			if (global::haxe.root.Reflect.hasField(value, "bonus")) {
				this._bonus = new global::lanvetor.DispatchingDictionary<string, int, int>(k => k, v => global::haxe.lang.Runtime.toInt(v), global::haxe.lang.Runtime.getField(value, "bonus", 922183327, true));
			}
		}

		public global::System.Collections.Generic.Dictionary<string, int> bonus { get { return this._get_bonus(); } }

		protected global::System.Collections.Generic.Dictionary<string, int> _bonus;

		protected global::System.Collections.Generic.Dictionary<string, int> _get_bonus() {
			return this._bonus;
		}
	}
}
