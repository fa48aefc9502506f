/*
 * Heals attacker units near a point in timed ticks. When State.instance.medkitArmor is above 0, it
 * also gives healed units an armor bonus that lasts while they stay in range. doExecute works out
 * the tick count, schedules a start function after def.delay and starts an effect when an event
 * handler exists. The start function splits stats.damage across the ticks and builds a tick that
 * reschedules itself. Each tick heals attackers within def.range and refreshes their armor, then
 * takes the bonus away from tracked units not healed this tick; the final tick takes away every
 * remaining bonus.
 */
namespace evtedor.battle.actions{
	public class Medkit : global::evtedor.battle.actions.Action {
		
		public Medkit(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY)  {
		}
		
		
		public Medkit(string name, global::evtedor.battle.ActionDef def, global::evtedor.battle.AbilStats stats) : base(global::haxe.lang.EmptyObject.EMPTY)  {
			global::evtedor.battle.actions.Medkit.__hx_ctor_evtedor_battle_actions_Medkit(this, name, def, stats);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_actions_Medkit(global::evtedor.battle.actions.Medkit __hx_this, string name, global::evtedor.battle.ActionDef def, global::evtedor.battle.AbilStats stats) {
			global::evtedor.battle.actions.Action.__hx_ctor_evtedor_battle_actions_Action(__hx_this, name, def, stats);
		}
		
		
		public override  void doExecute(int posX, int posY, int a) {
			global::evtedor.battle.actions.Medkit _gthis = this;
			// Integer division gives the tick count. For example, duration 3000 and period 1000
			// give 3 ticks. A duration shorter than the period gives 0, and the single tick that
			// still runs then heals the full amount.
			int ticksCount = ( this.stats.duration / this.def.period );
			global::evtedor.battle.State.instance.scheduler.addTimeout((global::evtedor.battle.State.instance.time + this.def.delay), ( (global::haxe.lang.Function) (new global::evtedor.battle.actions.Medkit_doExecute_13__Fun(ticksCount, posY, posX, _gthis)) ));
			if (( global::evtedor.battle.State.instance.eventHandler != null )) {
				// The effect position is the map position divided by 8 as a double.
				double fx = (( posX / ((double) (8) ) ));
				double fy = (( posY / ((double) (8) ) ));
				int fxId = global::evtedor.battle.State.instance.nextFxId++;
				global::evtedor.battle.State.instance.eventHandler.StartFX("medkit", fxId, this, new global::evtedor.battle.Vec2f(( ( (object) (fx) ) ), ( ( (object) (fy) ) )), null);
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
	/// Heal callback for one unit: a strict range test on centre distance, then optional armor
	/// tracking through the shared list.
	/// </summary>
	public class Medkit_doExecute_20__Fun : global::haxe.lang.Function {
		
		
		public Medkit_doExecute_20__Fun(int posY, int posX, int healRangeSq, int healPerTick, global::haxe.root.Array[] affectedUnits) : base(1, 1) {
			this.posY = posY;
			this.posX = posX;
			this.healRangeSq = healRangeSq;
			this.healPerTick = healPerTick;
			this.affectedUnits = affectedUnits;
		}
		
		
		public int posY;
		
		public int posX;
		
		public int healRangeSq;
		
		public int healPerTick;
		
		public global::haxe.root.Array[] affectedUnits;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			global::evtedor.battle.entities.Unit friend = ((global::evtedor.battle.entities.Unit) (( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1) )) );
			int dx = (friend.posX - this.posX);
			int dy = (friend.posY - this.posY);
			// Range 30 gives healRangeSq 900, so an offset of (18,24), exactly 900, gets no heal.
			if ((((dx * dx) + (dy * dy)) < this.healRangeSq)) {
				friend.changeHealth(this.healPerTick);
				if ((global::evtedor.battle.State.instance.medkitArmor > 0)) {
					// The tracked list is created on the first armored unit. The indexOf check
					// adds the bonus once per unit, so a unit healed on several ticks does not
					// stack it.
					if ((this.affectedUnits[((int) (0) )] == null)) {
						this.affectedUnits[((int) (0) )] = new global::haxe.root.Array(new object[]{friend});
						friend.armor.addBonus(global::evtedor.battle.State.instance.medkitArmor);
					}
					else {
						if ((this.affectedUnits[((int) (0) )].indexOf(friend, null) == -1)) {
							this.affectedUnits[((int) (0) )].push(friend);
							friend.armor.addBonus(global::evtedor.battle.State.instance.medkitArmor);
						}
					}
					// The stamp is set to the current time on every heal, repeats included. The
					// tick compares this stamp to find units that have left range.
					friend.medkitArmorUpdateTime = global::evtedor.battle.State.instance.time;
				}
			}
			return ((double)(this.healRangeSq) );
		}
		
		
	}
	
	
	/// <summary>
	/// One tick: heal, count down, then either queue the next tick and drop stale bonuses, or on
	/// the last tick drop them all.
	/// </summary>
	public class Medkit_doExecute_18__Fun : global::haxe.lang.Function {
		
		
		public Medkit_doExecute_18__Fun(int[] ticksLeft, int[] tickAt, int posY, int posX, global::haxe.lang.Function[] nextTick, int healPerTick, global::haxe.root.Array[] affectedUnits, global::evtedor.battle.actions.Medkit _gthis) : base(0, 0) {
			this.ticksLeft = ticksLeft;
			this.tickAt = tickAt;
			this.posY = posY;
			this.posX = posX;
			this.nextTick = nextTick;
			this.healPerTick = healPerTick;
			this.affectedUnits = affectedUnits;
			this._gthis = _gthis;
		}
		
		
		public int[] ticksLeft;
		
		public int[] tickAt;
		
		public int posY;
		
		public int posX;
		
		public global::haxe.lang.Function[] nextTick;
		
		public int healPerTick;
		
		public global::haxe.root.Array[] affectedUnits;
		
		public global::evtedor.battle.actions.Medkit _gthis;
		
		public override object __hx_invoke0_o() {
			int queryRange = this._gthis.def.range;
			int queryRangeSq = ((int) (( queryRange * queryRange )) );
			global::evtedor.battle.State.instance.attackers.query(this.posX, this.posY, queryRangeSq, ( (global::haxe.lang.Function) (new global::evtedor.battle.actions.Medkit_doExecute_20__Fun(this.posY, this.posX, queryRangeSq, this.healPerTick, this.affectedUnits)) ), null);
			// With 3 ticks the counter goes 2, 1, 0 across the runs; the run that reaches 0
			// schedules nothing more.
			this.ticksLeft[0] = ( this.ticksLeft[0] - 1 );
			if ((this.ticksLeft[0] > 0)) {
				// Tick times advance by def.period from the start time, so a start of 500 and
				// period 1000 give 1500, then 2500.
				this.tickAt[0] = ( this.tickAt[0] + this._gthis.def.period );
				global::evtedor.battle.State.instance.scheduler.addTimeout(this.tickAt[0], this.nextTick[0]);
				if ((this.affectedUnits[((int) (0) )] != null)) {
					bool removed = false;
					{
						int index = 0;
						int count = this.affectedUnits[((int) (0) )].length;
						while ((index < count)) {
							int iUnit = index++;
							global::evtedor.battle.entities.Unit unit = ((global::evtedor.battle.entities.Unit) (this.affectedUnits[((int) (0) )].__get(iUnit)) );
							// Units healed in this tick carry a stamp equal to the current time
							// and keep their bonus. An older stamp means the unit was not in range
							// this tick.
							if ((unit.medkitArmorUpdateTime < global::evtedor.battle.State.instance.time)) {
								unit.armor.removeBonus(global::evtedor.battle.State.instance.medkitArmor);
								// Entries are nulled during the scan so the indices stay valid;
								// the list is then rebuilt without the nulls.
								this.affectedUnits[((int) (0) )].__set(iUnit, null);
								removed = true;
							}
						}
					}
					if (removed) {
						global::haxe.root.Array newUnits = new global::haxe.root.Array(new object[]{});
						{
							int index = 0;
							int count = this.affectedUnits[((int) (0) )].length;
							while ((index < count)) {
								global::evtedor.battle.entities.Unit unit1 = ((global::evtedor.battle.entities.Unit) (this.affectedUnits[((int) (0) )].__get(index)) );
								++index;
								if ((unit1 != null)) {
									newUnits.push(unit1);
								}
							}
						}
						this.affectedUnits[((int) (0) )] = newUnits;
					}
				}
			}
			else {
				// Final tick: every tracked unit loses the bonus, including units healed in this
				// same tick.
				if ((this.affectedUnits[((int) (0) )] != null)) {
					{
						int index = 0;
						int count = this.affectedUnits[((int) (0) )].length;
						while ((index < count)) {
							int i = index++;
							((global::evtedor.battle.entities.Unit) (this.affectedUnits[((int) (0) )].__get(i)) ).armor.removeBonus(global::evtedor.battle.State.instance.medkitArmor);
						}
					}
				}
			}
			return default(object);
		}
		
		
	}
	
	
	public class Medkit_doExecute_13__Fun : global::haxe.lang.Function {
		
		
		public Medkit_doExecute_13__Fun(int ticksCount, int posY, int posX, global::evtedor.battle.actions.Medkit _gthis) : base(0, 0) {
			this.ticksCount = ticksCount;
			this.posY = posY;
			this.posX = posX;
			this._gthis = _gthis;
		}
		
		
		public int ticksCount;
		
		public int posY;
		
		public int posX;
		
		public global::evtedor.battle.actions.Medkit _gthis;
		
		public override object __hx_invoke0_o() {
			// State is shared with the tick through one-element arrays: the remaining count, the
			// next tick time, the tracked units and the tick itself.
			int[] ticksLeft = new int[]{ this.ticksCount };
			int[] tickAt = new int[]{ global::evtedor.battle.State.instance.time };
			// The heal is split by integer division and any remainder is dropped. For example,
			// damage 100 over 3 ticks heals 33 each, 99 in total.
			int healPerTick = ((int) (( this._gthis.stats.damage / (( this.ticksCount > 0 ) ? this.ticksCount : 1) )) );
			global::haxe.root.Array[] affectedUnits = new global::haxe.root.Array[1];
			global::haxe.lang.Function[] tick = new global::haxe.lang.Function[1];
			// The tick is stored in a cell it captures so it can reschedule itself, and the first
			// tick runs at once.
			tick[((int) (0) )] = ((global::haxe.lang.Function) (new global::evtedor.battle.actions.Medkit_doExecute_18__Fun(ticksLeft, tickAt, this.posY, this.posX, tick, healPerTick, affectedUnits, this._gthis)) );
			tick[((int) (0) )].__hx_invoke0_o();
			return default(object);
		}
		
		
	}
	
}
