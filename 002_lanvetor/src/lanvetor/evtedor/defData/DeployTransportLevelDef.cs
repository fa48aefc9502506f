/*
 * Adds nothing to MapItemLevelDef; it only gives transport levels their own type.
 */
namespace lanvetor.evtedor.defData {
	public class DeployTransportLevelDef : MapItemLevelDef {
		public DeployTransportLevelDef (object value)
			: base(value) {
		}
	}
}
