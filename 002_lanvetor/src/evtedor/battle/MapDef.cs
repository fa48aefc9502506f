/*
 * Describes a battle map: a main contour, optional wasteland contours, deploy contours, a
 * selfdeployed array and several string settings. init runs ContourDef.init on every contour so
 * their vertices and bounds are scaled. hxSerialize turns the ContourDef arrays into Haxe Arrays
 * and hxUnserialize rebuilds them, keeping null as null. The fields are written and read in one
 * fixed order. The __hx_* overrides give the runtime hash-based access to fields and methods.
 */
using System;
using evtedor.battle;

namespace evtedor.battle {

	public class MapDef : global::haxe.lang.HxObject {
		
		public MapDef(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public MapDef() {
			global::evtedor.battle.MapDef.__hx_ctor_evtedor_battle_MapDef(this);
		}
		
		
		/// <summary>
		/// Only selfdeployed gets a default, an empty array. The contours and strings stay null
		/// until assigned or unserialized.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_MapDef(global::evtedor.battle.MapDef __hx_this) {
			__hx_this.selfdeployed = new global::haxe.root.Array(new object[]{});
		}
		
		
		public global::haxe.root.Array selfdeployed;
		
		public string deployTransport;
		
		public global::evtedor.battle.ContourDef contour;
		
		/// <summary>
		/// May be null; init and both serialization methods check for it.
		/// </summary>
		public global::evtedor.battle.ContourDef[] wasteland;
		
		/// <summary>
		/// init walks this array without a null check, so it must be set before init runs. The
		/// serialization methods do handle null.
		/// </summary>
		public global::evtedor.battle.ContourDef[] deploy;
		
		public string terrainType;
		
		public string prefab;
		
		
		/// <summary>
		/// contour and deploy are dereferenced without a check, so both must be non-null. Each
		/// contour's verts must also be non-empty, because ContourDef.init reads element 0. Call
		/// init once, since each ContourDef.init scales its vertices again.
		/// </summary>
		public virtual   void init(global::evtedor.battle.Defs defs) {
			this.contour.init(defs);
			if (( this.wasteland != null )) {
				int i = 0;
				global::evtedor.battle.ContourDef[] _g = this.wasteland;
				while (( i < _g.Length )) {
					global::evtedor.battle.ContourDef contourDef = _g[i];
					i = ( i + 1 );
					contourDef.init(defs);
				}
				
			}
			
			int _g1 = 0;
			global::evtedor.battle.ContourDef[] _g11 = this.deploy;
			while (( _g1 < _g11.Length )) {
				global::evtedor.battle.ContourDef contourDef1 = _g11[_g1];
				_g1 = ( _g1 + 1 );
				contourDef1.init(defs);
			}
			
		}
		
		
		/// <summary>
		/// The order here must match hxUnserialize. The two ContourDef arrays are converted with
		/// Vector_Impl_.toArray so they serialize as Haxe Arrays, and a null array is written as
		/// null.
		/// </summary>
		public virtual   void hxSerialize(global::haxe.Serializer s) {
			s.serialize(this.selfdeployed);
			s.serialize(this.deployTransport);
			s.serialize(this.contour);
			s.serialize(( (( this.wasteland == null )) ? (((object) (null) )) : (((object) (global::haxe.ds._Vector.Vector_Impl_.toArray<global::evtedor.battle.ContourDef>(this.wasteland)) )) ));
			s.serialize(( (( this.deploy == null )) ? (((object) (null) )) : (((object) (global::haxe.ds._Vector.Vector_Impl_.toArray<global::evtedor.battle.ContourDef>(this.deploy)) )) ));
			s.serialize(this.terrainType);
			s.serialize(this.prefab);
		}
		
		
		/// <summary>
		/// Reads the seven values in the order hxSerialize wrote them. The contours are taken as
		/// stored and are not reinitialized here.
		/// </summary>
		public virtual   void hxUnserialize(global::haxe.Unserializer s) {
			this.selfdeployed = ((global::haxe.root.Array) (s.unserialize()) );
			this.deployTransport = global::haxe.lang.Runtime.toString(s.unserialize());
			this.contour = ((global::evtedor.battle.ContourDef) (s.unserialize()) );
			global::evtedor.battle.ContourDef[] _this;
			// A null array stays null. Otherwise each element is cast into a new ContourDef[] of
			// the same length; the loop starts at -1 and pre-increments, so it visits indexes 0
			// through length-1 and an empty array gives an empty result.
			global::haxe.root.Array a = ((global::haxe.root.Array) (s.unserialize()) );
			if (( a == null )) {
				_this = null;
			}
			else {
				global::evtedor.battle.ContourDef[] result = new global::evtedor.battle.ContourDef[a.length];
				int i = -1;
				int l = a.length;
				while (( ( ++i ) < l )) {
					result[i] = ((global::evtedor.battle.ContourDef) (a.__get(i)) );
				}
				
				_this = result;
			}
			
			this.wasteland = _this;
			global::evtedor.battle.ContourDef[] _this1;
			global::haxe.root.Array a1 = ((global::haxe.root.Array) (s.unserialize()) );
			if (( a1 == null )) {
				_this1 = null;
			}
			else {
				global::evtedor.battle.ContourDef[] result1 = new global::evtedor.battle.ContourDef[a1.length];
				int i1 = -1;
				int l1 = a1.length;
				while (( ( ++i1 ) < l1 )) {
					result1[i1] = ((global::evtedor.battle.ContourDef) (a1.__get(i1)) );
				}
				
				_this1 = result1;
			}
			
			this.deploy = _this1;
			this.terrainType = global::haxe.lang.Runtime.toString(s.unserialize());
			this.prefab = global::haxe.lang.Runtime.toString(s.unserialize());
		}
		
		
		/// <summary>
		/// The ContourDef array fields are cast directly, so the value passed in must already be a
		/// ContourDef[] and not a Haxe Array.
		/// </summary>
		public override  object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 783733380:
				{
					this.prefab = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				case 1966229775:
				{
					this.terrainType = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				case 1837295143:
				{
					this.deploy = ((global::evtedor.battle.ContourDef[]) (value) );
					return value;
				}
				
				
				case 956620229:
				{
					this.wasteland = ((global::evtedor.battle.ContourDef[]) (value) );
					return value;
				}
				
				
				case 427764186:
				{
					this.contour = ((global::evtedor.battle.ContourDef) (value) );
					return value;
				}
				
				
				case 1934281858:
				{
					this.deployTransport = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				case 218058194:
				{
					this.selfdeployed = ((global::haxe.root.Array) (value) );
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
				case 112843575:
				{
					return new global::haxe.lang.Closure(this, "hxUnserialize", 112843575);
				}
				
				
				case 336134320:
				{
					return new global::haxe.lang.Closure(this, "hxSerialize", 336134320);
				}
				
				
				case 783733380:
				{
					return this.prefab;
				}
				
				
				case 1169898256:
				{
					return new global::haxe.lang.Closure(this, "init", 1169898256);
				}
				
				
				case 1966229775:
				{
					return this.terrainType;
				}
				
				
				case 1837295143:
				{
					return this.deploy;
				}
				
				
				case 956620229:
				{
					return this.wasteland;
				}
				
				
				case 427764186:
				{
					return this.contour;
				}
				
				
				case 1934281858:
				{
					return this.deployTransport;
				}
				
				
				case 218058194:
				{
					return this.selfdeployed;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Each of the three methods is void, so every matched case breaks out of the switch and
		/// ends with a null result.
		/// </summary>
		public override  object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 112843575:
				{
					this.hxUnserialize(((global::haxe.Unserializer) (dynargs[0]) ));
					break;
				}
				
				
				case 336134320:
				{
					this.hxSerialize(((global::haxe.Serializer) (dynargs[0]) ));
					break;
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
		
		
		/// <summary>
		/// Lists the seven field names ahead of the base class's names.
		/// </summary>
		public override  void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("prefab");
			baseArr.push("terrainType");
			baseArr.push("deploy");
			baseArr.push("wasteland");
			baseArr.push("contour");
			baseArr.push("deployTransport");
			baseArr.push("selfdeployed");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
	}
	
}
