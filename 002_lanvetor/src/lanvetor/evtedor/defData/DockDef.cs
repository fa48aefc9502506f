/*
 * A MapItemDef whose per-level data is parsed into DockLevelDef objects and returned through the
 * base level-array type.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class DockDef : MapItemDef {
		public DockDef (object value)
			: base(value) {
		}

		protected override MapItemLevelDef[] _init_levels (object value) {
			haxe.root.Array items = ((haxe.root.Array)(value));
			int count = items.length;
			DockLevelDef[] result = new DockLevelDef[count];
			// Fills from the last index back, which keeps the source order.
			while ((count-- > 0)) {
				result[count] = new DockLevelDef(items.__get(count));
			}
			return result;
		}
	}
}
