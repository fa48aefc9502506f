/*
 * Reads four required settings from a raw object into read-only properties. One of them is an
 * array of strings, copied element by element.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Settings shared by all npc chain events.
	/// </summary>
	public class NpcChains_misc {
		public NpcChains_misc(object value) {
			this._announcementPeriod = ((double) (global::haxe.lang.Runtime.getField_f(value, "announcementPeriod", 388796712, true)) );
			// The raw value is cast directly to an array. A value of another type fails with an
			// invalid cast before any description is copied.
			global::haxe.root.Array<object> descriptionsSrc = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(value, "descriptions", 1514853367, true)) );
			this._descriptions = new string[descriptionsSrc.length];
			// Each element goes through toString, and the copy keeps the source order and count.
			for (int i = 0; i < descriptionsSrc.length; i++) this._descriptions[i] = global::haxe.lang.Runtime.toString(descriptionsSrc[i]);
			// getField_f yields a double, and the int cast truncates toward zero, so 4.9 in the
			// data becomes 4. milestoneStep below is read the same way.
			this._maxPlayersCount = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxPlayersCount", 1293228609, true)) );
			this._milestoneStep = ((int) (global::haxe.lang.Runtime.getField_f(value, "milestoneStep", 1958456028, true)) );
		}

		public double announcementPeriod { get { return this._get_announcementPeriod(); } }

		protected double _announcementPeriod;

		protected double _get_announcementPeriod() {
			return this._announcementPeriod;
		}

		public string[] descriptions { get { return this._get_descriptions(); } }

		protected string[] _descriptions;

		protected string[] _get_descriptions() {
			return this._descriptions;
		}

		public int maxPlayersCount { get { return this._get_maxPlayersCount(); } }

		protected int _maxPlayersCount;

		protected int _get_maxPlayersCount() {
			return this._maxPlayersCount;
		}

		public int milestoneStep { get { return this._get_milestoneStep(); } }

		protected int _milestoneStep;

		protected int _get_milestoneStep() {
			return this._milestoneStep;
		}
	}
}
