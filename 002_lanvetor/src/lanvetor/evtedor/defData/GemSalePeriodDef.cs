/*
 * Holds two required doubles, cooldown and duration, read with getField_f and stored unchanged.
 * The properties return them exactly as parsed, with no unit conversion.
 */
namespace lanvetor.evtedor.defData {
	public class GemSalePeriodDef {
		protected double _cooldown;
		protected double _duration;

		public GemSalePeriodDef (object value) {
			_cooldown = haxe.lang.Runtime.getField_f(value, "cooldown", 2040679339, true);
			_duration = haxe.lang.Runtime.getField_f(value, "duration", 344854356, true);
		}

		protected double _get_cooldown () {
			return this._cooldown;
		}

		protected double _get_duration () {
			return this._duration;
		}

		public double duration {
			get {
				return _get_duration();
			}
		}

		public double cooldown {
			get {
				return _get_cooldown();
			}
		}
	}
}
