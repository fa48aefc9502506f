using System;

namespace evtedor.battle {
	/// <summary>
	/// The units of one side plus a tree over their positions. The first count entries are the live
	/// units: one that died leaves them on the next update (the last live one takes its place), so
	/// searches of the tree no longer find it; a retreated one stays, so callers check its state. The
	/// tree is rebuilt on each update, after the units have moved.
	/// </summary>
	public class UnitCollection : global::haxe.lang.HxObject {
		
		public UnitCollection(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public UnitCollection(int capacity) {
			global::evtedor.battle.UnitCollection.__hx_ctor_evtedor_battle_UnitCollection(this, capacity);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_UnitCollection(global::evtedor.battle.UnitCollection __hx_this, int capacity) {
			__hx_this.units = new global::evtedor.battle.entities.Unit[capacity];
			__hx_this.count = 0;
			__hx_this.tree = new global::evtedor.battle.KDTree_evtedor_battle_entities_Unit(default(object));
		}
		
		
		public global::evtedor.battle.entities.Unit[] units;
		
		public int count;
		
		public global::evtedor.battle.KDTree_evtedor_battle_entities_Unit tree;
		
		/// <summary>
		/// The array doubles when full.
		/// </summary>
		public virtual void add(global::evtedor.battle.entities.Unit unit) {
			if (( this.count == this.units.Length )) {
				global::evtedor.battle.entities.Unit[] grown = new global::evtedor.battle.entities.Unit[global::System.Math.Max(( this.units.Length * 2 ), 1)];
				global::System.Array.Copy(this.units, grown, this.count);
				this.units = grown;
			}
			
			this.units[this.count++] = unit;
		}
		
		
		public virtual void update(int time) {
			int i = 0;
			while (( i < this.count )) {
				this.units[i++].update();
			}
			
			i = 0;
			while (( i < this.count )) {
				if (( this.units[i].health <= 0 )) {
					this.units[i] = this.units[--this.count];
				}
				else {
					i++;
				}
			}
			
			this.tree.build(this.units, this.count);
		}
		
		
		public virtual void deactivate() {
			int i = 0;
			while (( i < this.count )) {
				this.units[i++].deactivate();
			}
			
		}
		
		
		/// <summary>
		/// cb gets each unit in range and returns the squared range to go on with.
		/// </summary>
		public virtual int query(int x, int y, int rangeSq, global::haxe.lang.Function cb, global::haxe.lang.Function nodeTest = null) {
			return this.tree.query(x, y, rangeSq, new global::evtedor.battle.UnitCollection_query_40__Fun(cb, this), nodeTest);
		}
		
		
		/// <summary>
		/// cb gets each unit near the segment and returns true to stop.
		/// </summary>
		public virtual bool raycast(int x, int y, int targetX, int targetY, int ext, global::haxe.lang.Function cb) {
			return this.tree.raycast(x, y, targetX, targetY, ext, new global::evtedor.battle.UnitCollection_raycast_44__Fun(cb, this));
		}
		
		
	}
	
	/// <summary>
	/// Turns the tree's unit index into the unit for the query callback.
	/// </summary>
	public class UnitCollection_query_40__Fun : global::haxe.lang.Function {
		
		public UnitCollection_query_40__Fun(global::haxe.lang.Function cb, global::evtedor.battle.UnitCollection _gthis) : base(1, 1) {
			this.cb = cb;
			this._gthis = _gthis;
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int a = ((int) (((__fn_dyn1 == global::haxe.lang.Runtime.undefined)) ? (__fn_float1) : (global::haxe.lang.Runtime.toInt(__fn_dyn1))) );
			return ((double) (((int) (this.cb.__hx_invoke1_f(default(double), this._gthis.units[a])) )) );
		}
		
		
		public global::haxe.lang.Function cb;
		
		public global::evtedor.battle.UnitCollection _gthis;
		
	}
	
	/// <summary>
	/// Turns the tree's unit index into the unit for the raycast callback.
	/// </summary>
	public class UnitCollection_raycast_44__Fun : global::haxe.lang.Function {
		
		public UnitCollection_raycast_44__Fun(global::haxe.lang.Function cb, global::evtedor.battle.UnitCollection _gthis) : base(1, 0) {
			this.cb = cb;
			this._gthis = _gthis;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			int a = ((int) (((__fn_dyn1 == global::haxe.lang.Runtime.undefined)) ? (__fn_float1) : (global::haxe.lang.Runtime.toInt(__fn_dyn1))) );
			return global::haxe.lang.Runtime.toBool(this.cb.__hx_invoke1_o(default(double), this._gthis.units[a]));
		}
		
		
		public global::haxe.lang.Function cb;
		
		public global::evtedor.battle.UnitCollection _gthis;
		
	}
}
