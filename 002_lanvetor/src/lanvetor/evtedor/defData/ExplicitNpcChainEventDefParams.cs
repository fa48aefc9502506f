/*
 * Holds three required doubles: duration, spoilDuration and startTime. Each is read straight from
 * the parsed object with getField_f and kept without conversion or rounding. None of them has a
 * presence check, so each property returns a plain double rather than a Nullable.
 */
namespace lanvetor.evtedor.defData {
	public class ExplicitNpcChainEventDefParams {
		protected double _duration;
		protected double _spoilDuration;
		protected double _startTime;

		public ExplicitNpcChainEventDefParams (object value) {
			_duration = haxe.lang.Runtime.getField_f(value, "duration", 344854356, true);
			_spoilDuration = haxe.lang.Runtime.getField_f(value, "spoilDuration", 1145838089, true);
			_startTime = haxe.lang.Runtime.getField_f(value, "startTime", 99632527, true);
		}

		protected double _get_duration () {
			return this._duration;
		}

		protected double _get_spoilDuration () {
			return this._spoilDuration;
		}

		protected double _get_startTime () {
			return this._startTime;
		}

		public double startTime {
			get {
				return _get_startTime();
			}
		}

		public double spoilDuration {
			get {
				return _get_spoilDuration();
			}
		}

		public double duration {
			get {
				return _get_duration();
			}
		}
	}
}
