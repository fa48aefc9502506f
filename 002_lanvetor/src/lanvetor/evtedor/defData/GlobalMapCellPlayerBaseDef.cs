/*
 * Player base cell definition adding nothing to what GlobalMapCellDef reads.
 */
namespace lanvetor.evtedor.defData {
	public class GlobalMapCellPlayerBaseDef : GlobalMapCellDef {
		public GlobalMapCellPlayerBaseDef(object value) : base(value) {}
	}
}
