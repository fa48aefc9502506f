/*
 * A MapItemDef whose _init_levels override turns a raw Haxe array into MapItemLevelDef entries
 * through ChildClassFactory. The constructor adds nothing beyond the base call.
 */
using System;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class HeroTombDef : MapItemDef {
		
		public HeroTombDef(Object value) : base(value) {
		}
		
		
		protected override MapItemLevelDef[] _init_levels(Object value) {
			// The cast throws if value is not a Haxe array. Elements are filled from the last
			// index down, which keeps their order.
			global::haxe.root.Array rawLevels = ((global::haxe.root.Array) (value) );
			int levelCount = rawLevels.length;
			lanvetor.evtedor.defData.MapItemLevelDef[] levels = new lanvetor.evtedor.defData.MapItemLevelDef[levelCount];
			while (( levelCount > 0 )) {
				int i = --levelCount;
				levels[i] = ((lanvetor.evtedor.defData.MapItemLevelDef) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.MapItemLevelDef", rawLevels.__get(i))) );
			}
			
			return levels;
		}
	}
}
