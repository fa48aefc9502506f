/*
 * Zone cell definition adding nothing to what GlobalMapCellDef reads.
 */
namespace lanvetor.evtedor.defData {
	public class GlobalMapCellZoneDef : GlobalMapCellDef {
		public GlobalMapCellZoneDef(object value) : base(value) {}
	}
}
