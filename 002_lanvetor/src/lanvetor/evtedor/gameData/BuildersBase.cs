/*
 * A MapItem subtype with no members of its own; its constructor passes value unchanged to MapItem.
 */
using System.Collections.Generic;
using haxe.root;
using lanvetor.evtedor.gameData;
using IMap = System.Collections.IDictionary;

namespace lanvetor.evtedor.gameData {
	public class BuildersBase : global::lanvetor.evtedor.gameData.MapItem, global::lanvetor.IDispatcher {
		
		public BuildersBase(object value) : base(value) {
		}
		
		
	}
}
