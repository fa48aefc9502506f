/*
 * Reads a required default type and name, plus an optional string-to-string units map, from a
 * parsed object. The three values are exposed through read-only properties that forward to
 * protected getters.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class DeployTypeDef {
		protected string _defaultType;
		protected string _name;
		protected System.Collections.Generic.Dictionary<string, string> _units;

		public DeployTypeDef (object value) {
			_defaultType = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "defaultType", 516418587, true));
			_name = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "name", 1224700491, true));
			// When "units" is absent the field stays null, so callers of units must handle null
			// rather than an empty map.
			if (haxe.root.Reflect.hasField(value, "units")) {
				object source = haxe.lang.Runtime.getField(value, "units", 652700015, true);
				System.Collections.Generic.Dictionary<string, string> result = new System.Collections.Generic.Dictionary<string, string>();
				int index = 0;
				haxe.root.Array keys = haxe.root.Reflect.fields(source);
				while ((index < keys.length)) {
					string key = haxe.lang.Runtime.toString(keys.__get(index));
					index = (index + 1);
					// Each value is converted with the runtime's toString, so a numeric field
					// value is stored as its text form.
					result.Add(key, haxe.lang.Runtime.toString(haxe.root.Reflect.field(source, key)));
				}
				_units = result;
			}
		}

		protected string _get_defaultType () {
			return this._defaultType;
		}

		protected string _get_name () {
			return this._name;
		}

		protected System.Collections.Generic.Dictionary<string, string> _get_units () {
			return this._units;
		}

		public System.Collections.Generic.Dictionary<string, string> units {
			get {
				return _get_units();
			}
		}

		public string name {
			get {
				return _get_name();
			}
		}

		public string defaultType {
			get {
				return _get_defaultType();
			}
		}
	}
}
