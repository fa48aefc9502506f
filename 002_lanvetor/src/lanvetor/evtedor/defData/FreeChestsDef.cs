/*
 * Parses one entry of the map that DefData_freeChestSettings builds. The entry has a required
 * chest string, an optional integer next, and a required nested timeoutType that is handed to
 * FreeChestsDef_timeoutType.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class FreeChestsDef {
		protected string _chest;
		protected Nullable<int> _next;
		protected evtedor.defData.FreeChestsDef_timeoutType _timeoutType;

		public FreeChestsDef (object value) {
			_chest = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "chest", 1169598145, true));
			if (haxe.root.Reflect.hasField(value, "next")) {
				// When "next" is missing, the next property returns null rather than 0.
				_next = ((Nullable<int>)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "next", 1224901875, true))));
			}
			// timeoutType is read without a presence check, but its two parts are each optional
			// inside FreeChestsDef_timeoutType.
			_timeoutType = new evtedor.defData.FreeChestsDef_timeoutType(haxe.lang.Runtime.getField(value, "timeoutType", 1995546107, true));
		}

		protected string _get_chest () {
			return this._chest;
		}

		protected Nullable<int> _get_next () {
			return this._next;
		}

		protected evtedor.defData.FreeChestsDef_timeoutType _get_timeoutType () {
			return _timeoutType;
		}

		public evtedor.defData.FreeChestsDef_timeoutType timeoutType {
			get {
				return _get_timeoutType();
			}
		}

		public Nullable<int> next {
			get {
				return _get_next();
			}
		}

		public string chest {
			get {
				return _get_chest();
			}
		}
	}
}
