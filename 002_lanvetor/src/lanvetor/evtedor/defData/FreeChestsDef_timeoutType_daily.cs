/*
 * Holds a required count, truncated to int from the double that getField_f returns, and a required
 * timeout kept as a double. Both are set once in the constructor.
 */
namespace lanvetor.evtedor.defData {
	public class FreeChestsDef_timeoutType_daily {
		protected int _count;
		protected double _timeout;

		public FreeChestsDef_timeoutType_daily (object value) {
			_count = ((int)(haxe.lang.Runtime.getField_f(value, "count", 1248019663, true)));
			_timeout = haxe.lang.Runtime.getField_f(value, "timeout", 1492589217, true);
		}

		protected int _get_count () {
			return this._count;
		}

		protected double _get_timeout () {
			return this._timeout;
		}

		public double timeout {
			get {
				return _get_timeout();
			}
		}

		public int count {
			get {
				return _get_count();
			}
		}
	}
}
