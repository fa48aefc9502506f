/*
 * Extends GlobalMapCellDef with one required string, emptyPrefabId, which is read after all base
 * fields; the inherited optional fields keep their base behaviour.
 */
namespace lanvetor.evtedor.defData {
	public class GlobalMapCellClanBaseDef : GlobalMapCellDef {
		protected string _emptyPrefabId;

		public GlobalMapCellClanBaseDef (object value)
			: base(value) {
			_emptyPrefabId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "emptyPrefabId", 2084603692, true));
		}

		protected string _get_emptyPrefabId () {
			return this._emptyPrefabId;
		}

		public string emptyPrefabId {
			get {
				return _get_emptyPrefabId();
			}
		}
	}
}
