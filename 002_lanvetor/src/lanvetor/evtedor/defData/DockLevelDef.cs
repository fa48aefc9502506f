/*
 * Level data that extends ResourceStorageLevelDef with one required string, boatPrefabId, which is
 * read after the base constructor has run on the same object.
 */
namespace lanvetor.evtedor.defData {
	public class DockLevelDef : ResourceStorageLevelDef {
		protected string _boatPrefabId;

		public DockLevelDef (object value)
			: base(value) {
			_boatPrefabId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "boatPrefabId", 1056501663, true));
		}

		protected string _get_boatPrefabId () {
			return this._boatPrefabId;
		}

		public string boatPrefabId {
			get {
				return _get_boatPrefabId();
			}
		}
	}
}
