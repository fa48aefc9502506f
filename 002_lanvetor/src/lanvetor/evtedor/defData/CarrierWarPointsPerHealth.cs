namespace lanvetor.evtedor.defData {
	/// <summary>
	/// One step of the carrier war points table; its fields are read by the clan war rules from the raw data.
	/// </summary>
	public class CarrierWarPointsPerHealth {
		public CarrierWarPointsPerHealth(object value) {
		}
	}
}
