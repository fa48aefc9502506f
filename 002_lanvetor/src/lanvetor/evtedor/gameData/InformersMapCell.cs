/*
 * Adds no members to GlobalMapCell; its constructor passes value straight to the base.
 */
namespace lanvetor.evtedor.gameData{
	public class InformersMapCell : lanvetor.evtedor.gameData.GlobalMapCell, global::lanvetor.IDispatcher {
		public InformersMapCell(object value) : base(value) {
		}
		
	}
}
