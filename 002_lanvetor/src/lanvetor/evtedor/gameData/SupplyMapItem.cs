/*
 * A MapItem with no fields of its own; all data and updates come from MapItem.
 */
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.gameData {
	public class SupplyMapItem : MapItem, IDispatcher {
		public SupplyMapItem(object value) : base(value) {
		}
	}
}
