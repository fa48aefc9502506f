/*
 * Parses one event definition from a dynamic object. The name, type and weight fields are read
 * unconditionally, while duration, endDialog, restriction, startConditions and startTime are read
 * only when present and otherwise stay null. Nested parts are handed to the RestrictionsDef and
 * ConditionDef constructors. Every value is set once in the constructor; the public properties
 * only forward to protected getters and have no setters.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class EventDef {
		/// <summary>
		/// This is Nullable so that an absent duration can be told apart from a zero one.
		/// </summary>
		protected Nullable<double> _duration;
		protected System.Collections.Generic.Dictionary<string, string> _endDialog;
		protected string _name;
		protected evtedor.defData.RestrictionsDef _restriction;
		protected evtedor.defData.ConditionDef[] _startConditions;
		protected Nullable<double> _startTime;
		protected string _type;
		protected int _weight;

		public EventDef (object value) {
			if (haxe.root.Reflect.hasField(value, "duration")) {
				_duration = ((Nullable<double>)(haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "duration", 344854356, true))));
			}
			if (haxe.root.Reflect.hasField(value, "endDialog")) {
				object source = haxe.lang.Runtime.getField(value, "endDialog", 1897222915, true);
				System.Collections.Generic.Dictionary<string, string> result = new System.Collections.Generic.Dictionary<string, string>();
				int index = 0;
				haxe.root.Array keys = haxe.root.Reflect.fields(source);
				while ((index < keys.length)) {
					string key = haxe.lang.Runtime.toString(keys.__get(index));
					index = (index + 1);
					result.Add(key, haxe.lang.Runtime.toString(haxe.root.Reflect.field(source, key)));
				}
				_endDialog = result;
			}
			_name = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "name", 1224700491, true));
			// An absent restriction leaves the field null, not an empty RestrictionsDef.
			if (haxe.root.Reflect.hasField(value, "restriction")) {
				_restriction = new evtedor.defData.RestrictionsDef(haxe.lang.Runtime.getField(value, "restriction", 996864012, true));
			}
			if (haxe.root.Reflect.hasField(value, "startConditions")) {
				haxe.root.Array items = ((haxe.root.Array)(haxe.lang.Runtime.getField(value, "startConditions", 1702036858, true)));
				int count = items.length;
				evtedor.defData.ConditionDef[] conditions = new evtedor.defData.ConditionDef[count];
				// The post-decrement loop fills conditions[count-1] down to conditions[0]; for a
				// two-item list it builds index 1 and then index 0, which keeps the source order.
				while ((count-- > 0)) {
					conditions[count] = new evtedor.defData.ConditionDef(items.__get(count));
				}
				_startConditions = conditions;
			}
			if (haxe.root.Reflect.hasField(value, "startTime")) {
				_startTime = ((Nullable<double>)(haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "startTime", 99632527, true))));
			}
			// The type field is read without a presence check, unlike the optional fields above.
			_type = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "type", 1292432058, true));
			// getField_f returns a double and the cast truncates toward zero, so a weight of 2.9
			// becomes 2.
			_weight = ((int)(haxe.lang.Runtime.getField_f(value, "weight", 27685240, true)));
		}

		protected Nullable<double> _get_duration () {
			return _duration;
		}

		protected System.Collections.Generic.Dictionary<string, string> _get_endDialog () {
			return _endDialog;
		}

		protected string _get_name () {
			return _name;
		}

		protected evtedor.defData.RestrictionsDef _get_restriction () {
			return _restriction;
		}

		protected evtedor.defData.ConditionDef[] _get_startConditions () {
			return _startConditions;
		}

		protected Nullable<double> _get_startTime () {
			return _startTime;
		}

		protected string _get_type () {
			return _type;
		}

		protected int _get_weight () {
			return _weight;
		}

		public int weight {
			get {
				return _get_weight();
			}
		}

		public string type {
			get {
				return _get_type();
			}
		}

		/// <summary>
		/// Null when startTime was not in the source object.
		/// </summary>
		public Nullable<double> startTime {
			get {
				return _get_startTime();
			}
		}

		public evtedor.defData.ConditionDef[] startConditions {
			get {
				return _get_startConditions();
			}
		}

		public evtedor.defData.RestrictionsDef restriction {
			get {
				return _get_restriction();
			}
		}

		public string name {
			get {
				return _get_name();
			}
		}

		public System.Collections.Generic.Dictionary<string, string> endDialog {
			get {
				return _get_endDialog();
			}
		}

		public Nullable<double> duration {
			get {
				return _get_duration();
			}
		}
	}
}
