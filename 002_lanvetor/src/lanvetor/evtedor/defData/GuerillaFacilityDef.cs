/*
 * Overrides the MapItemDef level builder so that each raw level becomes a
 * GuerillaFacilityLevelDef.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class GuerillaFacilityDef : MapItemDef {
		public GuerillaFacilityDef(object value) : base(value) {}
		
		
		protected override MapItemLevelDef[] _init_levels(object value) {
			haxe.root.Array value1 = (haxe.root.Array)value;
			int value1_ec = value1.length;
			// Returned as MapItemLevelDef[], yet by array covariance storing another
			// MapItemLevelDef type into it later throws ArrayTypeMismatchException.
			var value1_el = new GuerillaFacilityLevelDef[value1_ec];
			while (value1_ec-- > 0) value1_el[value1_ec] = new GuerillaFacilityLevelDef(value1.__get(value1_ec));
			return value1_el;
		}
	}
}
