namespace lanvetor.evtedor.defData {
	/// <summary>
	/// The npc bases of one map of an npc pack; the bases are read by the npc rules from the raw data.
	/// </summary>
	public class NpcBasesListDef {
		public NpcBasesListDef(object value) {
		}
	}
}
