/*
 * Runs the shared battle logic directly, with no client or server around it. MakeDefs and
 * MakeInitState build a tiny map, a headquarters and one rifleman squad in code, and AddObject can
 * put one extra shooting object on that map. State.init binds them to a RecordingHandler that logs
 * each event as a string. RunToEnd then advances the clock in 100 ms steps until a result appears.
 * Each battle test ends with state.done() in a finally block, so the state is closed even when an
 * assertion fails. The last two tests check the Scheduler's ordering and the unit boost skills
 * without building a State.
 */
using System.Collections.Generic;
using evtedor.battle;
using evtedor.battle._Scheduler;
using haxe.ds;
using haxe.lang;
using Xunit;
using Array = haxe.root.Array;

namespace Evtedor.Tests
{
	/// <summary>The battle simulation, run by the shared logic's own code from State.init to its end.</summary>
	public class BattleTests
	{
		/// <summary>Records what the battle tells the client, one "Name id" entry per event.</summary>
		private class RecordingHandler : IEventHandler
		{
			/// <summary>
			/// Entries are kept in the order the battle raised them; tests match them by prefix and
			/// expect the last one to be "BattleEnd".
			/// </summary>
			public readonly List<string> Events = new List<string>();
			/// <summary>
			/// Every id-bearing callback below goes through here and keeps only its first id
			/// argument, so ObjectTarget, for instance, logs the object and not the targeted unit.
			/// </summary>
			private void Add(string name, int id) { Events.Add(name + " " + id); }
			public void ObjectCreate(string def, int objId, int level, string stateId, Vec2f pos) { Add("ObjectCreate", objId); }
			public void ObjectDestroy(int objId) { Add("ObjectDestroy", objId); }
			public void ObjectTarget(int objId, int unitId) { Add("ObjectTarget", objId); }
			public void ObjectFireStart(int objId) { Add("ObjectFireStart", objId); }
			public void ObjectFireEnd(int objId) { Add("ObjectFireEnd", objId); }
			public void ObjectShotOn(int objId, int unitId, int hitDelay) { Add("ObjectShotOn", objId); }
			public void ObjectShotAt(int objId, Vec2f pos, int hitDelay) { Add("ObjectShotAt", objId); }
			public void ObjectMiss(int objId, Vec2f pos) { Add("ObjectMiss", objId); }
			public void ObjectHealthChange(int objId, double health) { Add("ObjectHealthChange", objId); }
			public void ObjectEnterEffectState(int objId, EffectState state) { Add("ObjectEnterEffectState", objId); }
			public void ObjectLeaveEffectState(int objId, EffectState state) { Add("ObjectLeaveEffectState", objId); }
			public void UnitCreate(string defId, int unitId, Vec2f pos, int extSquadId) { Add("UnitCreate", unitId); }
			public void UnitDestroy(int unitId) { Add("UnitDestroy", unitId); }
			public void UnitRetreat(int unitId) { Add("UnitRetreat", unitId); }
			public void UnitMove(int unitId, Vec2f start, int startAt, Vec2f end, int endAt) { Add("UnitMove", unitId); }
			public void UnitStop(int unitId, Vec2f at) { Add("UnitStop", unitId); }
			public void UnitTargetUnit(int unitId, int targetId) { Add("UnitTargetUnit", unitId); }
			public void UnitTargetObject(int unitId, int targetId) { Add("UnitTargetObject", unitId); }
			public void UnitCancelTarget(int unitId) { Add("UnitCancelTarget", unitId); }
			public void UnitAttack(int unitId) { Add("UnitAttack", unitId); }
			public void UnitFireStart(int objId) { Add("UnitFireStart", objId); }
			public void UnitFireEnd(int unitId) { Add("UnitFireEnd", unitId); }
			public void UnitShotOn(int unitId, int targetId, int hitDelay, bool crit) { Add("UnitShotOn", unitId); }
			public void UnitShotAt(int unitId, Vec2f pos, int hitDelay) { Add("UnitShotAt", unitId); }
			public void UnitMiss(int unitId, Vec2f pos) { Add("UnitMiss", unitId); }
			public void UnitReflectDamage(int unitId) { Add("UnitReflectDamage", unitId); }
			public void UnitEvade(int unitId) { Add("UnitEvade", unitId); }
			public void UnitSplash(int unitId) { Add("UnitSplash", unitId); }
			public void UnitHealthChange(int unitId, double health) { Add("UnitHealthChange", unitId); }
			public void UnitMoveSpeedup(int unitId, double coef) { Add("UnitMoveSpeedup", unitId); }
			public void UnitAttackSpeedup(int unitId, double coef) { Add("UnitAttackSpeedup", unitId); }
			public void UnitResurrect(int unitId, Array healedUnits, Array healedMapItems) { Add("UnitResurrect", unitId); }
			public void UnitEnterEffectState(int unitId, EffectState state) { Add("UnitEnterEffectState", unitId); }
			public void UnitLeaveEffectState(int unitId, EffectState state) { Add("UnitLeaveEffectState", unitId); }
			/// <summary>
			/// Callbacks with no unit or object id log their action name, or nothing at all for
			/// BattleEnd, by adding to Events directly.
			/// </summary>
			public void DoAction(string actionName, Vec2f pos, int arg, int cdEnd) { Events.Add("DoAction " + actionName); }
			public void StartFX(string actionName, int id, evtedor.battle.actions.Action battleAction, Vec2f pos, Array args) { Events.Add("StartFX " + actionName); }
			public void StopFX(int id) { Add("StopFX", id); }
			public void BattleEnd() { Events.Add("BattleEnd"); }
		}

		/// <summary>
		/// Reads the numbers as x, y pairs, so it needs an even count: (0, 0, 30, 0) gives two
		/// vertices.
		/// </summary>
		private static ContourDef Contour(params int[] xy)
		{
			Array verts = new Array();
			for (int i = 0; i < xy.Length; i += 2)
			{
				verts.push(new Vec2(xy[i], xy[i + 1]));
			}
			return new ContourDef { verts = verts };
		}

		/// <summary>
		/// A 30 x 30 map with a deploy strip along its lower edge, a headquarters of 10 health
		/// points (1000 once scaled) and a rifleman of 10 health, 5 damage (500) and 2 map cells
		/// of range.
		/// </summary>
		private static Defs MakeDefs()
		{
			// Every collection is filled before defs.init() runs at the end; the heroes, skills
			// and ability effects stay empty but are still set.
			Defs defs = new Defs();
			defs.maps = new StringMap();
			// The deploy contour is the strip from y 0 to y 2 across the full width, and the
			// deploy calls at (15, 1) fall inside it.
			defs.maps.set("map", new MapDef { contour = Contour(0, 0, 30, 0, 30, 30, 0, 30), deploy = new[] { Contour(0, 0, 30, 0, 30, 2, 0, 2) }, selfdeployed = new Array() });
			IntMap hqLevels = new IntMap();
			hqLevels.set(1, new MapObjectLevelDef { health = 10 });
			defs.objects = new StringMap();
			defs.objects.set("hq", new MapObjectDef { battleType = "HQ", size = 4, levels = hqLevels });
			IntMap unitLevels = new IntMap();
			unitLevels.set(1, new UnitLevelDef { health = 10, damage = 5 });
			defs.units = new StringMap();
			defs.units.set("rifleman", new UnitDef { battleType = "Unit", speed = 400, cellSize = 1, rangeMax = 200, shotDelay = 500, period = 500, projectileSpeed = 2000, levels = unitLevels });
			defs.heroes = new StringMap();
			defs.actions = new StringMap();
			// Both actions are defined here and also granted in MakeInitState, since the battle
			// tests deploy through "deploy".
			defs.actions.set("deploy", new ActionDef { spread = 100 });
			defs.actions.set("deployMark", new ActionDef());
			defs.skills = new StringMap();
			defs.heroAbilityEffects = new StringMap();
			defs.init();
			return defs;
		}

		/// <summary>
		/// The seed is fixed at 7, so every test starts from the same initial state.
		/// </summary>
		private static InitState MakeInitState(int riflemen)
		{
			InitState state = new InitState();
			state.seed = 7;
			state.mapId = "map";
			state.energy = 10000;
			state.actions = new StringMap();
			state.actions.set("deploy", 0);
			state.actions.set("deployMark", 0);
			// The headquarters is object 5 at (13, 20), well above the deploy strip, so the
			// riflemen must walk up to reach it.
			state.objects = new Array(new ObjectState(5, "hq", 1, "", 13, 20, 10000));
			state.heroes = new Array();
			// A single squad, id 1, holds all the riflemen; the energy test reads it back as
			// squads.__get(0).
			state.squads = new Array(new SquadState(1) { def = "rifleman", count = riflemen, level = 1 });
			state.defenderPerks = new StringMap();
			state.attackerPerks = new StringMap();
			state.killSquadsOnLose = false;
			return state;
		}

		/// <summary>A shooting object (item 6) of one level (health 50, damage 20), size 2, at (x, y).</summary>
		private static void AddObject(Defs defs, InitState init, string id, MapObjectDef def, int x, int y)
		{
			// Overwrites the caller's def with fixed levels and timings, then calls def.init
			// before registering it under id. Every call pushes object id 6, so one InitState
			// takes one added object.
			IntMap levels = new IntMap();
			levels.set(1, new MapObjectLevelDef { health = 50, damage = 20 });
			def.size = 2;
			def.levels = levels;
			def.shotDelay = 300;
			def.period = 400;
			def.projectileSpeed = 1500;
			def.targetSearchPeriod = 500;
			def.init(id, defs);
			defs.objects.set(id, def);
			init.objects.push(new ObjectState(6, id, 1, "idle", x, y, 10000));
		}

		/// <summary>Runs the battle in the client's steps until it has a result or the time limit.</summary>
		private static ProcessResult RunToEnd(State state)
		{
			// Stops on the first step that sets state.result, or one step past the no-action
			// limit. The 1000 margin covers the 500 end delay that the clock test expects. It
			// returns null if no result ever comes.
			for (int till = 100; state.result == null && till <= Defs.MAX_START_DELAY + Defs.MAX_DURATION + 1000; till += 100)
			{
				state.update(till);
			}
			return state.result;
		}

		[Fact]
		public void SquadDeployedOnTheEdgeWalksUpAndDestroysTheHeadquarters()
		{
			RecordingHandler handler = new RecordingHandler();
			State state = State.init(MakeDefs(), MakeInitState(2), handler);
			try
			{
				// A single deploy command drops the whole squad; nothing else is sent during the
				// fight.
				state.execute("deploy", 15, 1, 1);
				ProcessResult result = RunToEnd(state);

				Assert.NotNull(result);
				Assert.True(result.victory);
				// Health reads 0 after the hq's 1000 is used up, here by two 500 hits.
				Assert.Equal(0, state.hq.health);
				// Each rifleman deals 500 a shot and the headquarters has 1000, so the fight is over
				// within a handful of shots; both riflemen are still standing.
				Assert.Equal(2, handler.Events.FindAll(e => e.StartsWith("UnitCreate")).Count);
				Assert.DoesNotContain(handler.Events, e => e.StartsWith("UnitDestroy"));
				Assert.Contains("ObjectDestroy " + state.hq.id, handler.Events);
				Assert.Equal("BattleEnd", handler.Events[handler.Events.Count - 1]);
				// Victory comes well before the battle's full duration runs out.
				Assert.True(result.end < Defs.MAX_DURATION);
			}
			finally
			{
				state.done();
			}
		}
			[Fact]
		public void BattleWithNoActionIsLostWhenTheClockRunsOut()
		{
			State state = State.init(MakeDefs(), MakeInitState(2), new RecordingHandler());
			try
			{
				ProcessResult result = RunToEnd(state);

				// With no action the clock starts at MAX_START_DELAY, and the battle is lost
				// MAX_DURATION later; the result follows after the end delay.
				Assert.False(result.victory);
				// Worked: the start delay plus the full duration plus a 500 end delay is exactly
				// when the result is set.
				Assert.Equal(Defs.MAX_START_DELAY + Defs.MAX_DURATION + 500, result.end);
				// The untouched headquarters still has its 10 health, scaled to 1000.
				Assert.Equal(1000, state.hq.health);
			}
			finally
			{
				state.done();
			}
		}

		[Fact]
		public void BattleIsLostWhenATurretWipesOutTheOnlySquad()
		{
			Defs defs = MakeDefs();
			InitState init = MakeInitState(3);
			// The turret at (14, 10) stands between the strip and the headquarters at (13, 20), so
			// the riflemen walk into its range of 80.
			AddObject(defs, init, "turret", new MapObjectDef { battleType = "Turret", rangeMax = 80 }, 14, 10);
			RecordingHandler handler = new RecordingHandler();
			State state = State.init(defs, init, handler);
			try
			{
				state.execute("deploy", 15, 1, 1);
				ProcessResult result = RunToEnd(state);

				// Each turret hit (2000) kills a rifleman (1000); the last death ends the battle.
				Assert.False(result.victory);
				// One UnitDestroy for each of the three riflemen.
				Assert.Equal(3, handler.Events.FindAll(e => e.StartsWith("UnitDestroy")).Count);
				Assert.Contains(handler.Events, e => e.StartsWith("ObjectShotOn"));
				Assert.Equal(1000, state.hq.health);
				// The whole battle ends before the start delay that a battle with no action waits
				// out.
				Assert.True(result.end < Defs.MAX_START_DELAY);
			}
			finally
			{
				state.done();
			}
		}

		[Fact]
		public void MortarShellHurtsTheUnitsWhereItLands()
		{
			Defs defs = MakeDefs();
			InitState init = MakeInitState(3);
			// At (2, 26) with range 240 and a splash of 8, the mortar reaches the riflemen's path
			// from its corner.
			AddObject(defs, init, "mortar", new MapObjectDef { battleType = "Mortar", rangeMax = 240, damageRange = 8 }, 2, 26);
			RecordingHandler handler = new RecordingHandler();
			State state = State.init(defs, init, handler);
			try
			{
				state.execute("deploy", 15, 1, 1);
				// The result is ignored; only the logged shots and deaths matter here.
				RunToEnd(state);

				// The mortar stands in a corner, off the riflemen's way to the headquarters: its
				// shells land on them there and kill them.
				Assert.Contains(handler.Events, e => e.StartsWith("ObjectShotAt"));
				Assert.Contains(handler.Events, e => e.StartsWith("UnitDestroy"));
			}
			finally
			{
				state.done();
			}
		}

		[Fact]
		public void DeployWithoutEnoughEnergyThrowsAndLeavesTheSquadOut()
		{
			Defs defs = MakeDefs();
			((UnitDef) defs.units.get("rifleman")).deployCost = 6000;
			RecordingHandler handler = new RecordingHandler();
			State state = State.init(defs, MakeInitState(2), handler);
			try
			{
				// Two riflemen at 6000 each cost more than the 10000 of energy.
				Assert.ThrowsAny<System.Exception>(() => state.execute("deploy", 15, 1, 1));
				Assert.False(((Squad) state.squads.__get(0)).deployed);
				// getEnergy reports the InitState's 10000 as 100, showing that no energy was
				// spent.
				Assert.Equal(100, state.getEnergy());
				// Nothing of the refused deploy stays: no mark, and no unit lands later.
				Assert.Null(((Squad) state.squads.__get(0)).flare);
				// Advancing the clock to 5000 gives any delayed landing time to fire before the
				// log is checked.
				state.update(5000);
				Assert.DoesNotContain(handler.Events, e => e.StartsWith("UnitCreate"));
			}
			finally
			{
				state.done();
			}
		}

		[Fact]
		public void SchedulerRunsDueTimeoutsInTimeThenInsertionOrder()
		{
			List<string> ran = new List<string>();
			Scheduler scheduler = new Scheduler();
			scheduler.addTimeout(200, new System.Action(() => ran.Add("b")));
			scheduler.addTimeout(100, new System.Action(() =>
			{
				ran.Add("a");
				// Added while running and already due: it runs in the same update.
				scheduler.addTimeout(150, new System.Action(() => ran.Add("a2")));
			}));
			scheduler.addTimeout(200, new System.Action(() => ran.Add("c")));
			TimeoutEvent cleared = scheduler.addTimeout(150, new System.Action(() => ran.Add("x")));
			scheduler.addTimeout(300, new System.Action(() => ran.Add("d")));
			scheduler.clearTimeout(cleared);

			// Runs every timeout due at or before 200. "a" runs at 100 and schedules "a2" for 150,
			// which also runs. "x" was cleared, "b" and "c" share 200 and keep their insertion
			// order, and "d" at 300 is not yet due.
			scheduler.update(200);

			Assert.Equal(new[] { "a", "a2", "b", "c" }, ran);
		}

		[Fact]
		public void UnitBoostChangesItsOwnSquadOrEverySquadWhenGlobal()
		{
			Defs defs = MakeDefs();
			AttackerMods mods = new AttackerMods();
			// Two rifleman squads, so index 0 and index 1 can be told apart.
			mods.squads = new[] { new SquadStats(), new SquadStats() };
			foreach (SquadStats s in mods.squads)
			{
				s.unit = new UnitStats("rifleman", (UnitDef) defs.units.get("rifleman"));
			}

			// Applies a 20 percent damage boost to squad index 1 only.
			new evtedor.battle.skills.UnitBoostDamage().applyAttacker(1, 20, mods);
			// Global but limited to "tank", so neither rifleman squad is changed, and no health
			// ends up at 30.
			new evtedor.battle.skills.UnitBoostHealth { @global = true, unitId = "tank" }.applyAttacker(0, 30, mods);
			// Global with no unitId and index -1, so both squads get 10.
			new evtedor.battle.skills.UnitBoostHealth { @global = true }.applyAttacker(-1, 10, mods);

			// Bonuses are percent, resolved when the unit stats are initialised.
			Assert.Equal(new[] { 0, 20 }, new[] { mods.squads[0].unit.damage, mods.squads[1].unit.damage });
			Assert.Equal(new[] { 10, 10 }, new[] { mods.squads[0].unit.health, mods.squads[1].unit.health });
		}
	}
}
