/*
 * Holds two optional parts, a nested daily object and a plain timeout number. Each is parsed only
 * when its field is present, so either, both or neither may be null.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class FreeChestsDef_timeoutType {
		protected evtedor.defData.FreeChestsDef_timeoutType_daily _daily;
		protected Nullable<double> _timeout;

		public FreeChestsDef_timeoutType (object value) {
			if (haxe.root.Reflect.hasField(value, "daily")) {
				_daily = new evtedor.defData.FreeChestsDef_timeoutType_daily(haxe.lang.Runtime.getField(value, "daily", 1417658329, true));
			}
			if (haxe.root.Reflect.hasField(value, "timeout")) {
				_timeout = ((Nullable<double>)(haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "timeout", 1492589217, true))));
			}
		}

		protected Nullable<double> _get_timeout () {
			return this._timeout;
		}

		protected evtedor.defData.FreeChestsDef_timeoutType_daily _get_daily () {
			return _daily;
		}

		public evtedor.defData.FreeChestsDef_timeoutType_daily daily {
			get {
				return _get_daily();
			}
		}

		public Nullable<double> timeout {
			get {
				return _get_timeout();
			}
		}
	}
}
