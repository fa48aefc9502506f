/*
 * Builds a map of FreeChestsDef entries from the "regular" object of the parsed input, keyed by
 * integer, and exposes it read-only through the regular property.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class DefData_freeChestSettings {
		protected System.Collections.Generic.Dictionary<int, FreeChestsDef> _regular;

		public DefData_freeChestSettings (object value) {
			object source = haxe.lang.Runtime.getField(value, "regular", 42488412, true);
			System.Collections.Generic.Dictionary<int, FreeChestsDef> result = new System.Collections.Generic.Dictionary<int, FreeChestsDef>();
			int index = 0;
			haxe.root.Array keys = haxe.root.Reflect.fields(source);
			while ((index < keys.length)) {
				string key = haxe.lang.Runtime.toString(keys.__get(index));
				index = (index + 1);
				// Each field name is parsed as an integer key, so names such as "1" and "01" would
				// both give 1, and the second Add would throw ArgumentException.
				result.Add(haxe.lang.Runtime.toInt(haxe.root.Std.parseInt(key)), new FreeChestsDef(haxe.root.Reflect.field(source, key)));
			}
			_regular = result;
		}

		protected System.Collections.Generic.Dictionary<int, FreeChestsDef> _get_regular () {
			return this._regular;
		}

		public System.Collections.Generic.Dictionary<int, FreeChestsDef> regular {
			get {
				return _get_regular();
			}
		}
	}
}
