/*
 * Reads a buyable buff from an untyped object. None of its fields is guarded by a presence check,
 * so all of them must exist: strings go through Runtime.toString, the cost map becomes a
 * string-to-int dictionary, and the duration is kept as a double.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// A buff that can be bought: its kind, cost, duration and name.
	/// </summary>
	public class BuffDef {
		public BuffDef(object value) {
			this._type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true));
			// buyCost keeps its keys as given and converts each value with Runtime.toInt, so it
			// maps each cost key to a whole amount.
			this._buyCost = new global::lanvetor.DispatchingDictionary<string, int, int>(k => k, v => global::haxe.lang.Runtime.toInt(v), global::haxe.lang.Runtime.getField(value, "buyCost", 185780403, true));
			// duration is read with getField_f and kept as a double, so a fractional value such as
			// 1.5 is stored as is, with no rounding.
			this._duration = ((double) (global::haxe.lang.Runtime.getField_f(value, "duration", 344854356, true)) );
			this._name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", 1224700491, true));
			this._desc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "desc", 1114005073, true));
			this._icon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "icon", 1169352569, true));
		}

		public string type { get { return this._get_type(); } }

		protected string _type;

		protected string _get_type() {
			return this._type;
		}

		public global::System.Collections.Generic.Dictionary<string, int> buyCost { get { return this._get_buyCost(); } }

		protected global::System.Collections.Generic.Dictionary<string, int> _buyCost;

		protected global::System.Collections.Generic.Dictionary<string, int> _get_buyCost() {
			return this._buyCost;
		}

		public double duration { get { return this._get_duration(); } }

		protected double _duration;

		protected double _get_duration() {
			return this._duration;
		}

		public string name { get { return this._get_name(); } }

		protected string _name;

		protected string _get_name() {
			return this._name;
		}

		public string desc { get { return this._get_desc(); } }

		protected string _desc;

		protected string _get_desc() {
			return this._desc;
		}

		public string icon { get { return this._get_icon(); } }

		protected string _icon;

		protected string _get_icon() {
			return this._icon;
		}
	}
}
