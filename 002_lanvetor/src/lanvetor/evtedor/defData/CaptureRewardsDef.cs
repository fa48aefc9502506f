namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Rewards for capturing cells; read by the global map rules from the raw data.
	/// </summary>
	public class CaptureRewardsDef {
		public CaptureRewardsDef(object value) {
		}
	}
}
