namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Consumables of an npc chain event; read by the npc chain rules from the raw data.
	/// </summary>
	public class NpcChainsConsumableRecordDef {
		public NpcChainsConsumableRecordDef(object value) {
		}
	}
}
