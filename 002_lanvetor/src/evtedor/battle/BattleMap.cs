using System;

namespace evtedor.battle {
	/// <summary>
	/// The battle map as the squads see it: its size in map units, from the origin to the far
	/// corner of the map contour, and a look-up of map objects and defenders in a circle.
	/// </summary>
	public class BattleMap : global::haxe.lang.HxObject {
		
		public BattleMap(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public BattleMap(global::evtedor.battle.ContourDef contour) {
			global::evtedor.battle.BattleMap.__hx_ctor_evtedor_battle_BattleMap(this, contour);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_BattleMap(global::evtedor.battle.BattleMap __hx_this, global::evtedor.battle.ContourDef contour) {
			__hx_this.mapWidth = contour.max.x;
			__hx_this.mapHeight = contour.max.y;
		}
		
		
		public int mapWidth;
		
		public int mapHeight;
		
		public global::evtedor.battle.BattleMap mapObject {
			get {
				return this;
			}
			
		}
		
		
		/// <summary>
		/// cb gets each map object within the squared range and returns the squared range to go on
		/// with.
		/// </summary>
		public virtual void ForEachInCircle(int x, int y, int rangeSq, global::System.Func<global::evtedor.battle.entities.MapObject, int> cb) {
			global::evtedor.battle.State.instance.objects.query(x, y, rangeSq, new global::evtedor.battle.BattleMap_ForEachInCircle__Fun(cb), default(global::haxe.lang.Function));
		}
		
		
		/// <summary>
		/// The same over the defending units.
		/// </summary>
		public virtual void ForEachInCircle(int x, int y, int rangeSq, global::System.Func<global::evtedor.battle.entities.Unit, int> cb) {
			global::evtedor.battle.State.instance.defenders.query(x, y, rangeSq, new global::evtedor.battle.BattleMap_ForEachInCircle__Fun(cb), default(global::haxe.lang.Function));
		}
		
		
	}
	
	/// <summary>
	/// Hands each object of a query to a C# callback.
	/// </summary>
	public class BattleMap_ForEachInCircle__Fun : global::haxe.lang.Function {
		
		public BattleMap_ForEachInCircle__Fun(global::System.Delegate cb) : base(1, 1) {
			this.cb = cb;
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			return ((int) (this.cb.DynamicInvoke(( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) ))) );
		}
		
		
		public global::System.Delegate cb;
		
	}
}
