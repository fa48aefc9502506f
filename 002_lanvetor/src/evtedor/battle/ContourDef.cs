/*
 * Describes a polygon outline as a list of Vec2 vertices with a bounding box. init multiplies
 * every vertex by 8 in place and computes min and max from the scaled points, then sets inited.
 * getRealVerts divides by 8.0 only when inited is true; getRealMin and getRealMax always divide.
 * The __hx_* overrides expose the fields and methods to the runtime by hash.
 */
using System;
using evtedor.battle;

namespace evtedor.battle {

	public class ContourDef : global::haxe.lang.HxObject {
		
		public ContourDef(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public ContourDef() {
			global::evtedor.battle.ContourDef.__hx_ctor_evtedor_battle_ContourDef(this);
		}
		
		
		/// <summary>
		/// min and max start at (0,0) and are replaced when init runs.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_ContourDef(global::evtedor.battle.ContourDef __hx_this) {
			__hx_this.inited = false;
			__hx_this.max = new global::evtedor.battle.Vec2(0, 0);
			__hx_this.min = new global::evtedor.battle.Vec2(0, 0);
		}
		
		
		/// <summary>
		/// Vertices read as Vec2 by init and getRealVerts. init overwrites them with their scaled
		/// values.
		/// </summary>
		public global::haxe.root.Array verts;
		
		public global::evtedor.battle.Vec2 min;
		
		public global::evtedor.battle.Vec2 max;
		
		/// <summary>
		/// Records whether verts already hold scaled values; getRealVerts relies on it.
		/// </summary>
		public bool inited;
		
		
		/// <summary>
		/// verts must contain at least one element, since element 0 is read before the loop. min
		/// and max are seeded from the scaled first vertex as two new Vec2 objects, so later
		/// updates to them do not change verts[0]. For example, verts (1,2),(3,-1) become
		/// (8,16),(24,-8), with min (8,-8) and max (24,16). A second call would scale the vertices
		/// again.
		/// </summary>
		public virtual   void init(global::evtedor.battle.Defs defs) {
			this.min = new global::evtedor.battle.Vec2(( (((global::evtedor.battle.Vec2) (this.verts.__get(0)) )).x * 8 ), ( (((global::evtedor.battle.Vec2) (this.verts.__get(0)) )).y * 8 ));
			this.max = new global::evtedor.battle.Vec2(( (((global::evtedor.battle.Vec2) (this.verts.__get(0)) )).x * 8 ), ( (((global::evtedor.battle.Vec2) (this.verts.__get(0)) )).y * 8 ));
			int _g = 0;
			global::haxe.root.Array _g1 = this.verts;
			while (( _g < _g1.length )) {
				global::evtedor.battle.Vec2 v = ((global::evtedor.battle.Vec2) (_g1.__get(_g)) );
				_g = ( _g + 1 );
				// The vertex is scaled in place before the comparison, so the bounds are computed
				// in the same scaled units as the seed.
				v.x *= 8;
				v.y *= 8;
				{
					global::evtedor.battle.Vec2 this1 = this.min;
					if (( v.x < this1.x )) {
						this1.x = v.x;
					}
					
					if (( v.y < this1.y )) {
						this1.y = v.y;
					}
					
				}
				
				{
					global::evtedor.battle.Vec2 this2 = this.max;
					if (( v.x > this2.x )) {
						this2.x = v.x;
					}
					
					if (( v.y > this2.y )) {
						this2.y = v.y;
					}
					
				}
				
			}
			
			this.inited = true;
		}
		
		
		/// <summary>
		/// Returns a new array of Vec2f, so callers never receive the stored vertices. Before init
		/// the values are copied unchanged; after init each coordinate is divided by 8.0.
		/// </summary>
		public virtual   global::haxe.root.Array getRealVerts() {
			global::haxe.root.Array result = new global::haxe.root.Array();
			int _g = 0;
			global::haxe.root.Array _g1 = this.verts;
			while (( _g < _g1.length )) {
				global::evtedor.battle.Vec2 v = ((global::evtedor.battle.Vec2) (_g1.__get(_g)) );
				_g = ( _g + 1 );
				result.push(( this.inited ? (((object) (new global::evtedor.battle.Vec2f((((object) (( v.x / 8.0 )) )), (((object) (( v.y / 8.0 )) ))))) ) : (((object) (new global::evtedor.battle.Vec2f((((object) (v.x) )), (((object) (v.y) ))))) ) ));
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Divides by 8.0 without checking inited, so before init this returns (0,0).
		/// </summary>
		public virtual   global::evtedor.battle.Vec2f getRealMin() {
			return new global::evtedor.battle.Vec2f((((object) (( this.min.x / 8.0 )) )), (((object) (( this.min.y / 8.0 )) )));
		}
		
		
		public virtual   global::evtedor.battle.Vec2f getRealMax() {
			return new global::evtedor.battle.Vec2f((((object) (( this.max.x / 8.0 )) )), (((object) (( this.max.y / 8.0 )) )));
		}
		
		
		/// <summary>
		/// Only the object setter is overridden. None of the fields is an int, so no float path is
		/// needed.
		/// </summary>
		public override  object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 390887279:
				{
					this.inited = global::haxe.lang.Runtime.toBool(value);
					return value;
				}
				
				
				case 5442212:
				{
					this.max = ((global::evtedor.battle.Vec2) (value) );
					return value;
				}
				
				
				case 5443986:
				{
					this.min = ((global::evtedor.battle.Vec2) (value) );
					return value;
				}
				
				
				case 878831266:
				{
					this.verts = ((global::haxe.root.Array) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override  object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1467476976:
				{
					return new global::haxe.lang.Closure(this, "getRealMax", 1467476976);
				}
				
				
				case 1467478750:
				{
					return new global::haxe.lang.Closure(this, "getRealMin", 1467478750);
				}
				
				
				case 1199223534:
				{
					return new global::haxe.lang.Closure(this, "getRealVerts", 1199223534);
				}
				
				
				case 1169898256:
				{
					return new global::haxe.lang.Closure(this, "init", 1169898256);
				}
				
				
				case 390887279:
				{
					return this.inited;
				}
				
				
				case 5442212:
				{
					return this.max;
				}
				
				
				case 5443986:
				{
					return this.min;
				}
				
				
				case 878831266:
				{
					return this.verts;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// The three getters return their results; init breaks out of the switch and ends with a
		/// null result.
		/// </summary>
		public override  object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 1467476976:
				{
					return this.getRealMax();
				}
				
				
				case 1467478750:
				{
					return this.getRealMin();
				}
				
				
				case 1199223534:
				{
					return this.getRealVerts();
				}
				
				
				case 1169898256:
				{
					this.init(((global::evtedor.battle.Defs) (dynargs[0]) ));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		public override  void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("inited");
			baseArr.push("max");
			baseArr.push("min");
			baseArr.push("verts");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
	}
	
}
