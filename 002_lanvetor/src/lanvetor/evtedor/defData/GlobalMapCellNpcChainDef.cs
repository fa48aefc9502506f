/*
 * NPC chain cell definition adding nothing to what GlobalMapCellDef reads.
 */
namespace lanvetor.evtedor.defData {
	public class GlobalMapCellNpcChainDef : GlobalMapCellDef {
		public GlobalMapCellNpcChainDef(object value) : base(value) {}
	}
}
