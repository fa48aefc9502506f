/*
 * Turns one level's nested dynamic data into typed collections: two maps from a string key to an
 * array of reward categories, a cost map from string to int, a duration, an optional reward count,
 * and an array of integer maps. Each map is rebuilt by listing the source object's field names and
 * converting the value under each name. Every key is read without an existence check, so all of
 * them are required in the source. Construction is the only place the values are set; the class
 * exposes them through getters only.
 */
using System;
using System.Collections.Generic;
using lanvetor.evtedor.defData;
namespace lanvetor.evtedor.defData {
	public class ContractLevelDef {
		protected Dictionary<string, ContractRewardCategory[]> _baseRewardCategories;
		
		protected Dictionary<string, ContractRewardCategory[]> _get_baseRewardCategories() {
			return this._baseRewardCategories;
		}
		
		public Dictionary<string, ContractRewardCategory[]> baseRewardCategories {
			get { return _get_baseRewardCategories(); }
		}
		
		protected Dictionary<string, int> _cost;
		
		protected Dictionary<string, int> _get_cost() {
			return this._cost;
		}
		
		public Dictionary<string, int> cost {
			get { return _get_cost(); }
		}
		
		protected double _duration;
		
		protected double _get_duration() {
			return this._duration;
		}
		
		public double duration {
			get { return _get_duration(); }
		}
		
		protected Dictionary<string, ContractRewardCategory[]> _optionalRewardCategories;
		
		protected Dictionary<string, ContractRewardCategory[]> _get_optionalRewardCategories() {
			return this._optionalRewardCategories;
		}
		
		public Dictionary<string, ContractRewardCategory[]> optionalRewardCategories {
			get { return _get_optionalRewardCategories(); }
		}
		
		protected int _optionalRewardCount;
		
		protected int _get_optionalRewardCount() {
			return this._optionalRewardCount;
		}
		
		public int optionalRewardCount {
			get { return _get_optionalRewardCount(); }
		}
		
		protected Dictionary<string, int>[] _optionalRewardUrns;
		
		protected Dictionary<string, int>[] _get_optionalRewardUrns() {
			return this._optionalRewardUrns;
		}
		
		public Dictionary<string, int>[] optionalRewardUrns {
			get { return _get_optionalRewardUrns(); }
		}
		
		public ContractLevelDef(object value) {
			{
				var value1 = global::haxe.lang.Runtime.getField(value, "baseRewardCategories", 546812252, true);
				var result = new Dictionary<string, ContractRewardCategory[]>();
				// This lists the source object's field names. Each name becomes one dictionary
				// key, so a source with fields a and b produces a two-entry map, and an object
				// with no fields produces an empty map.
				var keys = global::haxe.root.Reflect.fields(value1);
				for (var j = 0; j < keys.length; ++j) {
					var key1 = global::haxe.lang.Runtime.toString(keys.__get(j));
					var value2 = global::haxe.root.Reflect.field(value1, key1);
					{
						// Each map entry's value must be an array. Each of its elements becomes a
						// ContractRewardCategory, keeping the source order.
						var value3 = (global::haxe.root.Array)value2;
						var result1 = new ContractRewardCategory[value3.length];
						for (var i = 0; i < value3.length; ++i) {
							result1[i] = new ContractRewardCategory(value3.__get(i));
						}
						result[key1] = result1;
					}
				}
				this._baseRewardCategories = result;
			}
			
			{
				var value1 = global::haxe.lang.Runtime.getField(value, "cost", 1103412813, true);
				var result = new Dictionary<string, int>();
				var keys = global::haxe.root.Reflect.fields(value1);
				for (var j = 0; j < keys.length; ++j) {
					var key1 = global::haxe.lang.Runtime.toString(keys.__get(j));
					var value2 = global::haxe.root.Reflect.field(value1, key1);
					// Each cost amount is converted to int by the runtime, so the map holds whole
					// numbers keyed by the source field names.
					result[key1] = global::haxe.lang.Runtime.toInt(value2);
				}
				this._cost = result;
			}
			
			// Duration stays a double, with no truncation, unlike the int fields in this class.
			this._duration = global::haxe.lang.Runtime.getField_f(value, "duration", 344854356, true);
			
			{
				// This is built exactly like the base categories map above, using the same key
				// listing and per-element conversion.
				var value1 = global::haxe.lang.Runtime.getField(value, "optionalRewardCategories", 1986381547, true);
				var result = new Dictionary<string, ContractRewardCategory[]>();
				var keys = global::haxe.root.Reflect.fields(value1);
				for (var j = 0; j < keys.length; ++j) {
					var key1 = global::haxe.lang.Runtime.toString(keys.__get(j));
					var value2 = global::haxe.root.Reflect.field(value1, key1);
					{
						var value3 = (global::haxe.root.Array)value2;
						var result1 = new ContractRewardCategory[value3.length];
						for (var i = 0; i < value3.length; ++i) {
							result1[i] = new ContractRewardCategory(value3.__get(i));
						}
						result[key1] = result1;
					}
				}
				this._optionalRewardCategories = result;
			}
			
			// The int cast drops any fractional part, so 2.5 is stored as 2.
			this._optionalRewardCount = (int)global::haxe.lang.Runtime.getField_f(value, "optionalRewardCount", 1823118112, true);
			
			{
				// This is an array of maps: each array element is an object whose fields become
				// one string-to-int dictionary, stored at the same index as its source element.
				var value1 = (global::haxe.root.Array)global::haxe.lang.Runtime.getField(value, "optionalRewardUrns", 1421311665, true);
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
				this._optionalRewardUrns = result;
			}
		}
	}
}
