/*
 * Extends the shared map item level data with one per-resource int capacity map, read from the
 * same raw object.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Storage level: the amount of each resource it holds.
	/// </summary>
	public class ResourceStorageLevelDef : MapItemLevelDef {
		/// <summary>
		/// The base constructor runs on value first. Capacity is then read, with each amount
		/// converted by toInt.
		/// </summary>
		public ResourceStorageLevelDef(object value) : base(value) {
			this._capacity = new global::lanvetor.DispatchingDictionary<string, int, int>(k => k, v => global::haxe.lang.Runtime.toInt(v), global::haxe.lang.Runtime.getField(value, "capacity", 1136329018, true));
		}

		public global::System.Collections.Generic.Dictionary<string, int> capacity { get { return this._get_capacity(); } }

		protected global::System.Collections.Generic.Dictionary<string, int> _capacity;

		protected global::System.Collections.Generic.Dictionary<string, int> _get_capacity() {
			return this._capacity;
		}
	}
}
