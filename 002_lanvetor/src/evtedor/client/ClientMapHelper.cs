using System.Collections.Generic;

namespace evtedor.client {
	/// <summary>
	/// The client's copy of the base as the battle sees it: the squares of the items that take
	/// part in battle, to find which items a hero's effect radius reaches. Radii are in def units
	/// (100 per map cell) and, as in battle, an item counts when its square lies closer than the
	/// radius to the point.
	/// </summary>
	public class ClientMapHelper : global::haxe.lang.HxObject {
		
		public ClientMapHelper(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public ClientMapHelper() {
			global::evtedor.client.ClientMapHelper.__hx_ctor_evtedor_client_ClientMapHelper(this);
		}
		
		
		protected static void __hx_ctor_evtedor_client_ClientMapHelper(global::evtedor.client.ClientMapHelper __hx_this) {
			__hx_this.items = new List<global::evtedor.client._ClientMapHelper.MapItem>();
			__hx_this.bvh = new global::evtedor.battle.BVH_evtedor_client__ClientMapHelper_MapItem(default(object));
			__hx_this.dirty = true;
		}
		
		
		public List<global::evtedor.client._ClientMapHelper.MapItem> items;
		
		public global::evtedor.client._ClientMapHelper.MapItem[] objects;
		
		public global::evtedor.battle.BVH_evtedor_client__ClientMapHelper_MapItem bvh;
		
		public bool dirty;
		
		public virtual void addItem(int itemId, int size, int x, int y) {
			this.items.Add(new global::evtedor.client._ClientMapHelper.MapItem(itemId, size, x, y));
			this.dirty = true;
		}
		
		
		public virtual void removeItem(int itemId) {
			this.items.RemoveAll(item => item.itemId == itemId);
			this.dirty = true;
		}
		
		
		public virtual void moveItem(int itemId, double x, double y) {
			global::evtedor.client._ClientMapHelper.MapItem item = this.items.Find(i => i.itemId == itemId);
			if (item == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/ClientMapHelper.hx:41: characters 14-36)");
			}
			
			this.items[this.items.IndexOf(item)] = new global::evtedor.client._ClientMapHelper.MapItem(itemId, item.size, ((int) (x) ), ((int) (y) ));
			this.dirty = true;
		}
		
		
		/// <summary>
		/// Whether the item, placed at (x, y), lies within the radius of the point (pointX, pointY).
		/// </summary>
		public virtual bool isItemInRadius(int itemId, int x, int y, int pointX, int pointY, int radius) {
			global::evtedor.client._ClientMapHelper.MapItem item = this.items.Find(i => i.itemId == itemId);
			if (item == null) {
				return false;
			}
			
			int range = radius * 8 / 100;
			return new global::evtedor.client._ClientMapHelper.MapItem(itemId, item.size, x, y).distSq(pointX * 8, pointY * 8) < range * range;
		}
		
		
		/// <summary>
		/// Ids of the items within the radius of the point; a radius of 0 (a global effect) takes
		/// every item.
		/// </summary>
		public virtual int[] getItemsInRadius(int x, int y, int radius) {
			if (radius <= 0) {
				return this.items.ConvertAll(item => item.itemId).ToArray();
			}
			
			if (this.dirty) {
				this.objects = this.items.ToArray();
				this.bvh.build(this.objects);
				this.dirty = false;
			}
			
			int range = radius * 8 / 100;
			List<int> found = new List<int>();
			this.bvh.query(x * 8, y * 8, range * range, new global::evtedor.client.ClientMapHelper_getItemsInRadius_61__Fun(found, x * 8, y * 8, range * range, this), null);
			return found.ToArray();
		}
		
		
	}
	
	
	/// <summary>
	/// Query callback: takes the item at the index when it lies within the range and keeps the
	/// search range as it is.
	/// </summary>
	public class ClientMapHelper_getItemsInRadius_61__Fun : global::haxe.lang.Function {
		public ClientMapHelper_getItemsInRadius_61__Fun(List<int> found, int posX, int posY, int rangeSq, global::evtedor.client.ClientMapHelper _gthis) : base(1, 1) {
			this.found = found;
			this.posX = posX;
			this.posY = posY;
			this.rangeSq = rangeSq;
			this._gthis = _gthis;
		}
		
		
		public List<int> found;
		
		public int posX;
		
		public int posY;
		
		public int rangeSq;
		
		public global::evtedor.client.ClientMapHelper _gthis;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int index = ((int) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? __fn_float1 : global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			global::evtedor.client._ClientMapHelper.MapItem item = this._gthis.objects[index];
			if (item.distSq(this.posX, this.posY) < this.rangeSq) {
				this.found.Add(item.itemId);
			}
			
			return ((double) (this.rangeSq) );
		}
		
		
	}
}
