namespace lanvetor.evtedor.defData {
	/// <summary>
	/// A global map cell named by a restriction (to be opened or captured); read by RestrictionsDef for both openCell and captureCell.
	/// </summary>
	public class RestrictionsDef_cell {
		public RestrictionsDef_cell(object value) {
			this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
		}

		public string id { get { return this._get_id(); } }

		protected string _id;

		protected string _get_id() {
			return this._id;
		}
	}
}
