/*
 * Extends the level definition with one extra string, clanBaseLocation. It is read after the
 * MapItemLevelDef constructor has consumed the same value object.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class LockedAreaLevelDef : lanvetor.evtedor.defData.MapItemLevelDef {
		public LockedAreaLevelDef(object value) : base(value) {
			_clanBaseLocation = Runtime.toString(Runtime.getField(value, "clanBaseLocation", 1064642652, true));
		}
		
		public string clanBaseLocation {
			get { return _get_clanBaseLocation(); }
		}
		
		protected string _clanBaseLocation;
		
		protected string _get_clanBaseLocation() {
			return this._clanBaseLocation;
		}
		
	}
}
