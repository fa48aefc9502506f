namespace lanvetor.evtedor.defData {
	/// <summary>
	/// One row of the resource exchange table; read by the exchange rules from the raw data.
	/// </summary>
	public class ResourceExchange {
		public ResourceExchange(object value) {
		}
	}
}
