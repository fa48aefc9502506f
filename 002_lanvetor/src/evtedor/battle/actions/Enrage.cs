/*
 * Enrages attackers around a point in repeated pulses. doExecute schedules a start function after
 * def.delay and starts an effect when an event handler exists. The start function computes the end
 * time and builds a tick that reschedules itself. Each tick queues the next tick, collects
 * attackers inside def.range of the point and enrages them. It then schedules a function that
 * calls enrage(false) on those still alive, 100 after the next tick time. The schedule state is
 * shared through one-element arrays that the functions capture.
 */
namespace evtedor.battle.actions{
	public class Enrage : global::evtedor.battle.actions.Action {
		
		public Enrage(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY)  {
		}
		
		
		public Enrage(string name, global::evtedor.battle.ActionDef def, global::evtedor.battle.AbilStats stats) : base(global::haxe.lang.EmptyObject.EMPTY)  {
			global::evtedor.battle.actions.Enrage.__hx_ctor_evtedor_battle_actions_Enrage(this, name, def, stats);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_actions_Enrage(global::evtedor.battle.actions.Enrage __hx_this, string name, global::evtedor.battle.ActionDef def, global::evtedor.battle.AbilStats stats) {
			global::evtedor.battle.actions.Action.__hx_ctor_evtedor_battle_actions_Action(__hx_this, name, def, stats);
		}
		
		
		public override  void doExecute(int posX, int posY, int a) {
			global::evtedor.battle.actions.Enrage _gthis = this;
			global::evtedor.battle.State.instance.scheduler.addTimeout((global::evtedor.battle.State.instance.time + this.def.delay), ( (global::haxe.lang.Function) (new global::evtedor.battle.actions.Enrage_doExecute_10__Fun(posY, posX, _gthis)) ));
			if (( global::evtedor.battle.State.instance.eventHandler != null )) {
				// The effect position is the map position divided by 8 as a double, so posX 84
				// gives 10.5.
				double fx = (( posX / ((double) (8) ) ));
				double fy = (( posY / ((double) (8) ) ));
				// Takes the current id and advances the shared counter, so each effect start gets
				// its own id.
				int fxId = global::evtedor.battle.State.instance.nextFxId++;
				global::evtedor.battle.State.instance.eventHandler.StartFX("enrage", fxId, this, new global::evtedor.battle.Vec2f(( ( (object) (fx) ) ), ( ( (object) (fy) ) )), null);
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
	/// Collects attackers whose squared centre distance is strictly below effectRangeSq. Range 50
	/// gives 2500, so an offset of (30,40), exactly 2500, is left out.
	/// </summary>
	public class Enrage_doExecute_22__Fun : global::haxe.lang.Function {
		
		
		public Enrage_doExecute_22__Fun(global::haxe.root.Array units, int[] rangeSq, int posY, int posX, int effectRangeSq) : base(1, 1) {
			this.units = units;
			this.rangeSq = rangeSq;
			this.posY = posY;
			this.posX = posX;
			this.effectRangeSq = effectRangeSq;
		}
		
		
		public global::haxe.root.Array units;
		
		public int[] rangeSq;
		
		public int posY;
		
		public int posX;
		
		public int effectRangeSq;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			global::evtedor.battle.entities.Unit other = ((global::evtedor.battle.entities.Unit) (( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1) )) );
			int dx = (other.posX - this.posX);
			int dy = (other.posY - this.posY);
			// The shared cell holds only the last distance computed.
			this.rangeSq[0] = ( (dx * dx) + (dy * dy) );
			if ((this.rangeSq[0] < this.effectRangeSq)) {
				this.units.push(other);
			}
			return ((double)(this.effectRangeSq) );
		}
		
		
	}
	
	
	/// <summary>
	/// Undoes the enrage for the units collected by one tick. Units with health 0 or below are
	/// skipped.
	/// </summary>
	public class Enrage_doExecute_31__Fun : global::haxe.lang.Function {
		
		
		public Enrage_doExecute_31__Fun(global::haxe.root.Array units) : base(0, 0) {
			this.units = units;
		}
		
		
		public global::haxe.root.Array units;
		
		public override object __hx_invoke0_o() {
			{
				int index = 0;
				while ((index < this.units.length)) {
					global::evtedor.battle.entities.Unit other = ((global::evtedor.battle.entities.Unit) (this.units.__get(index)) );
					index = (index + 1);
					if ((other.health > 0)) {
						other.enrage(((object) (false)));
					}
				}
			}
			return default(object);
		}
		
		
	}
	
	
	public class Enrage_doExecute_15__Fun : global::haxe.lang.Function {
		
		
		public Enrage_doExecute_15__Fun(global::haxe.lang.Function[] tick, int posY, int posX, int[] nextTick, int endTime, int effectRangeSq, global::evtedor.battle.actions.Enrage _gthis) : base(0, 0) {
			this.tick = tick;
			this.posY = posY;
			this.posX = posX;
			this.nextTick = nextTick;
			this.endTime = endTime;
			this.effectRangeSq = effectRangeSq;
			this._gthis = _gthis;
		}
		
		
		public global::haxe.lang.Function[] tick;
		
		public int posY;
		
		public int posX;
		
		public int[] nextTick;
		
		public int endTime;
		
		public int effectRangeSq;
		
		public global::evtedor.battle.actions.Enrage _gthis;
		
		public override object __hx_invoke0_o() {
			// The next time is advanced first, so both the reschedule and the later undo use the
			// advanced value.
			this.nextTick[0] = ( this.nextTick[0] + this._gthis.def.period );
			// Strict test. With a start of 500, period 1000 and duration 3000 (end 3500), ticks
			// run at 500, 1500 and 2500; 3500 is not scheduled.
			if ((this.nextTick[0] < this.endTime)) {
				global::evtedor.battle.State.instance.scheduler.addTimeout(this.nextTick[0], this.tick[0]);
			}
			// A fresh list is made each tick, so each tick enrages only the units in range at that
			// moment, and its undo covers the same units.
			int[] rangeSq = new int[]{ ((int) (0) ) };
			global::haxe.root.Array units = new global::haxe.root.Array(new object[]{});
			global::evtedor.battle.State.instance.attackers.query(this.posX, this.posY, this.effectRangeSq, ((global::haxe.lang.Function) (new global::evtedor.battle.actions.Enrage_doExecute_22__Fun(units, rangeSq, this.posY, this.posX, this.effectRangeSq)) ), null);
			if ((units.length > 0)) {
				{
					int index = 0;
					while ((index < units.length)) {
						((global::evtedor.battle.entities.Unit) (units.__get(index)) ).enrage(null);
						index = (index + 1);
					}
				}
				// The undo is set for 100 after the advanced time. For the tick at 500 that is
				// 1600, which is later than the following tick at 1500.
				global::evtedor.battle.State.instance.scheduler.addTimeout(((int) (( this.nextTick[0] + 100 )) ), ( (global::haxe.lang.Function) (new global::evtedor.battle.actions.Enrage_doExecute_31__Fun(units)) ));
			}
			return default(object);
		}
		
		
	}
	
	
	/// <summary>
	/// Start function that runs once after the delay. The end time is the current time plus
	/// stats.duration, and the first tick time is the current time.
	/// </summary>
	public class Enrage_doExecute_10__Fun : global::haxe.lang.Function {
		
		
		public Enrage_doExecute_10__Fun(int posY, int posX, global::evtedor.battle.actions.Enrage _gthis) : base(0, 0) {
			this.posY = posY;
			this.posX = posX;
			this._gthis = _gthis;
		}
		
		
		public int posY;
		
		public int posX;
		
		public global::evtedor.battle.actions.Enrage _gthis;
		
		public override object __hx_invoke0_o() {
			global::haxe.lang.Function[] tick = new global::haxe.lang.Function[1];
			int endTime = ((int) (( global::evtedor.battle.State.instance.time + this._gthis.stats.duration )) );
			int[] nextTick = new int[]{ global::evtedor.battle.State.instance.time };
			int effectRange = this._gthis.def.range;
			int effectRangeSq = ((int) (( effectRange * effectRange )) );
			// The tick is stored in a cell it captures so it can reschedule itself. It must be
			// stored before the first call.
			tick[((int) (0) )] = ((global::haxe.lang.Function) (new global::evtedor.battle.actions.Enrage_doExecute_15__Fun(tick, this.posY, this.posX, nextTick, endTime, effectRangeSq, this._gthis)) );
			// The first pulse runs immediately, not after one period.
			tick[((int) (0) )].__hx_invoke0_o();
			return default(object);
		}
		
		
	}
	
}
