/*
 * Adds two optional ints, points and refill, to the fields that CommonRewardDef reads from the
 * same object.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Reward of an npc chain event step: a common reward plus chain points and an energy refill.
	/// </summary>
	public class ChainEventRewardDef : CommonRewardDef {
		public ChainEventRewardDef(object value) : base(value) {
			// Each key is checked on its own. A missing one leaves its Nullable<int> null, which
			// callers can tell apart from an explicit 0.
			if (global::haxe.root.Reflect.hasField(value, "points")) {
				this._points = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "points", 1999508003, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "refill")) {
				this._refill = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "refill", 2145617846, true));
			}
		}

		public global::System.Nullable<int> points { get { return this._get_points(); } }

		protected global::System.Nullable<int> _points;

		protected global::System.Nullable<int> _get_points() {
			return this._points;
		}

		public global::System.Nullable<int> refill { get { return this._get_refill(); } }

		protected global::System.Nullable<int> _refill;

		protected global::System.Nullable<int> _get_refill() {
			return this._refill;
		}
	}
}
