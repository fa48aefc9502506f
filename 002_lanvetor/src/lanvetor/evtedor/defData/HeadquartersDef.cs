/*
 * Overrides the level builder inherited through ResourceStorageBaseDef so that ChildClassFactory
 * produces each raw level, cast to HeadquartersLevelDef.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class HeadquartersDef : ResourceStorageBaseDef {
		public HeadquartersDef(object value) : base(value) {}
		
		
		protected override MapItemLevelDef[] _init_levels(object value) {
			haxe.root.Array value1 = (haxe.root.Array)value;
			int value1_ec = value1.length;
			// Each cast throws if the factory returns anything that is not a HeadquartersLevelDef.
			var value1_el = new HeadquartersLevelDef[value1_ec];
			while (value1_ec-- > 0) value1_el[value1_ec] = (HeadquartersLevelDef)ChildClassFactory.create<object>("lanvetor.evtedor.defData.HeadquartersLevelDef", value1.__get(value1_ec));
			return value1_el;
		}
	}
}
