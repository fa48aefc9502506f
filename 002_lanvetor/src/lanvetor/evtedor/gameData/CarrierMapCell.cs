/*
 * A GlobalMapCell subtype with no members of its own; its constructor hands value unchanged to
 * GlobalMapCell.
 */
using lanvetor.evtedor.gameData;
using System.Collections.Generic;
using haxe.root;
using IMap = System.Collections.IDictionary;

namespace lanvetor.evtedor.gameData {
	public class CarrierMapCell : global::lanvetor.evtedor.gameData.GlobalMapCell, global::lanvetor.IDispatcher {
		
		public CarrierMapCell(object value) : base(value) {
		}
		
		
	}
}
