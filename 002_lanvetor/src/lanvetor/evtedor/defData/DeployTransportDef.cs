/*
 * A MapItemDef whose levels are built as DeployTransportLevelDef objects; everything else comes
 * from the base constructor.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class DeployTransportDef : MapItemDef {
		public DeployTransportDef (object value)
			: base(value) {
		}

		protected override MapItemLevelDef[] _init_levels (object value) {
			haxe.root.Array items = ((haxe.root.Array)(value));
			int count = items.length;
			DeployTransportLevelDef[] result = new DeployTransportLevelDef[count];
			// Filling from the back keeps the source order, and an empty array yields an empty
			// result.
			while ((count-- > 0)) {
				result[count] = new DeployTransportLevelDef(items.__get(count));
			}
			return result;
		}
	}
}
