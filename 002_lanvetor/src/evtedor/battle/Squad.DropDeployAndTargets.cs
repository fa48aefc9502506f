/*
 * Spawns a squad's hero and units onto the battle map and finds the nearest targets for its
 * leader. startDrop picks a random map point and passes it to drop, which schedules every unit's
 * arrival through the shared scheduler. deploy instead chains one timeout after another, creating
 * a unit at each step. Both paths advance the shared State.instance.random sequence, so the order
 * of calls changes every later draw. getTargets keeps the four closest buildings or units around
 * the leader.
 */
using System;
using System.Collections.Generic;
using evtedor.battle._Scheduler;
using evtedor.battle.entities;
using evtedor.battle.skills;
namespace evtedor.battle{
public partial class Squad {
	public State state;
	public int playerId;
	public List<EffectState> savedEffects;
	public List<UnitDef>  heroesDef;
	public UnitDef unitDef;

	/// <summary>
	/// A draw of the shared random sequence in 0..n-1.
	/// </summary>
	public int frand(int n) {
		return State.instance.rnd(n, false);
	}

	/// <summary>
	/// Starts with nothing deployed and the squad in self-deploying mode.
	/// </summary>
	public Squad(State state, int playerId, Vec2 spawnPt, int dropHeight) {
		this.state = state;
		this.playerId = playerId;
		this.heroTaken = false;
		this.selfdeployed = true;
		this.deployedCount = 0;
		this.deployedDone = 0;
		this.totalCount = 0;
		this.deployTimer = null;
	}

	public void startDrop(int duration, int spread, int period) {
		int posX, posY;
		// Steps the shared linear congruential generator, which stays in 0..233279. Scaling by
		// mapWidth/233280 maps it onto 0..mapWidth-1; for example 116640 gives half the width. The
		// long cast keeps the product from overflowing.
		State.instance.random = ((State.instance.random * 9301 + 49297) & 134217727) % 233280;
		posX = (int)(((long)State.instance.random * State.instance.map.mapWidth) / 233280);
		State.instance.random = ((State.instance.random * 9301 + 49297) & 134217727) % 233280;
		posY = (int)(((long)State.instance.random * State.instance.map.mapHeight) / 233280);
		this.drop(posX, posY, spread, duration, period);
	}

	public void drop(int posX, int posY, int spread, int duration, int period) {
		// Everything runs in one callback at the current time. The hero, if still alive, is
		// dropped at once, before any unit timers exist. Duration is passed in milliseconds.
		State.instance.scheduler.addTimeout(State.instance.time, () => {
			if (this.hero != null && this.hero.health > 0) { // Hero first
				UnitDef heroDef = (UnitDef) State.instance.defs.heroes.get(this.hero.def);
				this.dropUnit(posX, posY, spread, duration * 1000, heroDef, this.squadStats.hero);
			}
			for (int i = 0; i < this.unitsCount; i++) {
				// Each unit gets its own draw, so its landing is offset uniformly in [0, period)
				// from now.
				State.instance.random = ((State.instance.random * 9301 + 49297) & 134217727) % 233280;
				State.instance.scheduler.addTimeout(State.instance.time + (int)((long)State.instance.random * period / 233280), () => {
					this.dropUnit(posX, posY, spread, duration * 1000, this.unitsDef, this.squadStats.unit);
				});
			}
		});
	}

	public TimeoutEvent deploy(Vec2 deployDir) {
		UnitDef unitDef = this.unitsDef;
		Vec2 deployPt = new Vec2(0, 0);

		// The hero replaces the unit at a random deploy index. -1 never matches deployedCount, so
		// no hero is placed.
		int heroPlace = -1;
		if (this.hero != null && !this.heroTaken) {
			heroPlace = frand(this.unitsCount);
		}

		this.deployDir = deployDir;

		Vec2 savedDeployPt = new Vec2(0, 0);
		UnitDef savedUnitDef = this.unitsDef;
		if (!this.selfdeployed) {
			int posX, posY;
			State.instance.random = ((State.instance.random * 9301 + 49297) & 134217727) % 233280;
			posX = (int)(((long)State.instance.random * State.instance.map.mapWidth) / 233280);
			State.instance.random = ((State.instance.random * 9301 + 49297) & 134217727) % 233280;
			posY = (int)(((long)State.instance.random * State.instance.map.mapHeight) / 233280);
			// This is the distance a unit covers in the battle length less five seconds. For
			// example, a battle of 65000 and a speed of 100 gives 6000.
			int spread = (State.instance.battleLength - 5000) * unitDef.speed / 1000;
			int dither = (spread * (10 << 16) / 29850);
			int ditherX = State.instance.rnd(dither, true);
			int ditherY = State.instance.rnd(dither, true);
			savedDeployPt = new Vec2(posX + ditherX, posY + ditherY);
			// Pushes the random point along deployDir past the farthest map edge by a further
			// 25000, so it starts off-map.
			int deployExtra = Math.Max(Math.Max(State.instance.map.mapWidth - posX, posX), Math.Max(State.instance.map.mapHeight - posY, posY)) + 25000;
			savedDeployPt = new Vec2(savedDeployPt.x + deployDir.x * deployExtra, savedDeployPt.y + deployDir.y * deployExtra);
		}

		// With deployPt at (0,0), this reduces to the larger map dimension plus 25000.
		// Self-deployed squads add their travel distance over the battle.
		int deltaDist = Math.Max(State.instance.map.mapWidth - deployPt.x, Math.Max(0 - deployPt.x, Math.Max(State.instance.map.mapHeight - deployPt.y, 0 - deployPt.y))) + 25000;
		if (this.selfdeployed)
			deltaDist += (State.instance.battleLength - 5000) * unitDef.speed / 1000;
		Vec2 borderPt = new Vec2(deployPt.x - deployDir.x * deltaDist, deployPt.y - deployDir.y * deltaDist);

		int delay = 0;

		Func<Unit> deployNext = null;
		deployNext = () => {
			bool isHero = this.deployedCount == heroPlace;
			int savedUnitHp = -1;
			UnitStats stats = null;
			if (isHero) {
				unitDef = (UnitDef) State.instance.defs.heroes.get(this.hero.def);
				savedUnitHp = this.hero.savedHealth;
				stats = this.squadStats.hero;

				if (this.selfdeployed) {
					int offsetX = this.deployDir.x;
					int offsetY = this.deployDir.y;
					// Sets the hero back from borderPt along deployDir by the distance it travels
					// during delay, normalised by the length of deployDir.
					int travel = unitDef.speed * delay / 1000;
					offsetX *= travel;
					offsetY *= travel;
					Vec2 d = this.deployDir;
					int length = (int)Math.Sqrt(d.x * d.x + d.y * d.y);
					offsetX /= length;
					offsetY /= length;
					deployPt = new Vec2(borderPt.x - offsetX, borderPt.y - offsetY);
				}
			} else {
				unitDef = savedUnitDef;
				stats = this.squadStats.unit;
				if (this.savedUnitHealthes != null) {
					// Once the hero has used a deploy slot, later units shift back one index in
					// the saved health list. An index past the end yields -1, meaning no saved
					// health.
					int i = (this.heroTaken) ? this.deployedCount-1 : this.deployedCount;
					savedUnitHp = (i > this.savedUnitHealthes.length-1)? -1 : haxe.lang.Runtime.toInt(this.savedUnitHealthes.__get(i));
				}
				deployPt = savedDeployPt;
			}

			// The post-increment of nextUnitId gives each created unit a fresh id.
			Unit unit = (Unit) unitDef.ctor.__hx_invokeDynamic(new object[]{unitDef, deployPt.x, deployPt.y, this, State.instance.nextUnitId++, stats, savedUnitHp});
			State.instance.attackers.add(unit);

			if (this.selfdeployed) {
				unit.moveToSubgoal(borderPt.x, borderPt.y, delay, null);
				State.instance.scheduler.addTimeout(State.instance.time + delay, () => {
					unit.orderTargetPos(borderPt.x, borderPt.y, 1);
				});
			} else {
				unit.deployAt(borderPt);
				if (this.flare == null) {
					unit.orderTargetPos(borderPt.x, borderPt.y, 1);
				}
				else {
					this.flare.addUnit(unit);
				}

				// The flare reference is released only after the last of totalCount units has been
				// handed to it.
				this.deployedDone++;
				if (this.deployedDone == this.totalCount && this.flare != null) {
					this.flare.remRef();
					this.flare = null;
				}
			}
			this.deployedCount++;

			// Deploy as long as there are units left
			if (this.deployedCount < this.totalCount) {
				// The next step waits for the time this unit needs to travel four cells. For
				// example, a cellSize of 10 and a speed of 200 gives 200 ms. The hero's own speed
				// sets the gap after the hero.
				this.deployTimer = State.instance.scheduler.addTimeout(State.instance.time + unitDef.cellSize * 4 * 1000 / unitDef.speed, deployNext);
			} else {
				this.deployTimer = null;
			}
			// Hero entrance perks
			if (isHero) {
				if (this.hero.skills != null) {
					foreach (HeroSkillState skillStateItem in this.hero.skills) {
						SkillDef defItem = (SkillDef) State.instance.defs.skills.get(skillStateItem.def);
						for (int i = 0; i < defItem.effects.Length; i++) {
							// Each effect gets the power stored at its own index in the skill
							// state.
							defItem.effects[i].applySelf(unit, haxe.lang.Runtime.toInt(skillStateItem.powers.__get(i)));
						}
					}
				}
				this.heroTaken = true;
			}

			// Notify GUI
			if (savedUnitHp != -1 && State.instance.eventHandler != null) {
				State.instance.eventHandler.UnitHealthChange(unit.id, unit.getRelativeHealth());
			}
			return unit;
		};

		this.deployTimer = State.instance.scheduler.addTimeout(State.instance.time + delay, deployNext);
		// Returns the first step's timer. deployTimer keeps tracking the pending step and is null
		// once all units are out.
		return this.deployTimer;
	}

	public List<Entity> getTargets(bool onlyBuildings = true, bool flarePos = false) {
		List<Entity> nEntities = new List<Entity>();
		// Single-element arrays hold state that the callbacks update. closestRangeSq stays sorted
		// in ascending order.
		int[] found = { 0 };
		int[] worstClosestRangeSq = { 262144000 };
		int[] closestRangeSq = { worstClosestRangeSq[0], worstClosestRangeSq[0], worstClosestRangeSq[0], worstClosestRangeSq[0] }; //  Squared distances of furthest away closest target
		Entity[] closest = { null, null, null, null }; //  Closest x Targets
		if (onlyBuildings) {
			State.instance.map.mapObject.ForEachInCircle(leader.posX, leader.posY, worstClosestRangeSq[0], (MapObject mapObject) => {
				Building building = mapObject as Building;
				if (building == null || building.health <= 0) {
					return worstClosestRangeSq[0];
				}
				int dX = leader.posX - building.posX;
				int dY = leader.posY - building.posY;
				int rangeSq = dX * dX + dY * dY;
				int slot = 3;
				// Anything at or beyond the current fourth-best squared distance is rejected. That
				// bound is returned to ForEachInCircle.
				if (rangeSq >= worstClosestRangeSq[0]) {
					return worstClosestRangeSq[0];
				}
				found[0]++;
				// This is an insertion into the sorted list of four. For example,
				// [100,400,max,max] with 250 becomes [100,250,400,max], and the old fourth entry
				// falls off. Because the comparison is strict, an equal distance stays behind the
				// earlier target.
				for (; slot != 0 && rangeSq < closestRangeSq[slot - 1]; slot--) {
					closestRangeSq[slot] = closestRangeSq[slot - 1];
					closest[slot] = closest[slot - 1];
				}
				closestRangeSq[slot] = rangeSq;
				closest[slot] = building;
				worstClosestRangeSq[0] = closestRangeSq[3];
				return worstClosestRangeSq[0];
			});
		} else {
			State.instance.map.mapObject.ForEachInCircle(leader.posX, leader.posY, worstClosestRangeSq[0], (Unit target) => {
				int dX = leader.posX - target.posX;
				int dY = leader.posY - target.posY;
				int rangeSq = dX * dX + dY * dY;
				int slot = 3;
				if (rangeSq >= worstClosestRangeSq[0]) {
					return worstClosestRangeSq[0];
				}
				found[0]++;
				for (; slot != 0 && rangeSq < closestRangeSq[slot - 1]; slot--) {
					closestRangeSq[slot] = closestRangeSq[slot - 1];
					closest[slot] = closest[slot - 1];
				}
				closestRangeSq[slot] = rangeSq;
				closest[slot] = target;
				worstClosestRangeSq[0] = closestRangeSq[3];
				return worstClosestRangeSq[0];
			});
		}

		// Targets come out nearest first, at most four, with empty slots skipped.
		foreach (Entity entity in closest) {
			if (entity != null) {
				nEntities.Add(entity);
			}
		}

		return nEntities;
	}
}
}
