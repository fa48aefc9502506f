namespace lanvetor.evtedor.defData {
	/// <summary>
	/// A reward pack; read by the reward rules from the raw data.
	/// </summary>
	public class RewardPackDef {
		public RewardPackDef(object value) {
		}
	}
}
