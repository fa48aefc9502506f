/*
 * Map item with no members of its own; its constructor only passes the value to MapItem.
 */
using haxe.root;

namespace lanvetor.evtedor.gameData {
	public class BlackMarket : global::lanvetor.evtedor.gameData.MapItem, global::lanvetor.IDispatcher {
		
		public BlackMarket(object value) : base(value) {
		}
	}
}
