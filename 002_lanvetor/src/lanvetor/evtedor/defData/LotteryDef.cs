/*
 * Converts a dynamic lottery object into a chest id, a name, an int array of jackpots and two cost
 * maps. The cost maps are keyed by the field names of the playCost and resetCost objects. Both
 * maps are built the same way, with Runtime.toInt on each value, and every collection is returned
 * by reference.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class LotteryDef {
		public LotteryDef(object value) {
			_chestId = Runtime.toString(Runtime.getField(value, "chestId", 499046652, true));
			// jackpots must be a Haxe Array. It is filled from the last index down, so jackpots[0]
			// is the source's first element, and an empty source gives an empty int[].
			global::haxe.root.Array jackpotsArray = ((global::haxe.root.Array) (Runtime.getField(value, "jackpots", 1813417949, true)) );
			int jackpotCount = jackpotsArray.length;
			int[] jackpotValues = new int[jackpotCount];
			while (jackpotCount-- > 0) {
				jackpotValues[jackpotCount] = Runtime.toInt(jackpotsArray.__get(jackpotCount));
			}
			_jackpots = jackpotValues;
			_name = Runtime.toString(Runtime.getField(value, "name", 1224700491, true));
			// For example, playCost {"k": 50} gives playCost["k"] == 50. Dictionary.Add would
			// throw on a repeated key.
			object playCostObj = Runtime.getField(value, "playCost", 836248161, true);
			global::System.Collections.Generic.Dictionary<string, int> playCostMap = new global::System.Collections.Generic.Dictionary<string, int>();
			int playCostIndex = 0;
			global::haxe.root.Array playCostKeys = global::haxe.root.Reflect.fields(playCostObj);
			while (playCostIndex < playCostKeys.length) {
				string playCostKey = Runtime.toString(playCostKeys.__get(playCostIndex));
				playCostIndex++;
				playCostMap.Add(playCostKey, Runtime.toInt(global::haxe.root.Reflect.field(playCostObj, playCostKey)));
			}
			_playCost = playCostMap;
			// resetCost is read separately from playCost, so the two maps may hold different key
			// sets.
			object resetCostObj = Runtime.getField(value, "resetCost", 129025980, true);
			global::System.Collections.Generic.Dictionary<string, int> resetCostMap = new global::System.Collections.Generic.Dictionary<string, int>();
			int resetCostIndex = 0;
			global::haxe.root.Array resetCostKeys = global::haxe.root.Reflect.fields(resetCostObj);
			while (resetCostIndex < resetCostKeys.length) {
				string resetCostKey = Runtime.toString(resetCostKeys.__get(resetCostIndex));
				resetCostIndex++;
				resetCostMap.Add(resetCostKey, Runtime.toInt(global::haxe.root.Reflect.field(resetCostObj, resetCostKey)));
			}
			_resetCost = resetCostMap;
		}
		
		public string chestId {
			get { return _get_chestId(); }
		}
		
		public int[] jackpots {
			get { return _get_jackpots(); }
		}
		
		public string name {
			get { return _get_name(); }
		}
		
		public global::System.Collections.Generic.Dictionary<string, int> playCost {
			get { return _get_playCost(); }
		}
		
		public global::System.Collections.Generic.Dictionary<string, int> resetCost {
			get { return _get_resetCost(); }
		}
		
		protected string _chestId;
		protected int[] _jackpots;
		protected string _name;
		protected global::System.Collections.Generic.Dictionary<string, int> _playCost;
		protected global::System.Collections.Generic.Dictionary<string, int> _resetCost;
		
		protected string _get_chestId() {
			return this._chestId;
		}
		
		protected int[] _get_jackpots() {
			return this._jackpots;
		}
		
		protected string _get_name() {
			return this._name;
		}
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_playCost() {
			return this._playCost;
		}
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_resetCost() {
			return this._resetCost;
		}
		
	}
}
