/*
 * A MapItem with no fields of its own; everything comes from MapItem.
 */
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.gameData {
	public class TrainingGround : MapItem, IDispatcher {
		public TrainingGround(object value) : base(value) {
		}
	}
}
