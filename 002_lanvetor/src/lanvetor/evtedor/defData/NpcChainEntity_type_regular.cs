/*
 * Copies four required values from a raw record into read-only properties: one flag and three
 * numbers kept as double, with no range check.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// A regularly repeated npc chain event: it starts at offset and then every period, and lasts duration.
	/// </summary>
	public class NpcChainEntity_type_regular {
		public NpcChainEntity_type_regular(object value) {
			// enabled goes through toBool, while the three numbers below come from getField_f,
			// which yields a double directly.
			this._enabled = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "enabled", 2117141633, true));
			// Nothing ties offset, period and duration together, so a zero period, or a duration
			// longer than the period, is stored exactly as given.
			this._offset = ((double) (global::haxe.lang.Runtime.getField_f(value, "offset", 1614780307, true)) );
			this._period = ((double) (global::haxe.lang.Runtime.getField_f(value, "period", 991650049, true)) );
			this._duration = ((double) (global::haxe.lang.Runtime.getField_f(value, "duration", 344854356, true)) );
		}

		public bool enabled { get { return this._get_enabled(); } }

		protected bool _enabled;

		protected bool _get_enabled() {
			return this._enabled;
		}

		public double offset { get { return this._get_offset(); } }

		protected double _offset;

		protected double _get_offset() {
			return this._offset;
		}

		public double period { get { return this._get_period(); } }

		protected double _period;

		protected double _get_period() {
			return this._period;
		}

		public double duration { get { return this._get_duration(); } }

		protected double _duration;

		protected double _get_duration() {
			return this._duration;
		}
	}
}
