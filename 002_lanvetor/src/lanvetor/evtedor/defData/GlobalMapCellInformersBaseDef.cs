/*
 * Adds no fields to GlobalMapCellDef; it only gives this cell kind its own type.
 */
namespace lanvetor.evtedor.defData {
	public class GlobalMapCellInformersBaseDef : GlobalMapCellDef {
		public GlobalMapCellInformersBaseDef (object value)
			: base(value) {
		}
	}
}
