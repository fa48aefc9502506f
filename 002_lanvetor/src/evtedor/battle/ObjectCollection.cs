/*
 * Keeps an array of map objects together with a BVH built over them at construction, and forwards
 * spatial queries and per-object updates. query and raycast wrap the caller's callback in a small
 * function object that also holds this collection, then pass it to the BVH. update and deactivate
 * visit every object in array order. The array reference is stored as given, so the same array
 * backs both the BVH build and later calls.
 */
using System;

namespace evtedor.battle {
	public class ObjectCollection  : global::haxe.lang.HxObject {
		
		public ObjectCollection(global::haxe.lang.EmptyObject empty)
		{
		}
		
		
		public ObjectCollection(global::evtedor.battle.entities.MapObject[] objects)
		{
			evtedor.battle.ObjectCollection.__hx_ctor_evtedor_battle_ObjectCollection(this, objects);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_ObjectCollection(evtedor.battle.ObjectCollection __hx_this, global::evtedor.battle.entities.MapObject[] objects)
		{
			__hx_this.objects = objects;
			// The BVH is created with a null option and built from the same array. No method in
			// this class rebuilds or refines it afterwards.
			__hx_this.bvh = new global::evtedor.battle.BVH_evtedor_battle_entities_MapObject(default(object));
			__hx_this.bvh.build(objects);
		}
		
		
		/// <summary>
		/// Returns nothing, so any result of the BVH query is dropped; cb sees only what the
		/// wrapper passes on.
		/// </summary>
		public virtual void query(int x, int y, int rangeSq, global::haxe.lang.Function cb, global::haxe.lang.Function nodeTest)
		{
			{
				global::evtedor.battle.ObjectCollection _gthis = this;
				// A new wrapper is allocated on every call.
				this.bvh.query(x, y, rangeSq, new global::evtedor.battle.ObjectCollection_query_18__Fun(cb, _gthis), nodeTest);
			}
			
		}
		
		
		/// <summary>
		/// Unlike query, this returns the BVH's boolean answer to the caller.
		/// </summary>
		public virtual bool raycast(int x, int y, int targetX, int targetY, global::haxe.lang.Function cb)
		{
			global::evtedor.battle.ObjectCollection _gthis = this;
			return this.bvh.raycast(x, y, targetX, targetY, new global::evtedor.battle.ObjectCollection_raycast_22__Fun(cb, _gthis));
		}
		
		
		/// <summary>
		/// Calls update on each object from first to last; a null entry throws before any later
		/// object is updated.
		/// </summary>
		public virtual void update()
		{
			{
				int _g = 0;
				int _g1 = ((global::evtedor.battle.entities.MapObject[]) (this.objects) ).Length;
				while (( _g < _g1 )) {
					global::evtedor.battle.entities.MapObject m = this.objects[_g++];
					m.update();
				}
				
			}
			
		}
		
		
		public virtual void deactivate()
		{
			{
				int _g = 0;
				int _g1 = ((global::evtedor.battle.entities.MapObject[]) (this.objects) ).Length;
				while (( _g < _g1 )) {
					global::evtedor.battle.entities.MapObject o = this.objects[_g++];
					o.deactivate();
				}
				
			}
			
		}
		
		
		public override object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			switch (hash) {
				case 4899860:
				{
					this.bvh = ((global::evtedor.battle.BVH_evtedor_battle_entities_MapObject) (value) );
					return value;
				}
				
				
				case 38758612:
				{
					this.objects = ((global::evtedor.battle.entities.MapObject[]) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash) {
				case 1006722100:
				{
					return new global::haxe.lang.Closure(this, "deactivate", 1006722100);
				}
				
				
				case 117802505:
				{
					return new global::haxe.lang.Closure(this, "update", 117802505);
				}
				
				
				case 979579305:
				{
					return new global::haxe.lang.Closure(this, "raycast", 979579305);
				}
				
				
				case 1575652104:
				{
					return new global::haxe.lang.Closure(this, "query", 1575652104);
				}
				
				
				case 4899860:
				{
					return this.bvh;
				}
				
				
				case 38758612:
				{
					return this.objects;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			switch (hash) {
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
				
				
				case 979579305:
				{
					return this.raycast(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[2])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[3])) ), ((global::haxe.lang.Function) (dynargs[4]) ));
				}
				
				
				case 1575652104:
				{
					this.query(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[2])) ), ((global::haxe.lang.Function) (dynargs[3]) ), ((global::haxe.lang.Function) (dynargs[4]) ));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr)
		{
			baseArr.push("bvh");
			baseArr.push("objects");
			base.__hx_getFields(baseArr);
		}
		
		/// <summary>
		/// The objects this collection owns and the BVH was built from.
		/// </summary>
		public global::evtedor.battle.entities.MapObject[] objects;
		
		/// <summary>
		/// Spatial index over objects, built once in the constructor.
		/// </summary>
		public global::evtedor.battle.BVH_evtedor_battle_entities_MapObject bvh;
		
	}
}
