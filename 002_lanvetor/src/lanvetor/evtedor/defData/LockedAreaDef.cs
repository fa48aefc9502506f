/*
 * A map item definition whose levels are built as LockedAreaLevelDef objects by overriding the
 * level hook. All other fields come from the MapItemDef constructor.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class LockedAreaDef : lanvetor.evtedor.defData.MapItemDef {
		public LockedAreaDef(object value) : base(value) {
		}
		
		/// <summary>
		/// This runs during base construction, before this class's constructor body. It returns a
		/// LockedAreaLevelDef[] typed as MapItemLevelDef[], and source order is kept by the reverse
		/// fill.
		/// </summary>
		protected override lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			global::haxe.root.Array levelsArray = ((global::haxe.root.Array) (value) );
			int levelCount = levelsArray.length;
			lanvetor.evtedor.defData.LockedAreaLevelDef[] levelDefs = new lanvetor.evtedor.defData.LockedAreaLevelDef[levelCount];
			while (levelCount-- > 0) {
				levelDefs[levelCount] = new lanvetor.evtedor.defData.LockedAreaLevelDef(levelsArray.__get(levelCount));
			}
			return levelDefs;
		}
		
	}
}
