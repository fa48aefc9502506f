/*
 * Copies the "costs" array of the parsed input into a plain int array, one element at a time, and
 * exposes it through costs.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class DefData_renameSettings {
		protected int[] _costs;

		public DefData_renameSettings (object value) {
			haxe.root.Array items = ((haxe.root.Array)(haxe.lang.Runtime.getField(value, "costs", 1247921542, true)));
			int count = items.length;
			int[] result = new int[count];
			// Walks from the last index down, so the order is kept: three items fill indexes 2, 1
			// and then 0.
			while ((count-- > 0)) {
				result[count] = haxe.lang.Runtime.toInt(items.__get(count));
			}
			_costs = result;
		}

		protected int[] _get_costs () {
			return this._costs;
		}

		public int[] costs {
			get {
				return _get_costs();
			}
		}
	}
}
