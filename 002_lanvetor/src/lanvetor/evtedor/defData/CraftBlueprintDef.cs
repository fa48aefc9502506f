/*
 * Reads a crafting definition from a dynamic object: a cost map, a duration, a map of required
 * consumables, an optional restriction, and the result consumable with its amount. Both maps are
 * built by listing the source object's field names and converting each value to int. Only
 * restriction is guarded by an existence check; the other keys are read unconditionally. The
 * values are exposed only through getters after construction.
 */
using System.Collections.Generic;
using lanvetor.evtedor.defData;
namespace lanvetor.evtedor.defData {
	public class CraftBlueprintDef {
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
		
		protected Dictionary<string, int> _requiredConsumables;
		
		protected Dictionary<string, int> _get_requiredConsumables() {
			return this._requiredConsumables;
		}
		
		public Dictionary<string, int> requiredConsumables {
			get { return _get_requiredConsumables(); }
		}
		
		protected RestrictionsDef _restriction;
		
		protected RestrictionsDef _get_restriction() {
			return this._restriction;
		}
		
		public RestrictionsDef restriction {
			get { return _get_restriction(); }
		}
		
		protected int _resultAmount;
		
		protected int _get_resultAmount() {
			return this._resultAmount;
		}
		
		public int resultAmount {
			get { return _get_resultAmount(); }
		}
		
		protected string _resultConsumable;
		
		protected string _get_resultConsumable() {
			return this._resultConsumable;
		}
		
		public string resultConsumable {
			get { return _get_resultConsumable(); }
		}
		
		public CraftBlueprintDef(object value) {
			{
				var value1 = global::haxe.lang.Runtime.getField(value, "cost", 1103412813, true);
				var result = new Dictionary<string, int>();
				// One dictionary entry is created per field name. An empty source object gives an
				// empty map, not null.
				var keys = global::haxe.root.Reflect.fields(value1);
				for (var j = 0; j < keys.length; ++j) {
					var key1 = global::haxe.lang.Runtime.toString(keys.__get(j));
					var value2 = global::haxe.root.Reflect.field(value1, key1);
					result[key1] = global::haxe.lang.Runtime.toInt(value2);
				}
				this._cost = result;
			}
			
			// Duration keeps its fractional part as a double.
			this._duration = global::haxe.lang.Runtime.getField_f(value, "duration", 344854356, true);
			
			{
				var value1 = global::haxe.lang.Runtime.getField(value, "requiredConsumables", 2031107921, true);
				var result = new Dictionary<string, int>();
				// This is built the same way as cost, giving one int entry per field of the source
				// object.
				var keys = global::haxe.root.Reflect.fields(value1);
				for (var j = 0; j < keys.length; ++j) {
					var key1 = global::haxe.lang.Runtime.toString(keys.__get(j));
					var value2 = global::haxe.root.Reflect.field(value1, key1);
					result[key1] = global::haxe.lang.Runtime.toInt(value2);
				}
				this._requiredConsumables = result;
			}
			
			// Restriction is the only optional key here. When it is absent the property stays
			// null, so code reading it must allow for null.
			if (global::haxe.root.Reflect.hasField(value, "restriction")) {
				this._restriction = new RestrictionsDef(global::haxe.lang.Runtime.getField(value, "restriction", 996864012, true));
			}
			
			// The int cast truncates toward zero, for example 1.9 becomes 1.
			this._resultAmount = (int)global::haxe.lang.Runtime.getField_f(value, "resultAmount", 1801548437, true);
			
			this._resultConsumable = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "resultConsumable", 1206593504, true));
		}
	}
}
