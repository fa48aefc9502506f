namespace evtedor.client._ClientMapHelper {
	/// <summary>
	/// A map item as the client's battle map helper holds it: its id and its square in battle
	/// units (8 per map cell).
	/// </summary>
	public class MapItem : global::haxe.lang.HxObject {
		
		public MapItem(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public MapItem(int itemId, int size, int x, int y) {
			global::evtedor.client._ClientMapHelper.MapItem.__hx_ctor_evtedor_client__ClientMapHelper_MapItem(this, itemId, size, x, y);
		}
		
		
		protected static void __hx_ctor_evtedor_client__ClientMapHelper_MapItem(global::evtedor.client._ClientMapHelper.MapItem __hx_this, int itemId, int size, int x, int y) {
			__hx_this.itemId = itemId;
			__hx_this.size = size;
			__hx_this.minX = x * 8;
			__hx_this.minY = y * 8;
			__hx_this.maxX = ( x + size ) * 8;
			__hx_this.maxY = ( y + size ) * 8;
		}
		
		
		public int itemId;
		
		public int size;
		
		public int minX;
		
		public int minY;
		
		public int maxX;
		
		public int maxY;
		
		/// <summary>
		/// Squared distance from a point (battle units) to the square; 0 inside it.
		/// </summary>
		public virtual int distSq(int posX, int posY) {
			int dx = ( posX < this.minX ) ? ( this.minX - posX ) : ( ( posX > this.maxX ) ? ( posX - this.maxX ) : 0 );
			int dy = ( posY < this.minY ) ? ( this.minY - posY ) : ( ( posY > this.maxY ) ? ( posY - this.maxY ) : 0 );
			return dx * dx + dy * dy;
		}
		
		
	}
}
