/*
 * Story cell definition adding nothing to what GlobalMapCellDef reads.
 */
namespace lanvetor.evtedor.defData {
	public class GlobalMapCellStoryDef : GlobalMapCellDef {
		public GlobalMapCellStoryDef(object value) : base(value) {}
	}
}
