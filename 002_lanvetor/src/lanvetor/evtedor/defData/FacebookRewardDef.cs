/*
 * Parses an optional resources object into a string-to-int dictionary, one entry per field of the
 * source, and exposes it through resources.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class FacebookRewardDef {
		protected System.Collections.Generic.Dictionary<string, int> _resources;

		public FacebookRewardDef (object value) {
			// Without a "resources" field nothing is built, and resources returns null rather than
			// an empty dictionary.
			if (haxe.root.Reflect.hasField(value, "resources")) {
				object source = haxe.lang.Runtime.getField(value, "resources", 967890917, true);
				System.Collections.Generic.Dictionary<string, int> result = new System.Collections.Generic.Dictionary<string, int>();
				int index = 0;
				haxe.root.Array keys = haxe.root.Reflect.fields(source);
				while ((index < keys.length)) {
					string key = haxe.lang.Runtime.toString(keys.__get(index));
					index = (index + 1);
					// Each field value passes through toInt before it is stored.
					result.Add(key, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(source, key)));
				}
				_resources = result;
			}
		}

		protected System.Collections.Generic.Dictionary<string, int> _get_resources () {
			return this._resources;
		}

		/// <summary>
		/// Returns the stored dictionary itself, so edits made by a caller change this definition.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, int> resources {
			get {
				return _get_resources();
			}
		}
	}
}
