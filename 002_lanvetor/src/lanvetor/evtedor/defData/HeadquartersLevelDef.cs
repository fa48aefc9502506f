/*
 * Adds two name-to-integer tables, mapItemsAmount and reputationLimits, to a resource storage
 * level. Each is built from the matching object's own fields after the base constructor runs, and
 * a read-only property exposes it.
 */
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
	public class HeadquartersLevelDef : ResourceStorageLevelDef {
		protected Dictionary<string, int> _mapItemsAmount;
				
		protected Dictionary<string, int> _reputationLimits;
				
		public HeadquartersLevelDef(object value) : base(value) {
			// Example: the object {a: 2, b: 1} yields the entries a → 2 and b → 1, with each value
			// passed through Runtime.toInt.
			object mapItemsAmount = haxe.lang.Runtime.getField(value, "mapItemsAmount", 1109118140, true);
			_mapItemsAmount = new Dictionary<string, int>();
			int mapItemsAmount_i = 0;
			haxe.root.Array mapItemsAmount_fields = haxe.root.Reflect.fields(mapItemsAmount);
			while (mapItemsAmount_i < mapItemsAmount_fields.length) {
				string k = haxe.lang.Runtime.toString(mapItemsAmount_fields.__get(mapItemsAmount_i));
				++mapItemsAmount_i;
				// Dictionary.Add throws ArgumentException if a field name appears twice.
				_mapItemsAmount.Add(k, haxe.lang.Runtime.toInt(haxe.root.Reflect.@field(mapItemsAmount, k)));
			}
			
			// Built the same way as mapItemsAmount into a separate dictionary, with k1 keeping the
			// two loops' names apart.
			object reputationLimits = haxe.lang.Runtime.getField(value, "reputationLimits", 418646513, true);
			_reputationLimits = new Dictionary<string, int>();
			int reputationLimits_i = 0;
			haxe.root.Array reputationLimits_fields = haxe.root.Reflect.fields(reputationLimits);
			while (reputationLimits_i < reputationLimits_fields.length) {
				string k1 = haxe.lang.Runtime.toString(reputationLimits_fields.__get(reputationLimits_i));
				++reputationLimits_i;
				_reputationLimits.Add(k1, haxe.lang.Runtime.toInt(haxe.root.Reflect.@field(reputationLimits, k1)));
			}
			
		}
		
		public Dictionary<string, int> reputationLimits {
			get {
				return _get_reputationLimits();
			}
		}
		
		
		public Dictionary<string, int> mapItemsAmount {
			get {
				return _get_mapItemsAmount();
			}
		}
		
		
		protected Dictionary<string, int> _get_mapItemsAmount() {
			return _mapItemsAmount;
		}
		
		
		protected Dictionary<string, int> _get_reputationLimits() {
			return _reputationLimits;
		}
	}
}
