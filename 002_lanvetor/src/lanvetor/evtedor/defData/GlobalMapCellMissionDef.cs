/*
 * Mission cell definition adding nothing to what GlobalMapCellDef reads.
 */
namespace lanvetor.evtedor.defData {
	public class GlobalMapCellMissionDef : GlobalMapCellDef {
		public GlobalMapCellMissionDef(object value) : base(value) {}
	}
}
