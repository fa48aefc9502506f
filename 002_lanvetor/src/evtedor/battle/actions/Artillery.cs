/*
 * Artillery action. doExecute schedules the strike on State.instance.scheduler to fire def.delay
 * after the cast, and starts an artillery effect at the cast point when an event handler exists.
 * Whether the artillery boost is active is read once at cast time, and that answer is captured by
 * both the scheduled callback and the effect arguments. applyArtilleryBoostMissChance spreads a
 * new stackable effect over nearby objects and defenders through spatial queries.
 */
using System;
using haxe.lang;

namespace evtedor.battle.actions {
	public class Artillery : global::evtedor.battle.actions.Action {
		public Artillery(EmptyObject empty) : base (haxe.lang.EmptyObject.EMPTY) {}


		/// <summary>
		/// Calls base with EmptyObject so Action leaves its fields unset. The static helper below
		/// then fills them through Action's helper.
		/// </summary>
		public Artillery(string name, global::evtedor.battle.ActionDef def, global::evtedor.battle.AbilStats stats) : base (haxe.lang.EmptyObject.EMPTY) {
			evtedor.battle.actions.Artillery.__hx_ctor_evtedor_battle_actions_Artillery(this, name, def, stats);
		}


		protected static void __hx_ctor_evtedor_battle_actions_Artillery(global::evtedor.battle.actions.Artillery __hx_this, string name, global::evtedor.battle.ActionDef def, global::evtedor.battle.AbilStats stats) {
			global::evtedor.battle.actions.Action.__hx_ctor_evtedor_battle_actions_Action(__hx_this, name, def, stats);
		}


		public static haxe.root.Array ARTILLERY_BOOST_FX_ARGS;

		public static void applyArtilleryBoostMissChance(int posX, int posY, global::evtedor.battle.actions.ArtilleryBoostStats stats) {
			// Each call takes a fresh effect source id by post-incrementing the shared counter, so
			// effects from separate calls carry separate ids.
			global::evtedor.battle.effects.Effect eff = global::evtedor.battle.effects.Effect.Stackable(stats.effect, evtedor.battle.effects._EffectSourceId.EffectSourceId_Impl_.nextId++, stats.duration);
			// Queries use squared distances, so no square roots are needed. With range 16, maxDist
			// is 24, maxDist2 is 576 and dist2 is 256. The objects callback gets both radii, while
			// the defenders callback gets only the outer one.
			int maxDist = stats.range + 8;
			int maxDist2 = maxDist * maxDist;
			int dist2 = stats.range * stats.range;
			global::evtedor.battle.State.instance.objects.query(posX, posY, maxDist2, new evtedor.battle.actions.Artillery_applyArtilleryBoostMissChance_51__Fun(maxDist2, posY, posX, dist2, eff), null);
			global::evtedor.battle.State.instance.defenders.query(posX, posY, maxDist2, new evtedor.battle.actions.Artillery_applyArtilleryBoostMissChance_62__Fun(maxDist2, posY, posX, eff), null);
		}


		public override void doExecute(int posX, int posY, int dist) {
			global::evtedor.battle.actions.Artillery self = this;
			bool hasBoost = ! (( global::evtedor.battle.State.instance.artilleryBoost == null ));
			// hasBoost is captured now. A boost that ends before the timeout still applies to this
			// strike, and one that starts later does not.
			global::evtedor.battle.State.instance.scheduler.addTimeout(global::evtedor.battle.State.instance.time + this.def.delay, new evtedor.battle.actions.Artillery_doExecute_34__Fun(posY, posX, hasBoost, self));

			if (( global::evtedor.battle.State.instance.eventHandler != null ))
			{
				double x = posX / 8.0;
				double y = posY / 8.0;
				// Every boosted effect receives the same static array instance, so changing its
				// contents would affect later effects too.
				haxe.root.Array args = ( hasBoost ? (global::evtedor.battle.actions.Artillery.ARTILLERY_BOOST_FX_ARGS) : (null) );
				global::evtedor.battle.State.instance.eventHandler.StartFX("artillery", global::evtedor.battle.State.instance.nextFxId++, this, new global::evtedor.battle.Vec2f(x, y), args);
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

		/// <summary>
		/// Builds the shared boost argument array once, before the class is first used.
		/// </summary>
		static Artillery() {
			evtedor.battle.actions.Artillery.ARTILLERY_BOOST_FX_ARGS = new haxe.root.Array(new object[]{true});
		}
		
	}
}
