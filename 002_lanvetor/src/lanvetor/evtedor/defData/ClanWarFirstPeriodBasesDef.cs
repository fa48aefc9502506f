/*
 * Parses the first-period bases definition from one decoded object in three steps. First the
 * "levels" array becomes ClanWarFirstPeriodBaseLevelDef entries. Then the "mapPacks" object
 * becomes a dictionary from pack name to an array of map entries. Last, "resourceMultiplier" is
 * kept as a double. Each nested entry parses its own part of the object while this constructor
 * runs, and afterwards everything is only read through the properties.
 */
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
	public class ClanWarFirstPeriodBasesDef {

		public ClanWarFirstPeriodBasesDef(object value) {
			// The cast requires "levels" to be a haxe Array, and the loop below keeps its element
			// order.
			global::haxe.root.Array _this = ((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(value, "levels", 609205871, true)));
			int _this1 = _this.length;
			this._levels = new global::lanvetor.evtedor.defData.ClanWarFirstPeriodBaseLevelDef[_this1];
			// Post-decrement fills from the last index down. With length 3 the body runs for 2, 1
			// and 0, so source element i lands at index i. An empty array gives a zero-length
			// result, not null.
			while (_this1-- > 0) {
				this._levels[_this1] = new global::lanvetor.evtedor.defData.ClanWarFirstPeriodBaseLevelDef(_this.__get(_this1));
			}

			object _this2 = global::haxe.lang.Runtime.getField(value, "mapPacks", 881628990, true);
			global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.ClanWarFirstPeriodMapPackDef_element[]> result = new global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.ClanWarFirstPeriodMapPackDef_element[]>();
			int _g = 0;
			global::haxe.root.Array __temp_fields1021 = global::haxe.root.Reflect.fields(_this2);
			// Runs once per field of "mapPacks". Each field's value must itself be an array, and
			// it is converted the same back-to-front way.
			while (_g < __temp_fields1021.length) {
				string name = global::haxe.lang.Runtime.toString(__temp_fields1021.__get(_g));
				_g++;
				global::haxe.root.Array _this3 = ((global::haxe.root.Array)(global::haxe.root.Reflect.field(_this2, name)));
				int _this4 = _this3.length;
				global::lanvetor.evtedor.defData.ClanWarFirstPeriodMapPackDef_element[] result1 = new global::lanvetor.evtedor.defData.ClanWarFirstPeriodMapPackDef_element[_this4];
				while (_this4-- > 0) {
					result1[_this4] = new global::lanvetor.evtedor.defData.ClanWarFirstPeriodMapPackDef_element(_this3.__get(_this4));
				}

				// Keyed by the field name, so a field holding two entries becomes a two-element
				// array under that name.
				result.Add(name, result1);
			}

			this._mapPacks = result;
			// Kept as a double, unlike the int-cast fields in the level entries, so a fractional
			// multiplier such as 1.5 survives.
			this._resourceMultiplier = ((double)(global::haxe.lang.Runtime.getField_f(value, "resourceMultiplier", 871339503, true)));
		}

		public double resourceMultiplier {
			get {
				return this._get_resourceMultiplier();
			}
		}

		public global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.ClanWarFirstPeriodMapPackDef_element[]> mapPacks {
			get {
				return this._get_mapPacks();
			}
		}

		public global::lanvetor.evtedor.defData.ClanWarFirstPeriodBaseLevelDef[] levels {
			get {
				return this._get_levels();
			}
		}

		protected global::lanvetor.evtedor.defData.ClanWarFirstPeriodBaseLevelDef[] _levels;
		protected global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.ClanWarFirstPeriodMapPackDef_element[]> _mapPacks;
		protected double _resourceMultiplier;
		protected global::lanvetor.evtedor.defData.ClanWarFirstPeriodBaseLevelDef[] _get_levels() {
			return this._levels;
		}

		protected global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.ClanWarFirstPeriodMapPackDef_element[]> _get_mapPacks() {
			return this._mapPacks;
		}

		protected double _get_resourceMultiplier() {
			return this._resourceMultiplier;
		}
	}
}
