namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Reward given each day of a subscription, for days days, with the points the subscription grants.
	/// </summary>
	public class ProductValueDef_reward_daily : CommonRewardDef {
		public ProductValueDef_reward_daily(object value) : base(value) {
			this._days = ((int) (global::haxe.lang.Runtime.getField_f(value, "days", 1113807511, true)) );
			this._points = ((int) (global::haxe.lang.Runtime.getField_f(value, "points", 1999508003, true)) );
		}

		public int days { get { return this._get_days(); } }

		protected int _days;

		protected int _get_days() {
			return this._days;
		}

		public int points { get { return this._get_points(); } }

		protected int _points;

		protected int _get_points() {
			return this._points;
		}
	}
}
