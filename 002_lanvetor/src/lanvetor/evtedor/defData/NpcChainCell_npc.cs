namespace lanvetor.evtedor.defData {
	/// <summary>
	/// The npc base of a chain cell: the map it is built from and, when set, its location and the shown owner name.
	/// </summary>
	public class NpcChainCell_npc {
		public NpcChainCell_npc(object value) {
			if (global::haxe.root.Reflect.hasField(value, "playerName")) {
				this._playerName = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "playerName", 734088780, true));
			}
			this._mapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "mapId", 52439447, true));
			if (global::haxe.root.Reflect.hasField(value, "location")) {
				this._location = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "location", 1699114549, true));
			}
		}

		public string playerName { get { return this._get_playerName(); } }

		protected string _playerName;

		protected string _get_playerName() {
			return this._playerName;
		}

		public string mapId { get { return this._get_mapId(); } }

		protected string _mapId;

		protected string _get_mapId() {
			return this._mapId;
		}

		public string location { get { return this._get_location(); } }

		protected string _location;

		protected string _get_location() {
			return this._location;
		}
	}
}
