/*
 * Holds one map-pack entry read from a decoded object. The "location" and "mapId" fields are each
 * converted to a string once in the constructor and are read-only afterwards.
 */
namespace lanvetor.evtedor.defData {
	public class ClanWarFirstPeriodMapPackDef_element {

		public ClanWarFirstPeriodMapPackDef_element(object value) {
			// Neither field is guarded by hasField.
			this._location = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "location", 1699114549, true));
			this._mapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "mapId", 52439447, true));
		}

		public string mapId {
			get {
				return this._get_mapId();
			}
		}

		public string location {
			get {
				return this._get_location();
			}
		}

		protected string _location;
		protected string _mapId;
		protected string _get_location() {
			return this._location;
		}

		protected string _get_mapId() {
			return this._mapId;
		}
	}
}
