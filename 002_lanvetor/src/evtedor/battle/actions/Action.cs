/*
 * Runs a battle action for one argument slot. execute checks the per-arg cooldown and energy cost
 * in stats against the shared State.instance, then hands the actual effect to doExecute. After
 * that it charges energy, records the next allowed cast time, bumps the cast count and notifies
 * the event handler. Subclasses override doExecute only, since the base version throws. getCost
 * and getCooldown read the same per-arg maps that execute writes, so callers can check an action
 * before running it.
 */
using System;
using haxe.lang;

namespace evtedor.battle.actions {
	public class Action : HxObject {
		/// <summary>
		/// Leaves name, def and stats unset. Subclass constructors pass through here and then call
		/// the static helper, so the fields are filled only once that helper runs.
		/// </summary>
		public Action(EmptyObject empty) {}


		public Action(string name, global::evtedor.battle.ActionDef def, global::evtedor.battle.AbilStats stats) {
			evtedor.battle.actions.Action.__hx_ctor_evtedor_battle_actions_Action(this, name, def, stats);
		}


		/// <summary>
		/// Fills the three fields. It is static so each subclass helper can chain to it after
		/// base(EmptyObject) has run.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_actions_Action(global::evtedor.battle.actions.Action __hx_this, string name, global::evtedor.battle.ActionDef def, global::evtedor.battle.AbilStats stats) {
			__hx_this.name = name;
			__hx_this.def = def;
			__hx_this.stats = stats;
		}


		public string name;

		public global::evtedor.battle.ActionDef def;

		/// <summary>
		/// Holds per-action state keyed by the arg value: castCount counts successful casts and
		/// nextCasts holds the earliest time of the next cast. Separate args therefore cool down
		/// and scale their cost independently.
		/// </summary>
		public global::evtedor.battle.AbilStats stats;

		public virtual void execute(int posX, int posY, int arg) {
			// getCooldown gives the stored next-cast time, or 0 when arg was never cast. The test
			// is strictly greater, so a cast is allowed once time reaches that value.
			if (( this.getCooldown(arg) > global::evtedor.battle.State.instance.time ))
			{
				throw haxe.lang.HaxeException.wrap(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat("action in cooldown: ", this.name), ", arg: "), haxe.lang.Runtime.toString(arg)));
			}
			
			int castCount = ( (this.stats.castCount.exists(arg)) ? (haxe.lang.Runtime.toInt(this.stats.castCount.get(arg))) : (0) );
			// Cost grows linearly with earlier casts of this arg. With cost 10, costInc 5 and two
			// earlier casts, this charge is 10 + 5 * 2 = 20.
			int cost = this.def.cost + this.def.costInc * castCount;
			if (( ! ( global::evtedor.battle.State.instance.isEnoughEnergy(cost) ) ))
			{
				throw haxe.lang.HaxeException.wrap("not enough energy for action!");
			}
			
			// doExecute runs before any state changes. If it throws, no energy is spent and
			// neither the cooldown nor the cast count moves.
			this.doExecute(posX, posY, arg);
			global::evtedor.battle.State.instance.changeEnergy(- cost);
			// The cooldown starts from the cast time. With time 100 and cooldown 30, this arg can
			// next run when time reaches 130.
			this.stats.nextCasts.set(arg, global::evtedor.battle.State.instance.time + this.stats.cooldown);
			this.stats.castCount.set(arg, castCount + 1);
			if (( global::evtedor.battle.State.instance.eventHandler != null ))
			{
				// Positions are divided by 8 for the event, so posX 24 and posY 12 arrive as (3.0,
				// 1.5). The handler also gets the next-cast time just stored.
				global::evtedor.battle.State.instance.eventHandler.DoAction(this.name, new global::evtedor.battle.Vec2f(posX / 8.0, posY / 8.0), arg, haxe.lang.Runtime.toInt(this.stats.nextCasts.get(arg)));
			}
			
		}


		/// <summary>
		/// Uses the same formula as execute, so the value returned matches what execute would
		/// charge for this arg right now.
		/// </summary>
		public virtual int getCost(int arg) {
			int castCount = ( (this.stats.castCount.exists(arg)) ? (haxe.lang.Runtime.toInt(this.stats.castCount.get(arg))) : (0) );
			return this.def.cost + this.def.costInc * castCount;
		}


		public virtual int getCooldown(int arg) {
			if (this.stats.nextCasts.exists(arg))
			{
				return haxe.lang.Runtime.toInt(this.stats.nextCasts.get(arg));
			}
			
			return 0;
		}


		public virtual void doExecute(int posX, int posY, int arg) {
			throw haxe.lang.HaxeException.wrap("Not implemented");
		}


		/// <summary>
		/// Matches the runtime's field hash against the three fields and falls back to HxObject for
		/// any other name.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 67859999:
				{
					this.stats = ((global::evtedor.battle.AbilStats) (value) );
					return value;
				}


				case 4995525:
				{
					this.def = ((global::evtedor.battle.ActionDef) (value) );
					return value;
				}


				case 1224700491:
				{
					this.name = global::haxe.lang.Runtime.toString(value);
					return value;
				}


				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}

			}

		}


		/// <summary>
		/// Methods come back as Closure objects bound to this instance, and fields come back as
		/// their current values.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1284157930:
				{
					return new global::haxe.lang.Closure(this, "doExecute", 1284157930);
				}


				case 529927777:
				{
					return new global::haxe.lang.Closure(this, "getCooldown", 529927777);
				}


				case 340225539:
				{
					return new global::haxe.lang.Closure(this, "getCost", 340225539);
				}


				case 1275922997:
				{
					return new global::haxe.lang.Closure(this, "execute", 1275922997);
				}


				case 67859999:
				{
					return this.stats;
				}


				case 4995525:
				{
					return this.def;
				}


				case 1224700491:
				{
					return this.name;
				}


				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}

			}

		}


		/// <summary>
		/// The void methods break out and end at the final return null. The int-returning ones
		/// return their boxed result.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 1284157930:
				{
					this.doExecute(haxe.lang.Runtime.toInt(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]), haxe.lang.Runtime.toInt(dynargs[2]));
					break;
				}


				case 529927777:
				{
					return this.getCooldown(haxe.lang.Runtime.toInt(dynargs[0]));
				}


				case 340225539:
				{
					return this.getCost(haxe.lang.Runtime.toInt(dynargs[0]));
				}


				case 1275922997:
				{
					this.execute(haxe.lang.Runtime.toInt(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]), haxe.lang.Runtime.toInt(dynargs[2]));
					break;
				}


				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}

			}

			return null;
		}


		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("castCount");
			baseArr.push("stats");
			baseArr.push("def");
			baseArr.push("name");
			{
				base.__hx_getFields(baseArr);
			}

		}

	}

}
