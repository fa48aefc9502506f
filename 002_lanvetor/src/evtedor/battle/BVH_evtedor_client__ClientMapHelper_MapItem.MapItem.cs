namespace evtedor.client._ClientMapHelper {
	/// <summary>
	/// An item of the client's map helper as its bounding-volume tree sees it: its centre and the
	/// box it covers.
	/// Kept beside that tree, its only user.
	/// </summary>
	public class MapItem : global::haxe.lang.HxObject {
		
		public MapItem(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public MapItem() {
		}
		
		
		public int posX;
		
		public int posY;
		
		public int minX;
		
		public int minY;
		
		public int maxX;
		
		public int maxY;
		
	}
}
