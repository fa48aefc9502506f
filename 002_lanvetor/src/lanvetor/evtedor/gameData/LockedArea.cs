/*
 * Adds no members to MapItem; its constructor forwards value to the base.
 */
namespace lanvetor.evtedor.gameData{
	public class LockedArea : lanvetor.evtedor.gameData.MapItem, global::lanvetor.IDispatcher {
		public LockedArea(object value) : base(value) {
		}
		
	}
}
