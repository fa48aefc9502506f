/*
 * Extends the shared map item level data with two per-resource int maps. Both are read from the
 * same raw object that the base constructor receives.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Generator level: what it holds and what it makes of each resource per hour.
	/// </summary>
	public class ResGeneratorLevelDef : MapItemLevelDef {
		/// <summary>
		/// base(value) runs first, so the base part is filled before capacity and rate are read.
		/// </summary>
		public ResGeneratorLevelDef(object value) : base(value) {
			// Keys stay as raw resource names and each amount passes through toInt.
			this._capacity = new global::lanvetor.DispatchingDictionary<string, int, int>(k => k, v => global::haxe.lang.Runtime.toInt(v), global::haxe.lang.Runtime.getField(value, "capacity", 1136329018, true));
			// rate is a separate map from capacity. Nothing here checks that both name the same
			// resources, so a resource may appear in one and not the other.
			this._rate = new global::lanvetor.DispatchingDictionary<string, int, int>(k => k, v => global::haxe.lang.Runtime.toInt(v), global::haxe.lang.Runtime.getField(value, "rate", 1269060320, true));
		}

		public global::System.Collections.Generic.Dictionary<string, int> capacity { get { return this._get_capacity(); } }

		protected global::System.Collections.Generic.Dictionary<string, int> _capacity;

		protected global::System.Collections.Generic.Dictionary<string, int> _get_capacity() {
			return this._capacity;
		}

		public global::System.Collections.Generic.Dictionary<string, int> rate { get { return this._get_rate(); } }

		protected global::System.Collections.Generic.Dictionary<string, int> _rate;

		protected global::System.Collections.Generic.Dictionary<string, int> _get_rate() {
			return this._rate;
		}
	}
}
