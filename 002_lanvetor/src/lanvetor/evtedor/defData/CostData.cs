/*
 * Reads pricing data from a dynamic object: two string-to-int maps, cost and oldCost, plus
 * discount, discountGroup, instantCost and oldInstantCost. Each map is rebuilt by listing the
 * source object's field names and converting each value to int. Every key is read without an
 * existence check, so all six must be present. The values are exposed only through getters after
 * construction.
 */
using System.Collections.Generic;
using lanvetor.evtedor.defData;
namespace lanvetor.evtedor.defData {
	public class CostData {
		protected Dictionary<string, int> _cost;
		
		protected Dictionary<string, int> _get_cost() {
			return this._cost;
		}
		
		public Dictionary<string, int> cost {
			get { return _get_cost(); }
		}
		
		protected int _discount;
		
		protected int _get_discount() {
			return this._discount;
		}
		
		public int discount {
			get { return _get_discount(); }
		}
		
		protected string _discountGroup;
		
		protected string _get_discountGroup() {
			return this._discountGroup;
		}
		
		public string discountGroup {
			get { return _get_discountGroup(); }
		}
		
		protected int _instantCost;
		
		protected int _get_instantCost() {
			return this._instantCost;
		}
		
		public int instantCost {
			get { return _get_instantCost(); }
		}
		
		protected Dictionary<string, int> _oldCost;
		
		protected Dictionary<string, int> _get_oldCost() {
			return this._oldCost;
		}
		
		public Dictionary<string, int> oldCost {
			get { return _get_oldCost(); }
		}
		
		protected int _oldInstantCost;
		
		protected int _get_oldInstantCost() {
			return this._oldInstantCost;
		}
		
		public int oldInstantCost {
			get { return _get_oldInstantCost(); }
		}
		
		public CostData(object value) {
			{
				var value1 = global::haxe.lang.Runtime.getField(value, "cost", 1103412813, true);
				var result = new Dictionary<string, int>();
				// Each field name becomes one key. For example, a cost object with fields gold =
				// 100 and gems = 5 yields two entries, and an empty object yields an empty map
				// rather than null.
				var keys = global::haxe.root.Reflect.fields(value1);
				for (var j = 0; j < keys.length; ++j) {
					var key1 = global::haxe.lang.Runtime.toString(keys.__get(j));
					var value2 = global::haxe.root.Reflect.field(value1, key1);
					result[key1] = global::haxe.lang.Runtime.toInt(value2);
				}
				this._cost = result;
			}
			
			// Discount is read as a floating-point value and truncated by the int cast, so 12.6
			// becomes 12. It is stored as given, with no range check.
			this._discount = (int)global::haxe.lang.Runtime.getField_f(value, "discount", 728763585, true);
			
			this._discountGroup = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "discountGroup", 2129083070, true));
			
			this._instantCost = (int)global::haxe.lang.Runtime.getField_f(value, "instantCost", 1552172494, true);
			
			{
				// This uses the same conversion as cost above. The result is a separate
				// dictionary, so changing one map does not affect the other.
				var value1 = global::haxe.lang.Runtime.getField(value, "oldCost", 1997103764, true);
				var result = new Dictionary<string, int>();
				var keys = global::haxe.root.Reflect.fields(value1);
				for (var j = 0; j < keys.length; ++j) {
					var key1 = global::haxe.lang.Runtime.toString(keys.__get(j));
					var value2 = global::haxe.root.Reflect.field(value1, key1);
					result[key1] = global::haxe.lang.Runtime.toInt(value2);
				}
				this._oldCost = result;
			}
			
			// This is truncated toward zero in the same way as instantCost.
			this._oldInstantCost = (int)global::haxe.lang.Runtime.getField_f(value, "oldInstantCost", 1171900519, true);
		}
	}
}
