namespace lanvetor.evtedor.defData {
	/// <summary>
	/// The npc base of a chain cell; playerName is the shown owner name, when set.
	/// </summary>
	public class NpcChainCell_npc {
		public NpcChainCell_npc(object value) {
			if (global::haxe.root.Reflect.hasField(value, "playerName")) {
				this._playerName = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "playerName", 734088780, true));
			}
		}

		public string playerName { get { return this._get_playerName(); } }

		protected string _playerName;

		protected string _get_playerName() {
			return this._playerName;
		}
	}
}
