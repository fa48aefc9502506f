/*
 * Map item that adds nothing beyond its base class and passes its raw value straight to it.
 */
namespace lanvetor.evtedor.gameData {
	public class Airport : global::lanvetor.evtedor.gameData.MapItem, global::lanvetor.IDispatcher {
		public Airport(object value) : base(value) {
		}
		
	}
	
}
