/*
 * Declares no members beyond a constructor that hands the raw value straight to the MapItem base.
 */
namespace lanvetor.evtedor.gameData {
	using global::System;
	using global::System.Collections.Generic;
	
	public class Dock : global::lanvetor.evtedor.gameData.MapItem, global::lanvetor.IDispatcher {
		public    Dock(object value) : base(value) {
		}
		
		
	}
}
