/*
 * Extends a map item level with a table of per-item limits, copied from the mapItemsLimit object's
 * own fields after the base constructor has run.
 */
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
	public class GuerillaFacilityLevelDef : MapItemLevelDef {
		protected Dictionary<string, int> _mapItemsLimit;
				
		public GuerillaFacilityLevelDef(object value) : base(value) {
			object mapItemsLimit = haxe.lang.Runtime.getField(value, "mapItemsLimit", 825248983, true);
			_mapItemsLimit = new Dictionary<string, int>();
			int mapItemsLimit_i = 0;
			// Each field name becomes a key with its value converted by Runtime.toInt, and an
			// object with no fields gives an empty dictionary.
			haxe.root.Array mapItemsLimit_fields = haxe.root.Reflect.fields(mapItemsLimit);
			while (mapItemsLimit_i < mapItemsLimit_fields.length) {
				string k = haxe.lang.Runtime.toString(mapItemsLimit_fields.__get(mapItemsLimit_i));
				++mapItemsLimit_i;
				_mapItemsLimit.Add(k, haxe.lang.Runtime.toInt(haxe.root.Reflect.@field(mapItemsLimit, k)));
			}
			
		}
		
		public Dictionary<string, int> mapItemsLimit {
			get {
				return _get_mapItemsLimit();
			}
		}
		
		
		protected Dictionary<string, int> _get_mapItemsLimit() {
			return _mapItemsLimit;
		}
	}
}
