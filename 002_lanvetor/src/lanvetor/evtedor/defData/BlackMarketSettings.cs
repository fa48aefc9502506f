/*
 * Reads the list of forced refresh costs from an untyped object into an int array, keeping source
 * order.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Black market settings: the real-money cost of each forced refresh, in order.
	/// </summary>
	public class BlackMarketSettings {
		public BlackMarketSettings(object value) {
			global::haxe.root.Array<object> forceRefreshCostsSrc = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(value, "forceRefreshCosts", 1459844150, true)) );
			this._forceRefreshCosts = new int[forceRefreshCostsSrc.length];
			// forceRefreshCosts is required; each element goes through Runtime.toInt, and an empty
			// source list gives an empty array.
			for (int i = 0; i < forceRefreshCostsSrc.length; i++) this._forceRefreshCosts[i] = global::haxe.lang.Runtime.toInt(forceRefreshCostsSrc[i]);
		}

		public int[] forceRefreshCosts { get { return this._get_forceRefreshCosts(); } }

		protected int[] _forceRefreshCosts;

		protected int[] _get_forceRefreshCosts() {
			return this._forceRefreshCosts;
		}
	}
}
