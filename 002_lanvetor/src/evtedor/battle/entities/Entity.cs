/*
 * Base for battle entities. It holds an id, a grid position and a flare list that is created on
 * first use. update and deactivate are empty hooks for subclasses. abortFlares swaps in a fresh
 * list before aborting the old flares, so calls made during an abort touch the new list and not
 * the one being iterated.
 */
using global::System;

namespace evtedor.battle.entities {
	public class Entity : global::haxe.lang.HxObject {
		/// <summary>
		/// Sets nothing, so id, posX and posY are 0 and flares is null.
		/// </summary>
		public Entity(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public Entity(int id) {
			global::evtedor.battle.entities.Entity.__hx_ctor_evtedor_battle_entities_Entity(this, id);
		}
		
		
		/// <summary>
		/// Only flares and id are set. posX and posY stay at 0 until assigned.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_entities_Entity(global::evtedor.battle.entities.Entity __hx_this, int id) {
			__hx_this.flares = null;
			__hx_this.id = id;
		}
		
		
		public int id;
		
		public int posX;
		
		public int posY;
		
		/// <summary>
		/// Holds Flare objects. It is null until the first addFlare.
		/// </summary>
		public global::haxe.root.Array<object> flares;
		
		public virtual void update() {
		}
		
		
		public virtual void deactivate() {
		}
		
		
		/// <summary>
		/// Creates the list on first use. push does not check for duplicates, so adding the same
		/// flare twice stores it twice.
		/// </summary>
		public virtual void addFlare(global::evtedor.battle.Flare flare) {
			if (this.flares == null) {
				this.flares = new global::haxe.root.Array<object>();
			}
			
			this.flares.push(flare);
		}
		
		
		/// <summary>
		/// Expects addFlare to have run first, because flares is null until then. Haxe Array.remove
		/// drops only the first matching entry.
		/// </summary>
		public virtual void removeFlare(global::evtedor.battle.Flare flare) {
			this.flares.@remove(flare);
		}
		
		
		/// <summary>
		/// Does nothing when there are no flares. The old list is replaced before any abort call,
		/// so if a flare's abort calls removeFlare or addFlare, those calls act on the new list.
		/// Flares added during the abort are kept and not aborted.
		/// </summary>
		public virtual void abortFlares() {
			if ((this.flares != null) && (this.flares.length > 0)) {
				global::haxe.root.Array<object> oldFlares = this.flares;
				this.flares = new global::haxe.root.Array<object>();
				int index = 0;
				while (index < oldFlares.length) {
					global::evtedor.battle.Flare flare = ((global::evtedor.battle.Flare) (oldFlares[index]) );
					 ++ index;
					flare.abort();
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Numeric writes cover posX, id and posY, and each value is truncated toward zero by the
		/// int cast.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 1247577156:
				{
					this.posX = ((int) (value) );
					return value;
				}
				
				
				case 23515:
				{
					this.id = ((int) (value) );
					return value;
				}
				
				
				case 1247577157:
				{
					this.posY = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// flares is replaced by a direct cast, and the int fields go through Runtime.toInt.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 941752293:
				{
					this.flares = ((global::haxe.root.Array<object>) (((global::haxe.root.Array<object>) (value)) ));
					return value;
				}
				
				
				case 1247577156:
				{
					this.posX = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 23515:
				{
					this.id = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1247577157:
				{
					this.posY = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Method names give Closures bound to this entity, and field names give their current
		/// values.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 610018229:
				{
					return new global::haxe.lang.Closure(this, "abortFlares", 610018229);
				}
				
				
				case 12587498:
				{
					return new global::haxe.lang.Closure(this, "removeFlare", 12587498);
				}
				
				
				case 2078890733:
				{
					return new global::haxe.lang.Closure(this, "addFlare", 2078890733);
				}
				
				
				case 941752293:
				{
					return this.flares;
				}
				
				
				case 1006722100:
				{
					return new global::haxe.lang.Closure(this, "deactivate", 1006722100);
				}
				
				
				case 117802505:
				{
					return new global::haxe.lang.Closure(this, "update", 117802505);
				}
				
				
				case 1247577156:
				{
					return this.posX;
				}
				
				
				case 23515:
				{
					return this.id;
				}
				
				
				case 1247577157:
				{
					return this.posY;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 1247577156:
				{
					return ((double) (this.posX) );
				}
				
				
				case 23515:
				{
					return ((double) (this.id) );
				}
				
				
				case 1247577157:
				{
					return ((double) (this.posY) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Every method here returns void. Each case calls its method and then breaks, so the call
		/// returns null, and unknown names go to the base class.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 610018229:
				{
					this.abortFlares();
					break;
				}
				
				
				case 12587498:
				{
					this.removeFlare(((global::evtedor.battle.Flare) (dynargs[0]) ));
					break;
				}
				
				
				case 2078890733:
				{
					this.addFlare(((global::evtedor.battle.Flare) (dynargs[0]) ));
					break;
				}
				
				
				case 1006722100:
				{
					this.deactivate();
					break;
				}
				
				
				case 117802505:
				{
					this.update();
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Lists flares, posY, posX and id before the base class's fields.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("flares");
			baseArr.push("posY");
			baseArr.push("posX");
			baseArr.push("id");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
	}
}
