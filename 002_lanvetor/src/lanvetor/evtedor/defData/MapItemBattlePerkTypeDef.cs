/*
 * Pairs a map item type string with a perk type string. Both are read from a dynamic object with
 * Runtime.toString and exposed through getter-only properties.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class MapItemBattlePerkTypeDef {
		public MapItemBattlePerkTypeDef(object value) {
			_mapItemType = Runtime.toString(Runtime.getField(value, "mapItemType", 138423337, true));
			_type = Runtime.toString(Runtime.getField(value, "type", 1292432058, true));
		}
		
		public string mapItemType {
			get { return _get_mapItemType(); }
		}
		
		public string type {
			get { return _get_type(); }
		}
		
		protected string _mapItemType;
		protected string _type;
		
		protected string _get_mapItemType() {
			return this._mapItemType;
		}
		
		protected string _get_type() {
			return this._type;
		}
		
	}
}
