/*
 * Reads an array of objects and turns each one into a string-to-int map, keeping array order. The
 * result is exposed read-only as levelWeights.
 */
using System;
using System.Collections.Generic;
using lanvetor.evtedor.defData;
namespace lanvetor.evtedor.defData {
	public class ContractSettingsDef {
		protected Dictionary<string, int>[] _levelWeights;
		
		protected Dictionary<string, int>[] _get_levelWeights() {
			return this._levelWeights;
		}
		
		public Dictionary<string, int>[] levelWeights {
			get { return _get_levelWeights(); }
		}
		
		public ContractSettingsDef(object value) {
			{
				var value1 = (global::haxe.root.Array)global::haxe.lang.Runtime.getField(value, "levelWeights", 1319789271, true);
				// This has one slot per source element. Each slot's map gets one entry per field
				// of that element, so an element with fields x = 1 and y = 3 becomes a two-entry
				// map.
				var result = new Dictionary<string, int>[value1.length];
				for (var i = 0; i < value1.length; ++i) {
					var value2 = value1.__get(i);
					var result1 = new Dictionary<string, int>();
					var keys = global::haxe.root.Reflect.fields(value2);
					for (var j = 0; j < keys.length; ++j) {
						var key1 = global::haxe.lang.Runtime.toString(keys.__get(j));
						var value3 = global::haxe.root.Reflect.field(value2, key1);
						result1[key1] = global::haxe.lang.Runtime.toInt(value3);
					}
					result[i] = result1;
				}
				this._levelWeights = result;
			}
		}
	}
}
