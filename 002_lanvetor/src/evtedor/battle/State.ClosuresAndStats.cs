/*
 * Holds the closures the battle State passes to sorting, scheduling and action-creation calls,
 * together with the stat records for map objects, abilities and squads. One closure ranks two
 * buildings by squared distance from the State's hq. Another destroys buildings one at a time and,
 * while any remain, schedules itself again 100 units later through the State's scheduler. A third
 * builds the ProcessResult when the battle ends, and eleven small closures each construct one
 * action type from a name, an ActionDef and an AbilStats. MapObjectStats and AbilStats turn level
 * definitions plus percentage boosts into final values in applyBonus, and every stat class also
 * answers hash-keyed dynamic field reads and writes.
 */
using System;
using haxe.ds;
using haxe.lang;
using evtedor.battle.actions;
using evtedor.battle.entities;
namespace evtedor.battle{
	/// <summary>
	/// Two-argument function that returns a double; it compares two buildings by how far each
	/// stands from the hq of the captured State.
	/// </summary>
	public class State_chainDestroyBuildings_621__Fun : haxe.lang.Function {
		
		public State_chainDestroyBuildings_621__Fun(State _gthis) : base(2, 1) {
			this._gthis = _gthis;
		}
		
		
		/// <summary>
		/// Each argument arrives as a pair of slots: when the object slot equals Runtime.undefined
		/// the value was passed in the float slot and gets boxed, otherwise the object slot is
		/// used. The result is the squared distance of the second building minus that of the first.
		/// Example with hq at (0,0), a at (3,4) and b at (1,1): 2 - 25 = -23. The result is
		/// negative when the first building is farther, so as a sort comparator it puts the
		/// farthest buildings first.
		/// </summary>
		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			// The second argument is unwrapped first, but the subtraction below keeps b as the
			// minuend, so the order of these two lines does not change the result.
			evtedor.battle.entities.Building b = ((evtedor.battle.entities.Building) (((haxe.lang.Runtime.eq(__fn_dyn2, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (__fn_float2) )) : (__fn_dyn2))) );
			evtedor.battle.entities.Building a = ((evtedor.battle.entities.Building) (((haxe.lang.Runtime.eq(__fn_dyn1, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (__fn_float1) )) : (__fn_dyn1))) );
			// Squared Euclidean distance stays in whole numbers and skips the square root; the
			// ordering is the same because both sides are squared.
			int tmp = this._gthis.hq.posX - b.posX;
			int tmp1 = this._gthis.hq.posY - b.posY;
			int tmp2 = this._gthis.hq.posX - a.posX;
			int tmp3 = this._gthis.hq.posY - a.posY;
			return ((double) (((tmp * tmp + tmp1 * tmp1) - ((tmp2 * tmp2 + tmp3 * tmp3)))) );
		}
		
		
		/// <summary>
		/// The State whose hq position is the reference point; it is read at every comparison, so a
		/// moved hq affects later comparisons.
		/// </summary>
		public State _gthis;
	}
	
	
	/// <summary>
	/// Self-rescheduling step that destroys one building from the end of a shared array per call,
	/// chaining the next call 100 units after the last while buildings remain.
	/// </summary>
	public class State_chainDestroyBuildings_626__Fun : haxe.lang.Function {
		
		/// <summary>
		/// The two one-element arrays are shared mutable cells. Element 0 of destroyNext is the
		/// function handed to the scheduler for the next step, and element 0 of destroyAt is a
		/// running timestamp that every step advances, so all steps in the chain see the same
		/// value.
		/// </summary>
		public State_chainDestroyBuildings_626__Fun(haxe.lang.Function[] destroyNext, int[] destroyAt, haxe.root.Array buildings, State _gthis) : base(0, 0) {
			this.destroyNext = destroyNext;
			this.destroyAt = destroyAt;
			this.buildings = buildings;
			this._gthis = _gthis;
		}
		
		
		/// <summary>
		/// The buildings array must be non-empty on each call; pop takes the last element, and the
		/// chain only schedules another call when at least one building is left after the pop. If
		/// the array was sorted with the distance comparator above, each pop takes the nearest
		/// remaining building to the hq.
		/// </summary>
		public override object  __hx_invoke0_o() {
			evtedor.battle.entities.Building b = ((evtedor.battle.entities.Building) (this.buildings.pop()) );
			// Both shield flags are set before the health change below, so the building is already
			// marked as having no usable shield when it takes the damage.
			b.shieldActivated = true;
			b.shieldExpired = true;
			// The time and the event handler come from the static State.instance, while the
			// scheduling below goes through the captured _gthis.
			if ((State.instance.time < b.shieldExpireTime)) {
				// A shield that was still running is cut short. The expire time is set to -1 and
				// listeners are told the building has left the BuildingShieldActive state. A
				// shield that had already lapsed produces no event.
				b.shieldExpireTime = -1;
				if ((State.instance.eventHandler != null)) {
					State.instance.eventHandler.ObjectLeaveEffectState(b.id, EffectState.BuildingShieldActive);
				}
				
			}
			
			// Subtracting the building's full current health brings it to exactly zero, whatever
			// its maximum.
			b.changeHealth(- b.health, false);
			// Example: destroyAt[0] starts at 500 with three buildings. The first call destroys
			// one and schedules at 600, the second destroys one and schedules at 700, and the
			// third finds the array empty and schedules nothing.
			if ((this.buildings.length > 0)) {
				int[] arrayIndex = this.destroyAt;
				int index = 0;
				// The compound assignment both stores the new time in the shared cell and yields
				// it, so the next step builds on this step's time rather than the original one.
				int tmp = (arrayIndex[index] += 100);
				this._gthis.scheduler.addTimeout(tmp, this.destroyNext[0]);
			}
			
			return null;
		}
		
		
		public haxe.lang.Function[] destroyNext;
		
		public int[] destroyAt;
		
		public haxe.root.Array buildings;
		
		public State _gthis;
	}
	
	
	/// <summary>
	/// Deferred end-of-battle step that captures the outcome flag and damage figure at the time it
	/// was created and turns them into the State's result when it runs.
	/// </summary>
	public class State_endBattle_668__Fun : haxe.lang.Function {
		
		public State_endBattle_668__Fun(bool victory, double damageDealt, State _gthis) : base(0, 0) {
			this.victory = victory;
			this.damageDealt = damageDealt;
			this._gthis = _gthis;
		}
		
		
		/// <summary>
		/// endTimeout is cleared first because this call is that timeout firing; a null endTimeout
		/// afterwards shows no end is pending.
		/// </summary>
		public override object  __hx_invoke0_o() {
			this._gthis.endTimeout = null;
			// The time and energy are read when this runs, not when the closure was made. The
			// collections (actions, squads, objects, defenderHeroes) are passed as the State's
			// current references.
			this._gthis.result = new ProcessResult(this._gthis.time, this.victory, this.damageDealt, this._gthis.getEnergy(), this._gthis.actions, this._gthis.squads, this._gthis.killSquadsOnLose, this._gthis.objects, this._gthis.defenderHeroes);
			// BattleEnd is raised only after result has been assigned, and only when a handler is
			// attached.
			if ((this._gthis.eventHandler != null)) {
				this._gthis.eventHandler.BattleEnd();
			}
			
			return null;
		}
		
		
		public bool victory;
		
		public double damageDealt;
		
		public State _gthis;
	}
	
	
	/// <summary>
	/// Three-argument factory for Deploy actions. It unwraps its arguments like the comparator
	/// above and passes them on as (name string, ActionDef, AbilStats).
	/// </summary>
	public class State_Anon_165__Fun : haxe.lang.Function {
		
		public State_Anon_165__Fun() : base(3, 0) {
		}
		
		
		/// <summary>
		/// The arguments are unwrapped last to first. The first one always ends up as a string
		/// through Runtime.toString, even when it came in the float slot. The other two are cast
		/// straight to ActionDef and AbilStats.
		/// </summary>
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			AbilStats opt = ((AbilStats) (((haxe.lang.Runtime.eq(__fn_dyn3, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (((double) (__fn_float3) ))) ) : (__fn_dyn3))) );
			ActionDef opt1 = ((ActionDef) (((haxe.lang.Runtime.eq(__fn_dyn2, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (__fn_float2) )) : (__fn_dyn2))) );
			string opt2 = (((haxe.lang.Runtime.eq(__fn_dyn1, ((object) (haxe.lang.Runtime.undefined) ))) ? (haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (haxe.lang.Runtime.toString(__fn_dyn1))));
			return new evtedor.battle.actions.Deploy(opt2, opt1, opt);
		}
		
		
		public static State_Anon_165__Fun __hx_current;
	}
	
	
	/// <summary>
	/// Same factory shape as State_Anon_165__Fun, producing DeployMark actions from the same three
	/// arguments.
	/// </summary>
	public class State_Anon_166__Fun : haxe.lang.Function {
		
		public State_Anon_166__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			AbilStats opt = ((AbilStats) (((haxe.lang.Runtime.eq(__fn_dyn3, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (((double) (__fn_float3) ))) ) : (__fn_dyn3))) );
			ActionDef opt1 = ((ActionDef) (((haxe.lang.Runtime.eq(__fn_dyn2, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (__fn_float2) )) : (__fn_dyn2))) );
			string opt2 = (((haxe.lang.Runtime.eq(__fn_dyn1, ((object) (haxe.lang.Runtime.undefined) ))) ? (haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (haxe.lang.Runtime.toString(__fn_dyn1))));
			return new evtedor.battle.actions.DeployMark(opt2, opt1, opt);
		}
		
		
		public static State_Anon_166__Fun __hx_current;
	}
	
	
	/// <summary>
	/// Same factory shape, producing Retreat actions.
	/// </summary>
	public class State_Anon_167__Fun : haxe.lang.Function {
		
		public State_Anon_167__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			AbilStats opt = ((AbilStats) (((haxe.lang.Runtime.eq(__fn_dyn3, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (((double) (__fn_float3) ))) ) : (__fn_dyn3))) );
			ActionDef opt1 = ((ActionDef) (((haxe.lang.Runtime.eq(__fn_dyn2, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (__fn_float2) )) : (__fn_dyn2))) );
			string opt2 = (((haxe.lang.Runtime.eq(__fn_dyn1, ((object) (haxe.lang.Runtime.undefined) ))) ? (haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (haxe.lang.Runtime.toString(__fn_dyn1))));
			return new evtedor.battle.actions.Retreat(opt2, opt1, opt);
		}
		
		
		public static State_Anon_167__Fun __hx_current;
	}
	
	
	/// <summary>
	/// Same factory shape, producing Artillery actions.
	/// </summary>
	public class State_Anon_168__Fun : haxe.lang.Function {
		
		public State_Anon_168__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			AbilStats opt = ((AbilStats) (((haxe.lang.Runtime.eq(__fn_dyn3, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (((double) (__fn_float3) ))) ) : (__fn_dyn3))) );
			ActionDef opt1 = ((ActionDef) (((haxe.lang.Runtime.eq(__fn_dyn2, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (__fn_float2) )) : (__fn_dyn2))) );
			string opt2 = (((haxe.lang.Runtime.eq(__fn_dyn1, ((object) (haxe.lang.Runtime.undefined) ))) ? (haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (haxe.lang.Runtime.toString(__fn_dyn1))));
			return new evtedor.battle.actions.Artillery(opt2, opt1, opt);
		}
		
		
		public static State_Anon_168__Fun __hx_current;
	}
	
	
	/// <summary>
	/// Same factory shape, producing Flare actions.
	/// </summary>
	public class State_Anon_169__Fun : haxe.lang.Function {
		
		public State_Anon_169__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			AbilStats opt = ((AbilStats) (((haxe.lang.Runtime.eq(__fn_dyn3, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (((double) (__fn_float3) ))) ) : (__fn_dyn3))) );
			ActionDef opt1 = ((ActionDef) (((haxe.lang.Runtime.eq(__fn_dyn2, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (__fn_float2) )) : (__fn_dyn2))) );
			string opt2 = (((haxe.lang.Runtime.eq(__fn_dyn1, ((object) (haxe.lang.Runtime.undefined) ))) ? (haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (haxe.lang.Runtime.toString(__fn_dyn1))));
			return new evtedor.battle.actions.Flare(opt2, opt1, opt);
		}
		
		
		public static State_Anon_169__Fun __hx_current;
	}
	
	
	/// <summary>
	/// Same factory shape, producing Napalm actions.
	/// </summary>
	public class State_Anon_170__Fun : haxe.lang.Function {
		
		public State_Anon_170__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			AbilStats opt = ((AbilStats) (((haxe.lang.Runtime.eq(__fn_dyn3, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (((double) (__fn_float3) ))) ) : (__fn_dyn3))) );
			ActionDef opt1 = ((ActionDef) (((haxe.lang.Runtime.eq(__fn_dyn2, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (__fn_float2) )) : (__fn_dyn2))) );
			string opt2 = (((haxe.lang.Runtime.eq(__fn_dyn1, ((object) (haxe.lang.Runtime.undefined) ))) ? (haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (haxe.lang.Runtime.toString(__fn_dyn1))));
			return new evtedor.battle.actions.Napalm(opt2, opt1, opt);
		}
		
		
		public static State_Anon_170__Fun __hx_current;
	}
	
	
	/// <summary>
	/// Same factory shape, producing Enrage actions.
	/// </summary>
	public class State_Anon_171__Fun : haxe.lang.Function {
		
		public State_Anon_171__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			AbilStats opt = ((AbilStats) (((haxe.lang.Runtime.eq(__fn_dyn3, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (((double) (__fn_float3) ))) ) : (__fn_dyn3))) );
			ActionDef opt1 = ((ActionDef) (((haxe.lang.Runtime.eq(__fn_dyn2, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (__fn_float2) )) : (__fn_dyn2))) );
			string opt2 = (((haxe.lang.Runtime.eq(__fn_dyn1, ((object) (haxe.lang.Runtime.undefined) ))) ? (haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (haxe.lang.Runtime.toString(__fn_dyn1))));
			return new evtedor.battle.actions.Enrage(opt2, opt1, opt);
		}
		
		
		public static State_Anon_171__Fun __hx_current;
	}
	
	
	/// <summary>
	/// Same factory shape, producing Medkit actions.
	/// </summary>
	public class State_Anon_172__Fun : haxe.lang.Function {
		
		public State_Anon_172__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			AbilStats opt = ((AbilStats) (((haxe.lang.Runtime.eq(__fn_dyn3, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (((double) (__fn_float3) ))) ) : (__fn_dyn3))) );
			ActionDef opt1 = ((ActionDef) (((haxe.lang.Runtime.eq(__fn_dyn2, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (__fn_float2) )) : (__fn_dyn2))) );
			string opt2 = (((haxe.lang.Runtime.eq(__fn_dyn1, ((object) (haxe.lang.Runtime.undefined) ))) ? (haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (haxe.lang.Runtime.toString(__fn_dyn1))));
			return new evtedor.battle.actions.Medkit(opt2, opt1, opt);
		}
		
		
		public static State_Anon_172__Fun __hx_current;
	}
	
	
	/// <summary>
	/// Same factory shape, producing Freeze actions.
	/// </summary>
	public class State_Anon_173__Fun : haxe.lang.Function {
		
		public State_Anon_173__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			AbilStats opt = ((AbilStats) (((haxe.lang.Runtime.eq(__fn_dyn3, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (((double) (__fn_float3) ))) ) : (__fn_dyn3))) );
			ActionDef opt1 = ((ActionDef) (((haxe.lang.Runtime.eq(__fn_dyn2, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (__fn_float2) )) : (__fn_dyn2))) );
			string opt2 = (((haxe.lang.Runtime.eq(__fn_dyn1, ((object) (haxe.lang.Runtime.undefined) ))) ? (haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (haxe.lang.Runtime.toString(__fn_dyn1))));
			return new evtedor.battle.actions.Freeze(opt2, opt1, opt);
		}
		
		
		public static State_Anon_173__Fun __hx_current;
	}
	
	
	/// <summary>
	/// Same factory shape, producing Smoke actions.
	/// </summary>
	public class State_Anon_174__Fun : haxe.lang.Function {
		
		public State_Anon_174__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			AbilStats opt = ((AbilStats) (((haxe.lang.Runtime.eq(__fn_dyn3, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (((double) (__fn_float3) ))) ) : (__fn_dyn3))) );
			ActionDef opt1 = ((ActionDef) (((haxe.lang.Runtime.eq(__fn_dyn2, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (__fn_float2) )) : (__fn_dyn2))) );
			string opt2 = (((haxe.lang.Runtime.eq(__fn_dyn1, ((object) (haxe.lang.Runtime.undefined) ))) ? (haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (haxe.lang.Runtime.toString(__fn_dyn1))));
			return new evtedor.battle.actions.Smoke(opt2, opt1, opt);
		}
		
		
		public static State_Anon_174__Fun __hx_current;
	}
	
	
	/// <summary>
	/// Same factory shape, producing Paratroops actions.
	/// </summary>
	public class State_Anon_175__Fun : haxe.lang.Function {
		
		public State_Anon_175__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			AbilStats opt = ((AbilStats) (((haxe.lang.Runtime.eq(__fn_dyn3, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (((double) (__fn_float3) ))) ) : (__fn_dyn3))) );
			ActionDef opt1 = ((ActionDef) (((haxe.lang.Runtime.eq(__fn_dyn2, ((object) (haxe.lang.Runtime.undefined) ))) ? (((object) (__fn_float2) )) : (__fn_dyn2))) );
			string opt2 = (((haxe.lang.Runtime.eq(__fn_dyn1, ((object) (haxe.lang.Runtime.undefined) ))) ? (haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (haxe.lang.Runtime.toString(__fn_dyn1))));
			return new evtedor.battle.actions.Paratroops(opt2, opt1, opt);
		}
		
		
		public static State_Anon_175__Fun __hx_current;
	}
	
	
	/// <summary>
	/// Final numbers for one map object, computed by applyBonus from a MapObjectDef level entry and
	/// the percentage boost held in boost.
	/// </summary>
	public class MapObjectStats : haxe.lang.HxObject {
		
		/// <summary>
		/// Skips all field setup, so boost stays null. Since applyBonus reads boost
		/// unconditionally, boost must be assigned before applyBonus is called on an object made
		/// this way.
		/// </summary>
		public MapObjectStats(haxe.lang.EmptyObject empty)
		{
		}
		
		
		public MapObjectStats() {
			global::evtedor.battle.MapObjectStats.__hx_ctor_evtedor_battle_MapObjectStats(this);
		}
		
		
		/// <summary>
		/// Starts every stat at zero with an all-zero boost, so applyBonus on a fresh object yields
		/// the unboosted definition values.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_MapObjectStats(global::evtedor.battle.MapObjectStats __hx_this) {
			__hx_this.boost = new global::evtedor.battle.MapObjectStatsBoost();
			__hx_this.energyGainPenalty = 0;
			__hx_this.duration = 0;
			__hx_this.burstReload = 0;
			__hx_this.period = 0;
			__hx_this.shotDelay = 0;
			__hx_this.damage = 0;
			__hx_this.health = 0;
		}
		
		
		/// <summary>
		/// Stats that grow (health, damage, duration) come from the level entry and rise by boost
		/// percent. Timing stats (shotDelay, period, burstReload) come from the def itself and fall
		/// by boost percent. When def.levels is non-null it must contain level, because the entry
		/// is used without a null check.
		/// </summary>
		public virtual void applyBonus(global::evtedor.battle.MapObjectDef def, int level) {
			if ((def.levels != null)) {
				global::evtedor.battle.MapObjectLevelDef levelDef = ((global::evtedor.battle.MapObjectLevelDef) (((global::haxe.ds.IntMap) (def.levels) ).get(level)) );
				int baseHealth = levelDef.health;
				// Health uses floating division and truncates the bonus toward zero. Example: base
				// 250 with boost 10 gives 250 + 25 = 275, and with boost 3 gives 250 + (int)7.5 =
				// 257.
				this.health = ((int) (((baseHealth + ((int) (((baseHealth / 100.0) * ((double) (((global::evtedor.battle.MapObjectStatsBoost) (this.boost) ).health) )) ))))) );
				int baseDamage = levelDef.damage;
				// Damage and duration use integer arithmetic: base times boost, divided by 100
				// with truncation. Example: damage 45 with boost 10 gives 45 + 450/100 = 45 + 4 =
				// 49.
				this.damage = ((int) ((baseDamage + ((baseDamage * ((global::evtedor.battle.MapObjectStatsBoost) (this.boost) ).damage) / 100))) );
				this.duration = ((int) ((levelDef.duration + ((levelDef.duration * ((global::evtedor.battle.MapObjectStatsBoost) (this.boost) ).duration) / 100))) );
			}
			else  {
				// Without level data, health and damage drop to zero, but duration keeps whatever
				// value it already had.
				this.health = 0;
				this.damage = 0;
			}
			
			// These three are reduced rather than increased. Example: shotDelay 1000 with boost 20
			// gives 1000 - 200 = 800, and a boost of 100 brings it to 0. No cap is applied here.
			this.shotDelay = ((int) ((def.shotDelay - ((def.shotDelay * ((global::evtedor.battle.MapObjectStatsBoost) (this.boost) ).shotDelay) / 100))) );
			this.period = ((int) ((def.period - ((def.period * ((global::evtedor.battle.MapObjectStatsBoost) (this.boost) ).period) / 100))) );
			this.burstReload = ((int) ((def.burstReload - ((def.burstReload * ((global::evtedor.battle.MapObjectStatsBoost) (this.boost) ).burstReload) / 100))) );
			// The penalty is copied from the boost as an absolute amount, not applied as a
			// percentage of a def value.
			this.energyGainPenalty = ((int) (((double) (((global::evtedor.battle.MapObjectStatsBoost) (this.boost) ).energyGainPenalty) )) );
		}
		
		
		/// <summary>
		/// Dynamic numeric write keyed by a field-name hash. The double is truncated to int when
		/// stored, but the untruncated value is returned. Hashes not listed fall through to the
		/// base class.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 119712226:
				{
					this.energyGainPenalty = ((int) (value) );
					return value;
				}
				
				
				case 344854356:
				{
					this.duration = ((int) (value) );
					return value;
				}
				
				
				case 1753576729:
				{
					this.burstReload = ((int) (value) );
					return value;
				}
				
				
				case 991650049:
				{
					this.period = ((int) (value) );
					return value;
				}
				
				
				case 1383671849:
				{
					this.shotDelay = ((int) (value) );
					return value;
				}
				
				
				case 501518447:
				{
					this.damage = ((int) (value) );
					return value;
				}
				
				
				case 2097555612:
				{
					this.health = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Object-valued dynamic write. boost is stored by cast, and integer fields go through
		/// Runtime.toInt. This is the only write path for boost, since the double path has no case
		/// for it.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 922232611:
				{
					this.boost = ((global::evtedor.battle.MapObjectStatsBoost) (value) );
					return value;
				}
				
				
				case 119712226:
				{
					this.energyGainPenalty = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 344854356:
				{
					this.duration = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1753576729:
				{
					this.burstReload = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 991650049:
				{
					this.period = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1383671849:
				{
					this.shotDelay = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 501518447:
				{
					this.damage = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 2097555612:
				{
					this.health = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic read. The applyBonus hash returns a new Closure bound to this instance, so the
		/// method can be fetched and called later. The other hashes return the boxed field values.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1648943697:
				{
					return ((object) (new global::haxe.lang.Closure(this, "applyBonus", 1648943697)) );
				}
				
				
				case 922232611:
				{
					return ((object) (this.boost) );
				}
				
				
				case 119712226:
				{
					return ((object) (this.energyGainPenalty) );
				}
				
				
				case 344854356:
				{
					return ((object) (this.duration) );
				}
				
				
				case 1753576729:
				{
					return ((object) (this.burstReload) );
				}
				
				
				case 991650049:
				{
					return ((object) (this.period) );
				}
				
				
				case 1383671849:
				{
					return ((object) (this.shotDelay) );
				}
				
				
				case 501518447:
				{
					return ((object) (this.damage) );
				}
				
				
				case 2097555612:
				{
					return ((object) (this.health) );
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Numeric dynamic read covering only the integer stats; boost and applyBonus are not
		/// reachable here and fall through to the base class.
		/// </summary>
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 119712226:
				{
					return ((double) (this.energyGainPenalty) );
				}
				
				
				case 344854356:
				{
					return ((double) (this.duration) );
				}
				
				
				case 1753576729:
				{
					return ((double) (this.burstReload) );
				}
				
				
				case 991650049:
				{
					return ((double) (this.period) );
				}
				
				
				case 1383671849:
				{
					return ((double) (this.shotDelay) );
				}
				
				
				case 501518447:
				{
					return ((double) (this.damage) );
				}
				
				
				case 2097555612:
				{
					return ((double) (this.health) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic call of applyBonus expects dynargs[0] as a MapObjectDef and dynargs[1] as the
		/// level. It returns null because applyBonus returns nothing.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 1648943697:
				{
					this.applyBonus(((global::evtedor.battle.MapObjectDef) (dynargs[0]) ), global::haxe.lang.Runtime.toInt(dynargs[1]));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return ((object) (null) );
		}
		
		
		/// <summary>
		/// Adds this class's field names before the base class adds its own, so the reported list
		/// runs from subclass to base.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("boost");
			baseArr.push("energyGainPenalty");
			baseArr.push("duration");
			baseArr.push("burstReload");
			baseArr.push("period");
			baseArr.push("shotDelay");
			baseArr.push("damage");
			baseArr.push("health");
			base.__hx_getFields(baseArr);
		}
		
		
		/// <summary>
		/// Percentage boosts applied by applyBonus; replacing this object changes what the next
		/// applyBonus call computes, not the current stats.
		/// </summary>
		public global::evtedor.battle.MapObjectStatsBoost boost;
		
		public int health;
		
		public int damage;
		
		public int shotDelay;
		
		public int period;
		
		public int burstReload;
		
		public int duration;
		
		public int energyGainPenalty;
	}
	
	
	/// <summary>
	/// Boost amounts per stat, read by MapObjectStats.applyBonus as percentage points except
	/// energyGainPenalty, which is used as a plain amount.
	/// </summary>
	public class MapObjectStatsBoost : haxe.lang.HxObject {
		
		public MapObjectStatsBoost(haxe.lang.EmptyObject empty)
		{
		}
		
		
		public MapObjectStatsBoost() {
			global::evtedor.battle.MapObjectStatsBoost.__hx_ctor_evtedor_battle_MapObjectStatsBoost(this);
		}
		
		
		/// <summary>
		/// Every boost starts at zero, which leaves all applyBonus results equal to the unboosted
		/// values.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_MapObjectStatsBoost(global::evtedor.battle.MapObjectStatsBoost __hx_this) {
			__hx_this.energyGainPenalty = 0;
			__hx_this.duration = 0;
			__hx_this.burstReload = 0;
			__hx_this.period = 0;
			__hx_this.shotDelay = 0;
			__hx_this.damage = 0;
			__hx_this.health = 0;
		}
		
		
		/// <summary>
		/// Adds another boost into this one, field by field, as boosts from several sources add up.
		/// </summary>
		public virtual void merge(global::evtedor.battle.MapObjectStatsBoost other) {
			// Sums are plain integer additions, so boosts stack additively. Damage boosts of 10
			// and 15 become a single 25 percent in applyBonus, not a compounded 1.10 × 1.15.
			this.health += other.health;
			this.damage += other.damage;
			this.shotDelay += other.shotDelay;
			this.period += other.period;
			this.burstReload += other.burstReload;
			this.duration += other.duration;
			this.energyGainPenalty += other.energyGainPenalty;
		}
		
		
		/// <summary>
		/// Numeric dynamic write; each listed hash truncates the double into its int field and
		/// returns the original value, and anything else goes to the base class.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 119712226:
				{
					this.energyGainPenalty = ((int) (value) );
					return value;
				}
				
				
				case 344854356:
				{
					this.duration = ((int) (value) );
					return value;
				}
				
				
				case 1753576729:
				{
					this.burstReload = ((int) (value) );
					return value;
				}
				
				
				case 991650049:
				{
					this.period = ((int) (value) );
					return value;
				}
				
				
				case 1383671849:
				{
					this.shotDelay = ((int) (value) );
					return value;
				}
				
				
				case 501518447:
				{
					this.damage = ((int) (value) );
					return value;
				}
				
				
				case 2097555612:
				{
					this.health = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Object dynamic write using Runtime.toInt for each integer field; this class has no
		/// object-typed fields.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 119712226:
				{
					this.energyGainPenalty = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 344854356:
				{
					this.duration = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1753576729:
				{
					this.burstReload = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 991650049:
				{
					this.period = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1383671849:
				{
					this.shotDelay = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 501518447:
				{
					this.damage = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 2097555612:
				{
					this.health = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic read returning boxed integer fields; unlisted hashes defer to the base class,
		/// and merge has no entry here.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 119712226:
				{
					return ((object) (this.energyGainPenalty) );
				}
				
				
				case 344854356:
				{
					return ((object) (this.duration) );
				}
				
				
				case 1753576729:
				{
					return ((object) (this.burstReload) );
				}
				
				
				case 991650049:
				{
					return ((object) (this.period) );
				}
				
				
				case 1383671849:
				{
					return ((object) (this.shotDelay) );
				}
				
				
				case 501518447:
				{
					return ((object) (this.damage) );
				}
				
				
				case 2097555612:
				{
					return ((object) (this.health) );
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Numeric dynamic read widening each int field to double.
		/// </summary>
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 119712226:
				{
					return ((double) (this.energyGainPenalty) );
				}
				
				
				case 344854356:
				{
					return ((double) (this.duration) );
				}
				
				
				case 1753576729:
				{
					return ((double) (this.burstReload) );
				}
				
				
				case 991650049:
				{
					return ((double) (this.period) );
				}
				
				
				case 1383671849:
				{
					return ((double) (this.shotDelay) );
				}
				
				
				case 501518447:
				{
					return ((double) (this.damage) );
				}
				
				
				case 2097555612:
				{
					return ((double) (this.health) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Names this class's seven fields, then appends the base class's names.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("energyGainPenalty");
			baseArr.push("duration");
			baseArr.push("burstReload");
			baseArr.push("period");
			baseArr.push("shotDelay");
			baseArr.push("damage");
			baseArr.push("health");
			base.__hx_getFields(baseArr);
		}
		
		
		public int health;
		
		public int damage;
		
		public int shotDelay;
		
		public int period;
		
		public int burstReload;
		
		public int duration;
		
		public int energyGainPenalty;
	}
	
	
	/// <summary>
	/// Boost values for an ability. damage, duration and cooldown are read as percentages, while
	/// count is a flat number of extra uses.
	/// </summary>
	public class AbilStatsBoost : haxe.lang.HxObject {
		
		public AbilStatsBoost(haxe.lang.EmptyObject empty)
		{
		}
		
		
		public AbilStatsBoost() {
			global::evtedor.battle.AbilStatsBoost.__hx_ctor_evtedor_battle_AbilStatsBoost(this);
		}
		
		
		/// <summary>
		/// All boosts start at zero, so AbilStats.applyBonus returns the level values unchanged.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_AbilStatsBoost(global::evtedor.battle.AbilStatsBoost __hx_this) {
			__hx_this.damage = 0;
			__hx_this.duration = 0;
			__hx_this.cooldown = 0;
			__hx_this.count = 0;
		}
		
		
		/// <summary>
		/// Numeric dynamic write that truncates to int and returns the given value; unlisted hashes
		/// go to the base class.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 1248019663:
				{
					this.count = ((int) (value) );
					return value;
				}
				
				
				case 2040679339:
				{
					this.cooldown = ((int) (value) );
					return value;
				}
				
				
				case 344854356:
				{
					this.duration = ((int) (value) );
					return value;
				}
				
				
				case 501518447:
				{
					this.damage = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Object dynamic write converting through Runtime.toInt.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1248019663:
				{
					this.count = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 2040679339:
				{
					this.cooldown = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 344854356:
				{
					this.duration = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 501518447:
				{
					this.damage = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic read of the four boost fields as boxed ints.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1248019663:
				{
					return ((object) (this.count) );
				}
				
				
				case 2040679339:
				{
					return ((object) (this.cooldown) );
				}
				
				
				case 344854356:
				{
					return ((object) (this.duration) );
				}
				
				
				case 501518447:
				{
					return ((object) (this.damage) );
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Numeric dynamic read of the four boost fields.
		/// </summary>
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 1248019663:
				{
					return ((double) (this.count) );
				}
				
				
				case 2040679339:
				{
					return ((double) (this.cooldown) );
				}
				
				
				case 344854356:
				{
					return ((double) (this.duration) );
				}
				
				
				case 501518447:
				{
					return ((double) (this.damage) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Lists this class's fields ahead of those from the base class.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("count");
			baseArr.push("cooldown");
			baseArr.push("duration");
			baseArr.push("damage");
			base.__hx_getFields(baseArr);
		}
		
		
		public int damage;
		
		public int duration;
		
		public int cooldown;
		
		public int count;
	}
	
	
	/// <summary>
	/// Current values for one ability at a given level, computed by applyBonus from an
	/// ActionLevelDef and the boost in boost, together with the level and two integer-keyed maps.
	/// </summary>
	public class AbilStats : haxe.lang.HxObject {
		
		/// <summary>
		/// Leaves every field unset, including boost, which applyBonus reads without a null check.
		/// </summary>
		public AbilStats(haxe.lang.EmptyObject empty)
		{
		}
		
		
		public AbilStats(int level, haxe.ds.IntMap castCount) {
			global::evtedor.battle.AbilStats.__hx_ctor_evtedor_battle_AbilStats(this, level, castCount);
		}
		
		
		/// <summary>
		/// The defaults are set before level is overwritten, so level ends up as the argument.
		/// castCount keeps the reference passed in, so changes to that map are seen through this
		/// object. nextCasts always starts as a new, empty map.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_AbilStats(global::evtedor.battle.AbilStats __hx_this, int level, haxe.ds.IntMap castCount) {
			__hx_this.level = 0;
			__hx_this.count = 0;
			__hx_this.cooldown = 0;
			__hx_this.duration = 0;
			__hx_this.damage = 0;
			__hx_this.level = level;
			__hx_this.castCount = castCount;
			__hx_this.nextCasts = new global::haxe.ds.IntMap();
			__hx_this.boost = new global::evtedor.battle.AbilStatsBoost();
		}
		
		
		/// <summary>
		/// Recomputes damage, duration, cooldown and count from the given level entry only. level,
		/// castCount and nextCasts are left as they are.
		/// </summary>
		public virtual void applyBonus(global::evtedor.battle.ActionLevelDef levelDef) {
			// The percentage is computed in floating point and its bonus truncated. Example:
			// damage 120 with boost 15 gives 120 + 18 = 138, and duration 1000 with boost 5 gives
			// 1050.
			this.damage = ((int) (levelDef.damage + ((int) ((levelDef.damage * (((global::evtedor.battle.AbilStatsBoost) (this.boost) ).damage / 100.0))) )) );
			this.duration = ((int) (levelDef.duration + ((int) ((levelDef.duration * (((global::evtedor.battle.AbilStatsBoost) (this.boost) ).duration / 100.0))) )) );
			int boostCooldown = ((global::evtedor.battle.AbilStatsBoost) (this.boost) ).cooldown;
			// The cooldown boost is capped at 100, so a non-negative cooldown never drops below 0.
			// Example: 8000 with boost 25 gives 8000 - 2000 = 6000, and boost 150 is treated as
			// 100, giving 0. Integer division truncates, so 7 with boost 30 gives 7 - 210/100 = 5.
			this.cooldown = ((int) ((levelDef.cooldown - ((levelDef.cooldown * (((boostCooldown < 100)) ? (boostCooldown) : (100))) / 100))) );
			// Count is raised by a flat amount, not a percentage. Example: count 3 with boost
			// count 1 gives 4.
			this.count = ((int) ((levelDef.count + ((global::evtedor.battle.AbilStatsBoost) (this.boost) ).count)) );
		}
		
		
		/// <summary>
		/// Numeric dynamic write for level and the four computed stats; the maps and boost are only
		/// settable through the object path.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 1919096196:
				{
					this.level = ((int) (value) );
					return value;
				}
				
				
				case 1248019663:
				{
					this.count = ((int) (value) );
					return value;
				}
				
				
				case 2040679339:
				{
					this.cooldown = ((int) (value) );
					return value;
				}
				
				
				case 344854356:
				{
					this.duration = ((int) (value) );
					return value;
				}
				
				
				case 501518447:
				{
					this.damage = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Object dynamic write covering every field, including the two maps and boost, which are
		/// stored by cast.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1751507681:
				{
					this.nextCasts = ((global::haxe.ds.IntMap) (value) );
					return value;
				}
				
				
				case 747880848:
				{
					this.castCount = ((global::haxe.ds.IntMap) (value) );
					return value;
				}
				
				
				case 1919096196:
				{
					this.level = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1248019663:
				{
					this.count = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 2040679339:
				{
					this.cooldown = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 344854356:
				{
					this.duration = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 501518447:
				{
					this.damage = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 922232611:
				{
					this.boost = ((global::evtedor.battle.AbilStatsBoost) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic read. The applyBonus hash returns a Closure bound to this instance, and the
		/// remaining hashes return the field values, maps and boost included.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1648943697:
				{
					return ((object) (new global::haxe.lang.Closure(this, "applyBonus", 1648943697)) );
				}
				
				
				case 1751507681:
				{
					return ((object) (this.nextCasts) );
				}
				
				
				case 747880848:
				{
					return ((object) (this.castCount) );
				}
				
				
				case 1919096196:
				{
					return ((object) (this.level) );
				}
				
				
				case 1248019663:
				{
					return ((object) (this.count) );
				}
				
				
				case 2040679339:
				{
					return ((object) (this.cooldown) );
				}
				
				
				case 344854356:
				{
					return ((object) (this.duration) );
				}
				
				
				case 501518447:
				{
					return ((object) (this.damage) );
				}
				
				
				case 922232611:
				{
					return ((object) (this.boost) );
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Numeric dynamic read limited to the integer fields.
		/// </summary>
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 1919096196:
				{
					return ((double) (this.level) );
				}
				
				
				case 1248019663:
				{
					return ((double) (this.count) );
				}
				
				
				case 2040679339:
				{
					return ((double) (this.cooldown) );
				}
				
				
				case 344854356:
				{
					return ((double) (this.duration) );
				}
				
				
				case 501518447:
				{
					return ((double) (this.damage) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic call of applyBonus takes dynargs[0] as the ActionLevelDef and returns null.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 1648943697:
				{
					this.applyBonus(((global::evtedor.battle.ActionLevelDef) (dynargs[0]) ));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return ((object) (null) );
		}
		
		
		/// <summary>
		/// Lists all eight fields of this class, then lets the base class add its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("nextCasts");
			baseArr.push("castCount");
			baseArr.push("level");
			baseArr.push("count");
			baseArr.push("cooldown");
			baseArr.push("duration");
			baseArr.push("damage");
			baseArr.push("boost");
			base.__hx_getFields(baseArr);
		}
		
		
		public global::evtedor.battle.AbilStatsBoost boost;
		
		public int damage;
		
		public int duration;
		
		public int cooldown;
		
		public int count;
		
		public int level;
		
		/// <summary>
		/// Integer-keyed map received from the constructor and held by reference.
		/// </summary>
		public global::haxe.ds.IntMap castCount;
		
		/// <summary>
		/// Integer-keyed map created empty for each instance.
		/// </summary>
		public global::haxe.ds.IntMap nextCasts;
	}
	
	
	/// <summary>
	/// Pairs the UnitStats for a squad's unit and its hero; both are null after default
	/// construction until assigned.
	/// </summary>
	public class SquadStats : haxe.lang.HxObject {
		
		public SquadStats(haxe.lang.EmptyObject empty)
		{
		}
		
		
		public SquadStats() {
			global::evtedor.battle.SquadStats.__hx_ctor_evtedor_battle_SquadStats(this);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_SquadStats(global::evtedor.battle.SquadStats __hx_this) {
			__hx_this.hero = null;
			__hx_this.unit = null;
		}
		
		
		/// <summary>
		/// Object dynamic write for the two UnitStats references; there is no numeric path because
		/// neither field is a number.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1158363130:
				{
					this.hero = ((global::evtedor.battle.UnitStats) (value) );
					return value;
				}
				
				
				case 1302973060:
				{
					this.unit = ((global::evtedor.battle.UnitStats) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic read of hero and unit; unlisted hashes fall to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1158363130:
				{
					return ((object) (this.hero) );
				}
				
				
				case 1302973060:
				{
					return ((object) (this.unit) );
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Reports hero and unit ahead of the base class's field names.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("hero");
			baseArr.push("unit");
			base.__hx_getFields(baseArr);
		}
		
		
		public global::evtedor.battle.UnitStats unit;
		
		public global::evtedor.battle.UnitStats hero;
	}
}
