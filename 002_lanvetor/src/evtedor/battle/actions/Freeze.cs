/*
 * Freezes buildings and units around a point after a delay. doExecute schedules a function after
 * def.delay and starts an effect when an event handler exists. That function runs three spatial
 * queries: map objects that can receive effects, tested by distance to their extent box; defender
 * units, tested by centre distance minus a size term; and attacker units, tested by plain centre
 * distance. It then applies Effect.Temporary(1, stats.duration) to each collected building and
 * unit. The callbacks share a one-element array holding the last distance, and they push into
 * lists owned by the scheduled function.
 */
namespace evtedor.battle.actions{
	public class Freeze : global::evtedor.battle.actions.Action {
		
		public Freeze(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY)  {
		}
		
		
		public Freeze(string name, global::evtedor.battle.ActionDef def, global::evtedor.battle.AbilStats stats) : base(global::haxe.lang.EmptyObject.EMPTY)  {
			global::evtedor.battle.actions.Freeze.__hx_ctor_evtedor_battle_actions_Freeze(this, name, def, stats);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_actions_Freeze(global::evtedor.battle.actions.Freeze __hx_this, string name, global::evtedor.battle.ActionDef def, global::evtedor.battle.AbilStats stats) {
			global::evtedor.battle.actions.Action.__hx_ctor_evtedor_battle_actions_Action(__hx_this, name, def, stats);
		}
		
		
		public override  void doExecute(int posX, int posY, int a) {
			global::evtedor.battle.actions.Freeze _gthis = this;
			global::evtedor.battle.State.instance.scheduler.addTimeout((global::evtedor.battle.State.instance.time + this.def.delay), ( (global::haxe.lang.Function) (new global::evtedor.battle.actions.Freeze_doExecute_14__Fun(posY, posX, _gthis)) ));
			if (( global::evtedor.battle.State.instance.eventHandler != null )) {
				// The effect position is the map position divided by 8, so posY 40 gives 5.0.
				double fx = (( posX / ((double) (8) ) ));
				double fy = (( posY / ((double) (8) ) ));
				int fxId = global::evtedor.battle.State.instance.nextFxId++;
				global::evtedor.battle.State.instance.eventHandler.StartFX("freeze", fxId, this, new global::evtedor.battle.Vec2f(( ( (object) (fx) ) ), ( ( (object) (fy) ) )), null);
			}
		}
		
		
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1284157930:
				{
					return new global::haxe.lang.Closure(this, "doExecute", 1284157930);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
	}
	
	
	/// <summary>
	/// Only objects that implement EffectReceiver are measured; the rest are skipped. It uses
	/// squared distance to the extent box: point (0,0) and box x 3..9, y 4..9 give 9+16 = 25.
	/// </summary>
	public class Freeze_doExecute_22__Fun : global::haxe.lang.Function {
		
		
		public Freeze_doExecute_22__Fun(int shockRangeSq, int[] rangeSq, int queryRangeSq, int posY, int posX, global::haxe.root.Array buildings) : base(1, 1) {
			this.shockRangeSq = shockRangeSq;
			this.rangeSq = rangeSq;
			this.queryRangeSq = queryRangeSq;
			this.posY = posY;
			this.posX = posX;
			this.buildings = buildings;
		}
		
		
		public int shockRangeSq;
		
		public int[] rangeSq;
		
		public int queryRangeSq;
		
		public int posY;
		
		public int posX;
		
		public global::haxe.root.Array buildings;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			global::evtedor.battle.entities.MapObject obj = ((global::evtedor.battle.entities.MapObject) (( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1) )) );
			if (( (((object) (obj)) is global::evtedor.battle.effects.EffectReceiver) )) {
				int otherMinX = obj.extMinX;
				int otherMinY = obj.extMinY;
				int otherMaxX = obj.extMaxX;
				int otherMaxY = obj.extMaxY;
				int distance = 0;
				if ((this.posX < otherMinX)) {
					int dx = (otherMinX - this.posX);
					distance = (distance + (dx * dx));
				}
				else {
					if ((this.posX > otherMaxX)) {
						int dx1 = (this.posX - otherMaxX);
						distance = (distance + (dx1 * dx1));
					}
				}
				if ((this.posY < otherMinY)) {
					int dy = (otherMinY - this.posY);
					distance = (distance + (dy * dy));
				}
				else {
					if ((this.posY > otherMaxY)) {
						int dy1 = (this.posY - otherMaxY);
						distance = (distance + (dy1 * dy1));
					}
				}
				this.rangeSq[0] = distance;
				// Strict test: an object exactly at the effect range, passed in as shockRangeSq,
				// is left out.
				if ((this.rangeSq[0] < this.shockRangeSq)) {
					this.buildings.push(((global::evtedor.battle.effects.EffectReceiver) (((object) (obj))) ));
				}
			}
			return ((double)(this.queryRangeSq) );
		}
		
		
	}
	
	
	/// <summary>
	/// Defender test in two steps: a coarse cut on the wider unit query range, then a fit test
	/// against def.range.
	/// </summary>
	public class Freeze_doExecute_31__Fun : global::haxe.lang.Function {
		
		
		public Freeze_doExecute_31__Fun(global::haxe.root.Array units, int unitQueryRangeSq, int[] rangeSq, int posY, int posX, global::evtedor.battle.actions.Freeze _gthis) : base(1, 1) {
			this.units = units;
			this.unitQueryRangeSq = unitQueryRangeSq;
			this.rangeSq = rangeSq;
			this.posY = posY;
			this.posX = posX;
			this._gthis = _gthis;
		}
		
		
		public global::haxe.root.Array units;
		
		public int unitQueryRangeSq;
		
		public int[] rangeSq;
		
		public int posY;
		
		public int posX;
		
		public global::evtedor.battle.actions.Freeze _gthis;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			global::evtedor.battle.entities.Unit other = ((global::evtedor.battle.entities.Unit) (( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1) )) );
			int dx = (other.posX - this.posX);
			int dy = (other.posY - this.posY);
			this.rangeSq[0] = ( (dx * dx) + (dy * dy) );
			// The coarse cut uses (def.range + 20) squared; units beyond it are dropped before any
			// square root is taken.
			if ((this.rangeSq[0] > this.unitQueryRangeSq)) {
				return ((double)(this.unitQueryRangeSq) );
			}
			// The centre distance is truncated to an int, then half of cellSize*4 is subtracted.
			// For example, distance squared 1700 gives 41, and cellSize 2 gives 41-4 = 37, which
			// passes when def.range is at least 37.
			double fitDistance = (((int) (global::System.Math.Sqrt(((double) (this.rangeSq[0]) ))) ) - (( (other.def.cellSize * 4 / 2.0) )));
			if ((fitDistance > this._gthis.def.range)) {
				return ((double)(this.unitQueryRangeSq) );
			}
			this.units.push(other);
			return ((double)(this.unitQueryRangeSq) );
		}
		
		
	}
	
	
	/// <summary>
	/// Attackers use plain centre distance strictly under effectRangeSq, and they go into the same
	/// list as the defenders.
	/// </summary>
	public class Freeze_doExecute_41__Fun : global::haxe.lang.Function {
		
		
		public Freeze_doExecute_41__Fun(global::haxe.root.Array units, int shockRangeSq, int[] rangeSq, int posY, int posX) : base(1, 1) {
			this.units = units;
			this.shockRangeSq = shockRangeSq;
			this.rangeSq = rangeSq;
			this.posY = posY;
			this.posX = posX;
		}
		
		
		public global::haxe.root.Array units;
		
		public int shockRangeSq;
		
		public int[] rangeSq;
		
		public int posY;
		
		public int posX;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			global::evtedor.battle.entities.Unit other = ((global::evtedor.battle.entities.Unit) (( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1) )) );
			int dx = (other.posX - this.posX);
			int dy = (other.posY - this.posY);
			this.rangeSq[0] = ( (dx * dx) + (dy * dy) );
			if ((this.rangeSq[0] < this.shockRangeSq)) {
				this.units.push(other);
			}
			return ((double)(this.shockRangeSq) );
		}
		
		
	}
	
	
	public class Freeze_doExecute_14__Fun : global::haxe.lang.Function {
		
		
		public Freeze_doExecute_14__Fun(int posY, int posX, global::evtedor.battle.actions.Freeze _gthis) : base(0, 0) {
			this.posY = posY;
			this.posX = posX;
			this._gthis = _gthis;
		}
		
		
		public int posY;
		
		public int posX;
		
		public global::evtedor.battle.actions.Freeze _gthis;
		
		public override object __hx_invoke0_o() {
			// The object query radius is def.range + 8, wider than the effect test used inside the
			// callback. For example, range 40 gives queryRangeSq 2304 but effectRangeSq 1600.
			int queryRange = ( this._gthis.def.range + 8 );
			int queryRangeSq = ((int) (( queryRange * queryRange )) );
			// The first cut for defenders uses def.range + 20, so range 40 gives 3600.
			int unitQueryRange = ( this._gthis.def.range + 20 );
			int unitQueryRangeSq = ((int) (( unitQueryRange * unitQueryRange )) );
			int effectRange = this._gthis.def.range;
			int effectRangeSq = ((int) (( effectRange * effectRange )) );
			int[] rangeSq = new int[]{ ((int) (0) ) };
			global::haxe.root.Array buildings = new global::haxe.root.Array(new object[]{});
			global::haxe.root.Array units = new global::haxe.root.Array(new object[]{});
			// The queries run in this order: objects, then defenders, then attackers. All
			// collection finishes before any effect is applied.
			global::evtedor.battle.State.instance.objects.query(this.posX, this.posY, queryRangeSq, ((global::haxe.lang.Function) (new global::evtedor.battle.actions.Freeze_doExecute_22__Fun(effectRangeSq, rangeSq, queryRangeSq, this.posY, this.posX, buildings)) ), null);
			global::evtedor.battle.State.instance.defenders.query(this.posX, this.posY, unitQueryRangeSq, ((global::haxe.lang.Function) (new global::evtedor.battle.actions.Freeze_doExecute_31__Fun(units, unitQueryRangeSq, rangeSq, this.posY, this.posX, this._gthis)) ), null);
			global::evtedor.battle.State.instance.attackers.query(this.posX, this.posY, effectRangeSq, ((global::haxe.lang.Function) (new global::evtedor.battle.actions.Freeze_doExecute_41__Fun(units, effectRangeSq, rangeSq, this.posY, this.posX)) ), null);
			// If both lists are empty nothing happens. Otherwise Effect.Temporary is called once
			// for each collected entry.
			if (( (buildings.length > 0) || (units.length > 0) )) {
				{
					int index = 0;
					while ((index < buildings.length)) {
						((global::evtedor.battle.effects.EffectReceiver) (buildings.__get(index)) ).applyEffect(global::evtedor.battle.effects.Effect.Temporary(((int) (1) ), this._gthis.stats.duration));
						index = (index + 1);
					}
				}
				{
					int index = 0;
					while ((index < units.length)) {
						((global::evtedor.battle.entities.Unit) (units.__get(index)) ).applyEffect(global::evtedor.battle.effects.Effect.Temporary(((int) (1) ), this._gthis.stats.duration));
						index = (index + 1);
					}
				}
			}
			return default(object);
		}
		
		
	}
	
}
