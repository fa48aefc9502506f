/*
 * Builds a black market lot from an untyped data object: the id part is parsed by
 * BlackMarketLotDef_id, and each cost list becomes an array of string-to-int dictionaries, one per
 * position in the source array. The constructor fills every field, and the getters return the
 * stored references, so all callers share the same arrays and dictionaries.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// A black market lot: what it sells and its costs at each refresh number (the last one stands for all later ones).
	/// </summary>
	public class BlackMarketLotDef {
		public BlackMarketLotDef(object value) {
			this._id = new BlackMarketLotDef_id(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
			global::haxe.root.Array<object> reputationCostSrc = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(value, "reputationCost", 1278667558, true)) );
			this._reputationCost = new global::System.Collections.Generic.Dictionary<string, int>[reputationCostSrc.length];
			// Array order is kept, so source element i becomes _reputationCost[i]; keys stay as
			// given, each value goes through Runtime.toInt, and an empty source list gives an
			// empty array, not null.
			for (int i = 0; i < reputationCostSrc.length; i++) this._reputationCost[i] = new global::lanvetor.DispatchingDictionary<string, int, int>(k => k, v => global::haxe.lang.Runtime.toInt(v), reputationCostSrc[i]);
			// resourcesCost is optional: when the key is missing, _resourcesCost stays null,
			// whereas reputationCost is read without a presence check and must exist.
			if (global::haxe.root.Reflect.hasField(value, "resourcesCost")) {
				global::haxe.root.Array<object> resourcesCostSrc = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(value, "resourcesCost", 2143885522, true)) );
				this._resourcesCost = new global::System.Collections.Generic.Dictionary<string, int>[resourcesCostSrc.length];
				for (int i = 0; i < resourcesCostSrc.length; i++) this._resourcesCost[i] = new global::lanvetor.DispatchingDictionary<string, int, int>(k => k, v => global::haxe.lang.Runtime.toInt(v), resourcesCostSrc[i]);
			}
		}

		public BlackMarketLotDef_id id { get { return this._get_id(); } }

		protected BlackMarketLotDef_id _id;

		protected BlackMarketLotDef_id _get_id() {
			return this._id;
		}

		public global::System.Collections.Generic.Dictionary<string, int>[] reputationCost { get { return this._get_reputationCost(); } }

		protected global::System.Collections.Generic.Dictionary<string, int>[] _reputationCost;

		protected global::System.Collections.Generic.Dictionary<string, int>[] _get_reputationCost() {
			return this._reputationCost;
		}

		public global::System.Collections.Generic.Dictionary<string, int>[] resourcesCost { get { return this._get_resourcesCost(); } }

		protected global::System.Collections.Generic.Dictionary<string, int>[] _resourcesCost;

		protected global::System.Collections.Generic.Dictionary<string, int>[] _get_resourcesCost() {
			return this._resourcesCost;
		}
	}
}
