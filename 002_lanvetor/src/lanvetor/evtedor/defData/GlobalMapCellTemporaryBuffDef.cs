/*
 * Reads a temporary-buff cell after the base constructor runs. It turns the rewardConsumables
 * array into typed element objects and stores a floating-point multiplier, and read-only
 * properties expose both.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class GlobalMapCellTemporaryBuffDef : GlobalMapCellDef {
		protected GlobalMapCellTemporaryBuffDef_rewardConsumables_element[] _rewardConsumables;
				
		protected double _rewardResourceMultiplier;
				
		public GlobalMapCellTemporaryBuffDef(object value) : base(value) {
			// The cast expects a haxe array, and any other value makes it throw.
			haxe.root.Array rewardConsumables = (haxe.root.Array)haxe.lang.Runtime.getField(value, "rewardConsumables", 1254608705, true);
			int rewardConsumables_ec = rewardConsumables.length;
			// The loop fills the array from the last index down, visiting 2, 1, 0 for a length of
			// 3, so element order matches the source; a length of 0 leaves an empty array.
			var rewardConsumables_el = new GlobalMapCellTemporaryBuffDef_rewardConsumables_element[rewardConsumables_ec];
			while (rewardConsumables_ec-- > 0) rewardConsumables_el[rewardConsumables_ec] = new GlobalMapCellTemporaryBuffDef_rewardConsumables_element(rewardConsumables.__get(rewardConsumables_ec));
			_rewardConsumables = rewardConsumables_el;
			_rewardResourceMultiplier = haxe.lang.Runtime.getField_f(value, "rewardResourceMultiplier", 1390042430, true);
		}
		
		public double rewardResourceMultiplier {
			get {
				return _get_rewardResourceMultiplier();
			}
		}
		
		
		public GlobalMapCellTemporaryBuffDef_rewardConsumables_element[] rewardConsumables {
			get {
				return _get_rewardConsumables();
			}
		}
		
		
		protected GlobalMapCellTemporaryBuffDef_rewardConsumables_element[] _get_rewardConsumables() {
			return _rewardConsumables;
		}
		
		
		protected double _get_rewardResourceMultiplier() {
			return _rewardResourceMultiplier;
		}
	}
}
