/*
 * Runs one combat unit. A unit whose squad is null acts as a defender tied to a home position, and
 * a unit with a squad is an attacker. update() is the per-tick entry point. It applies burn
 * damage, stun expiry and timed buffs, then runs a state machine (idle, approach, wait, attack)
 * that picks targets, paths around map objects in straight sub-goal legs and fires through a
 * Shooter built with this unit as its handler. Incoming damage goes through takeDamage and
 * changeHealth, which apply armor, evasion, reflection, berserk stacks, militia spawns,
 * resurrection and death explosions. Every chance roll advances the shared seed
 * State.instance.random, so adding, removing or reordering a roll shifts every later random result
 * in the battle.
 */
using haxe.root;

namespace evtedor.battle.entities
{
	/// <summary>
	/// Unit passes itself as the handler to its Armor (only when events are enabled), Stun, Shooter
	/// and TemporaryEffects, so those components hold a reference back to this object.
	/// </summary>
	public class Unit : Entity, haxe.lang.IHxObject, ArmorEffectHandler, evtedor.battle.components.Stunnable, evtedor.battle.effects.EffectReceiver, evtedor.battle.effects.EffectFactory, ShotResultHandler, ShotHandler, Target
	{
		/// <summary>
		/// Sets up none of the unit's fields; they keep their C# defaults until assigned, for
		/// example through __hx_setField.
		/// </summary>
		public Unit(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY)
		{
		}

		/// <summary>
		/// Delegates to the static initialiser below, which takes the instance as its first
		/// parameter.
		/// </summary>
		public Unit(UnitDef def, int posX, int posY, Squad squad, int id, UnitStats stats, int savedHealth) : base(haxe.lang.EmptyObject.EMPTY)
		{
			__hx_ctor_evtedor_battle_entities_Unit(this, def, posX, posY, squad, id, stats, savedHealth);
		}

		/// <summary>
		/// savedHealth of -1 means "start at full stats.health"; any other value is used as the
		/// starting health and is reported to the event handler.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_entities_Unit(Unit __hx_this, UnitDef def, int posX, int posY, Squad squad, int id, UnitStats stats, int savedHealth)
		{
			// Counters and flags are reset first, then the Entity part is initialised with the id,
			// then definition, squad, position and stats are copied in.
			__hx_this.burnDotMap = new haxe.ds.IntMap();
			__hx_this.burnDot = 0;
			__hx_this.burnCount = 0;
			__hx_this.enrageCount = 0;
			__hx_this.smokeCount = 0;
			__hx_this.healCount = 0;
			__hx_this.orgTargetY = -1;
			__hx_this.orgTargetX = -1;
			__hx_this.nextScan = 0;
			__hx_this.nextIdleTick = 0;
			__hx_this.deployed = false;
			__hx_this.defenderPos = null;
			__hx_this.attackDecreaseCount = 0;
			__hx_this.attackIncreaseCount = 0;
			__hx_this.medkitArmorUpdateTime = 0;
			__hx_this.hasCrit = false;
			__hx_this.forceTarget = false;
			__hx_this.targetFlare = null;
			__hx_this.target = null;
			__hx_this.armor = new Armor();
			evtedor.battle.entities.Entity.__hx_ctor_evtedor_battle_entities_Entity(__hx_this, id);
			__hx_this.def = def;
			__hx_this.squad = squad;
			__hx_this.posX = posX;
			__hx_this.posY = posY;
			__hx_this.stats = stats;
			// Defenders start IDLE, so their first update already scans for targets; squad units
			// start INACTIVE, which update() dispatches to a branch that does nothing.
			__hx_this.state = ((__hx_this.squad == null) ? UnitState.IDLE : UnitState.INACTIVE);
			// The armor callbacks at the bottom of the class use the event handler without a null
			// check; this is the only place armor.handler is set, and it is set only when an event
			// handler exists.
			if (State.instance.eventHandler != null)
			{
				__hx_this.armor.handler = __hx_this;
			}
			__hx_this.moveSpeedup = 100;
			// Shot delay, period and burst reload come from the leveled stats, while burst length
			// comes from the definition.
			__hx_this.shooter = new Shooter(new ShooterStats(stats.shotDelay, stats.period, def.burstLength, stats.burstReload), __hx_this);
			__hx_this.stun = new evtedor.battle.components.Stun(__hx_this);
			// Adds to whatever base armor the new Armor object already holds instead of replacing
			// it.
			__hx_this.armor.baseArmor += stats.baseArmor;
			// Example: stats.health 1000 with savedHealth 400 starts the unit at 400; with
			// savedHealth -1 it starts at 1000.
			__hx_this.health = ((savedHealth != -1) ? savedHealth : stats.health);
			if (__hx_this.squad != null)
			{
				// The squad learns this unit's starting health, the same call changeHealth makes
				// after every change.
				squad.updateUnit(__hx_this, __hx_this.health);
			}
			// The target position is the spawn point, and no reservation is held yet except for
			// defenders below.
			__hx_this.target = null;
			__hx_this.targetPosOccupied = false;
			__hx_this.targetPosX = posX;
			__hx_this.targetPosY = posY;
			// With subGoalEndAt 0 and the end point equal to the spawn point, the first
			// updateMovement call sees the leg as finished and goes to subGoalReached without
			// moving.
			__hx_this.subGoalObj = null;
			__hx_this.subGoalStartAt = 0;
			__hx_this.subGoalStartX = 0;
			__hx_this.subGoalStartY = 0;
			__hx_this.subGoalEndAt = 0;
			__hx_this.subGoalEndX = posX;
			__hx_this.subGoalEndY = posY;
			__hx_this.retreating = false;
			// One BerserkInstance per configured berserk entry, each keeping its own stack count
			// and expiry time.
			if (stats.berserk != null)
			{
				Array instances = new Array(new object[0]);
				int index = 0;
				Array berserkStats = stats.berserk;
				while (index < berserkStats.length)
				{
					instances.push(new BerserkInstance(((BerserkStats)(berserkStats.__get(index++)))));
				}
				__hx_this.berserk = instances;
			}
			if (stats.militia != null)
			{
				// Militia and resurrection lists are copied because this unit removes entries from
				// them as they trigger, and the lists in stats must stay intact.
				__hx_this.militia = stats.militia.copy();
			}
			if (stats.resurrections != null)
			{
				__hx_this.resurrections = stats.resurrections.copy();
			}
			// The chance effects rolled on each hit this unit deals (see damageTarget).
			__hx_this.damageChanceEffects = stats.createDamageChanceEffects();
			// A defender remembers its spawn point as home, used as the leash centre and return
			// point, and reserves its cell in the occupancy grid.
			if (__hx_this.squad == null)
			{
				__hx_this.defenderPos = new Vec2(posX, posY);
				State.instance.occupancy.occupyPoint(posX, posY, def.cellSize);
				__hx_this.targetPosOccupied = true;
			}
			// Creation events are sent only for units that start alive; a unit restored with
			// savedHealth 0 exists but is never announced.
			if (State.instance.eventHandler != null && __hx_this.health > 0)
			{
				// Positions are sent to the event handler divided by 8; defenders report squad id
				// -1.
				State.instance.eventHandler.UnitCreate(def.defId, id, new Vec2f((object)(posX / 8d), (object)(posY / 8d)), ((__hx_this.squad == null) ? -1 : squad.extId));
				// A unit that still has resurrection charges is shown in the ResurrectionActive
				// state from the start; doResurrect leaves that state when the last charge is
				// used.
				if (__hx_this.resurrections != null && __hx_this.resurrections.length > 0)
				{
					State.instance.eventHandler.UnitEnterEffectState(id, EffectState.ResurrectionActive);
				}
				// Only a restored health value needs a health event, since a new unit is at full
				// health.
				if (savedHealth != -1)
				{
					State.instance.eventHandler.UnitHealthChange(id, __hx_this.getRelativeHealth());
				}
			}
		}

		/// <summary>
		/// Damage for a death explosion; the query visits units within damageRangeSq of the point,
		/// and the callback is given the centre, squared range and damage to apply.
		/// </summary>
		public static void explodeDamageUnits(UnitCollection units, int posX, int posY, int damageRangeSq, int damage)
		{
			units.query(posX, posY, damageRangeSq, new Unit_explodeDamageUnits_469__Fun(posY, posX, damageRangeSq, damage), null);
		}

		/// <summary>
		/// Fraction of max health, e.g. 250 of 1000 gives 0.25; sent with every health change
		/// event.
		/// </summary>
		public virtual double getRelativeHealth()
		{
			return ((double)(this.health)) / ((double)(this.stats.health));
		}

		/// <summary>
		/// Builds the temporary effect instance for an effect type code: 0 stun, 1 freeze (visual
		/// state plus stun), 2 armor boost of 100, 3 shock (visual state plus stun); any other code
		/// throws.
		/// </summary>
		public virtual evtedor.battle.effects.TemporaryEffectInstance createEffect(int type)
		{
			switch (type)
			{
				case 0:
				{
					return new evtedor.battle.effects.StunEffectInstance(this.stun);
				}

				case 1:
				{
					// Freeze effect
					return new evtedor.battle.effects.TemporaryEffectContainerInstance(new Array<object>(new object[]{new evtedor.battle.effects.UnitFxTemporaryEffectInstance(this.id, EffectState.Freeze, State.instance.eventHandler), new evtedor.battle.effects.StunEffectInstance(this.stun)}));
				}

				case 2:
				{
					// Armor boost effect
					return new evtedor.battle.effects.TemporaryEffectApplier(new ArmorBoostApplier(100, this.armor));
				}

				case 3:
				{
					// Shock effect
					return new evtedor.battle.effects.TemporaryEffectContainerInstance(new Array<object>(new object[]{new evtedor.battle.effects.UnitFxTemporaryEffectInstance(this.id, EffectState.Shock, State.instance.eventHandler), new evtedor.battle.effects.StunEffectInstance(this.stun)}));
				}

				default:
				{
					throw haxe.lang.HaxeException.wrap("Not implemented");
				}
			}
		}

		/// <summary>
		/// Places the unit directly, with no occupancy reservation, path or event; the deployed
		/// flag changes how orderRetreat handles a unit that is still INACTIVE.
		/// </summary>
		public virtual void deployAt(Vec2 pos)
		{
			this.deployed = true;
			this.posX = pos.x;
			this.posY = pos.y;
		}

		/// <summary>
		/// Applies armor, then evasion, then health loss, then reflection and berserk triggers, and
		/// returns the damage actually dealt after mitigation.
		/// </summary>
		public virtual int takeDamage(int damage, int sourceId, Target sourceEntity)
		{
			Armor armor = this.armor;
			int sourceResistance = 0;
			// Per-source resistance comes from damageSourceModifiers keyed by the attacker's
			// damage source id; a missing map or missing key counts as 0.
			if (armor.damageSourceModifiers == null)
			{
				sourceResistance = 0;
			}
			else
			{
				object modifier = armor.damageSourceModifiers.@get((object)sourceId);
				sourceResistance = ((modifier == null) ? 0 : haxe.lang.Runtime.toInt(modifier));
			}

			// Total armor is capped at 100 but has no lower bound, so a penalty larger than the
			// other terms turns armorAmount negative and raises the damage instead of lowering it.
			int armorAmount = sourceResistance + armor.baseArmor + armor.armorBonus - armor.armorPenalty;
			if (armorAmount > 100)
			{
				armorAmount = 100;
			}

			// Example: damage 200 with armorAmount 30 loses (int)(200 * 0.30) = 60 and leaves 140;
			// armorAmount 100 leaves 0.
			damage -= ((int)(((double)(damage)) * (((double)(((int)(armorAmount))) / 100))));
			// Evasion is rolled only for damage that got through armor.
			if (damage > 0 && this.stats.evasion != null)
			{
				int origDamage = damage;
				bool evaded = false;
				int i = 0;
				Array a = this.stats.evasion;
				for (;(i < ((int)(a.length)));)
				{
					EvasionStats stats = ((EvasionStats)(a.__get(i)));
					++i;
					// Each roll advances the shared seed, which stays in 0..233279, so random *
					// 100 / 233280 is an integer 0..99 compared against a percent chance; a chance
					// of 100 always succeeds and 0 never does.
					State.instance.random = (State.instance.random * 9301 + 49297 & 134217727) % 233280;
					if (State.instance.random * 100 / 233280 < stats.chance)
					{
						// Every evasion entry rolls on its own and subtracts a percent of the
						// post-armor damage, not of what is left, e.g. 140 with two 50% entries
						// that both succeed drops to 0.
						damage -= ((int)(((double)(origDamage)) * (((double)(((int)(stats.percent))) / 100))));
						evaded = true;
					}
				}

				if (evaded && State.instance.eventHandler != null)
				{
					State.instance.eventHandler.UnitEvade(this.id);
				}
			}

			// Evasion can push damage below zero, so it is clamped before being applied or
			// returned.
			if (damage < 0)
			{
				damage = 0;
			}

			if (damage > 0)
			{
				this.changeHealth(((int)(0 - damage)));
			}

			// Reflection and berserk happen only if the unit survived this hit; a resurrection
			// inside changeHealth counts as surviving.
			if (this.health > 0)
			{
				// Still alive
				if (damage > 0 && sourceEntity != null && this.stats.reflectDamage != null)
				{
					bool reflected = false;
					int i1 = 0;
					Array a1 = this.stats.reflectDamage;
					for (;(i1 < ((int)(a1.length)));)
					{
						ReflectDamageStats stats1 = ((ReflectDamageStats)(a1.__get(i1)));
						++i1;
						State.instance.random = (State.instance.random * 9301 + 49297 & 134217727) % 233280;
						if (State.instance.random * 100 / 233280 < stats1.chance)
						{
							reflected = true;
							// The reflected hit passes null as its own source, so a defender with
							// reflection cannot bounce it back again and the exchange stops after
							// one step. Example: 140 damage taken and a 25% entry sends 35 back.
							sourceEntity.takeDamage(((int)(((double)(damage)) * (((double)(((int)(stats1.percent))) / 100)))), this.def.damageSource, null);
						}
					}

					if (reflected && State.instance.eventHandler != null)
					{
						State.instance.eventHandler.UnitReflectDamage(this.id);
					}
				}

				// Each berserk entry rolls on every damaging hit; a success refreshes its expiry
				// even at max stacks, but the count only grows while below maxStack.
				if (this.berserk != null)
				{
					bool updateBerserkEffects = false;
					Array berserkList = this.berserk;
					int index = 0;
					while (index < berserkList.length)
					{
						BerserkInstance berserk = ((BerserkInstance)(berserkList.__get(index)));
						index++;
						State.instance.random = (State.instance.random * 9301 + 49297 & 134217727) % 233280;
						bool apply = false;
						if (State.instance.random * 100 / 233280 < berserk.stats.chance)
						{
							berserk.expireTime = State.instance.time + berserk.stats.duration;
							if (berserk.count < ((int)(berserk.stats.maxStack)))
							{
								berserk.count++;
								apply = true;
							}
						}

						if (apply)
						{
							updateBerserkEffects = true;
						}
					}

					// Shot speed and the attack-increase state are recomputed only when some stack
					// count actually grew, not when only the expiry was refreshed.
					if (updateBerserkEffects)
					{
						this.recalculateShotSpeedup();
						this.recalculateAttackIncrease();
					}
				}
			}

			// Returns the mitigated damage, which can be 0; callers sum this for hit-heal and
			// splash totals.
			return damage;
		}

		/// <summary>
		/// Ignores every change once health is 0 or the unit has retreated, so a dead or retreated
		/// unit cannot be healed or damaged again.
		/// </summary>
		public virtual void changeHealth(int change)
		{
			if (this.health <= 0 || this.state.Equals(UnitState.RETREATED))
			{
				return;
			}

			this.health += change;
			// Militia is checked on every loss before death handling, so a lethal hit that crosses
			// a threshold still spawns those units.
			if (change < 0)
			{
				this.checkMilitia();
			}

			if (this.health <= 0)
			{
				this.health = 0;
				// A resurrection charge is tried before anything death-related; if it restores
				// health, no explosion, energy, destroy event or deactivation happens.
				if (!this.resurrect())
				{
					// Explosion damage is dealt while this unit's health is already 0; if a
					// friendly-fire query reaches this unit, changeHealth returns at once because
					// of the check at the top.
					if (this.stats.deathExplosionDamage > 0)
					{
						this.explode();
					}

					if (this.squad == null)
					{
						// A dying defender adds 300 to the shared energy total; attackers grant
						// nothing.
						State.instance.changeEnergy(300);
					}

					this.abortFlares();
					if (State.instance.eventHandler != null)
					{
						State.instance.eventHandler.UnitDestroy(this.id);
					}

					// Leaves any flare that was gathering this unit so it no longer counts a dead
					// member.
					if (this.targetFlare != null)
					{
						this.targetFlare.removeUnit(this);
					}

					// Drops the target, path and occupied cell and sets INACTIVE, so update() does
					// nothing further for this unit.
					this.deactivate();
				}
			}
			else
			{
				// Healing is capped at stats.health.
				if (this.health > this.stats.health)
				{
					this.health = this.stats.health;
				}
			}

			// The squad and the event handler are told the final value in every branch, including
			// death (0) and resurrection (restored health).
			if (this.squad != null)
			{
				this.squad.updateUnit(this, this.health);
			}

			if (State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitHealthChange(this.id, this.getRelativeHealth());
			}
		}

		/// <summary>
		/// Compares current health as a whole percent with each militia threshold, e.g. 300 of 1000
		/// is 30, which triggers an entry at 50 but not one at 25; several entries can fire on the
		/// same hit.
		/// </summary>
		public virtual void checkMilitia()
		{
			if (this.militia == null)
			{
				return;
			}

			int rH = ((int)(((double)(this.health)) / ((double)(this.stats.health)) * 100));
			bool found = false;
			int militiaCount = this.militia.length;
			int index = 0;
			while (index < militiaCount)
			{
				int i = index++;
				MilitiaStats stats = ((MilitiaStats)(this.militia.__get(i)));
				if (rH <= ((int)(stats.healthTreshold)))
				{
					this.spawnMilitia(stats.unitId, ((int)(stats.unitLevel)), ((int)(stats.unitCount)));
					found = true;
					// Entries that fired are nulled during the loop so the index stays valid, then
					// the list is rebuilt without them, so each entry spawns only once.
					this.militia.__set(i, null);
				}
			}

			if (found)
			{
				Array remaining = new Array(new object[0]);
				int i1 = 0;
				Array current = this.militia;
				while (i1 < current.length)
				{
					MilitiaStats m = ((MilitiaStats)(current.__get(i1)));
					++i1;
					if (m != null)
					{
						remaining.push(m);
					}
				}

				this.militia = remaining;
			}
		}

		/// <summary>
		/// Builds leveled stats for the militia definition once and shares that stats object among
		/// all units spawned by this call.
		/// </summary>
		public virtual void spawnMilitia(string defId, int level, int count)
		{
			UnitDef militiaDef = ((UnitDef)(((haxe.ds.StringMap)(object)(State.instance.defs.units)).get(defId)));
			UnitStats militiaStats = new UnitStats(defId, militiaDef);
			militiaStats.initUnit(level);
			// Defenders spawn individual defender units scattered around this unit; attackers get
			// a whole new squad dropped at their position (else branch).
			if (this.squad == null)
			{
				int spawned = 0;
				while (spawned < count)
				{
					spawned++;
					int px = this.posX;
					int py = this.posY;
					State.instance.random = (State.instance.random * 9301 + 49297 & 134217727) % 233280;
					// random * 4096 / 233280 is 0..4095; its square root is under 64, and scaling
					// by 24/64 gives a radius 0..23. Taking the square root of a uniform value
					// spreads points evenly over the disc area instead of clustering them near the
					// centre.
					int r = (int)(System.Math.Sqrt((double)(State.instance.random * 4096 / 233280)) * 24d / 64d);
					State.instance.random = (State.instance.random * 9301 + 49297 & 134217727) % 233280;
					// Angle in whole degrees 0..359, from a second roll of the seed.
					int angle = State.instance.random * 360 / 233280;
					// The sine table is read only for 0..180; angles above 180 use the negated
					// value of 360 - angle, since sin(a) = -sin(360 - a).
					int sinAngle = (angle % 360 + 360) % 360;
					int sx = 0;
					if (sinAngle > 180)
					{
						sinAngle = 360 - sinAngle;
						sx = -MathUtils.sinTable[sinAngle];
					}
					else
					{
						sx = MathUtils.sinTable[sinAngle];
					}

					// Cosine is taken as the sine of angle + 90 with the same table lookup.
					int cosAngle = angle + 90;
					cosAngle = (cosAngle % 360 + 360) % 360;
					int sy = 0;
					if (cosAngle > 180)
					{
						cosAngle = 360 - cosAngle;
						sy = -MathUtils.sinTable[cosAngle];
					}
					else
					{
						sy = MathUtils.sinTable[cosAngle];
					}

					// The offset is the radius times the table value divided by 1048576, added to
					// this unit's position.
					Vec2 pos = new Vec2(px + r * sx / 1048576, py + r * sy / 1048576);
					// The random point is only a candidate; the occupancy grid picks the actual
					// free spot, passing -24 as its range argument.
					pos = State.instance.occupancy.findSpaceAt(this.posX, this.posY, -24, pos.x, pos.y);
					// Each militia unit is built through the definition's constructor with a null
					// squad, so it becomes a defender with a new id from nextUnitId.
					Unit militiaUnit = ((Unit)(militiaDef.ctor.__hx_invokeDynamic(new object[]{militiaDef, pos.x, pos.y, null, State.instance.nextUnitId++, militiaStats, -1})));
					State.instance.defenders.add(militiaUnit);
				}
			}
			else
			{
				// The new squad gets the next index in State.instance.squads and holds count units
				// at the given level, dropped 24 around this unit's position.
				SquadStats squadStats = new SquadStats();
				squadStats.unit = militiaStats;
				SquadState state = new SquadState(-1);
				state.def = defId;
				state.count = count;
				state.level = level;
				Squad sq = new Squad(State.instance.squads.length, state, squadStats);
				State.instance.squads.push(sq);
				sq.drop(this.posX, this.posY, 24, 0, 0, 0);
			}
		}

		/// <summary>
		/// Uses the first remaining charge (shift removes it) and returns true only if the heal
		/// left the unit alive; with no charges left it returns false and death proceeds.
		/// </summary>
		public virtual bool resurrect()
		{
			if (this.resurrections != null)
			{
				ResurrectionStats value = ((ResurrectionStats)(this.resurrections.shift()));
				if (value != null)
				{
					this.doResurrect(value.selfHealPercent, value.range, value.otherHealPercent);
					return this.health > 0;
				}
			}

			return false;
		}

		/// <summary>
		/// Restores this unit to selfHealPercent of max health and heals friendly units in range;
		/// affectedUnits starts with this unit's id and affectedUnitDefs starts empty, and the
		/// query callbacks receive these lists.
		/// </summary>
		public virtual void doResurrect(int selfHealPercent, int range, int healthPercent)
		{
			Unit owner = this;
			Array affectedUnits = new Array(new object[]{this.id});
			Array affectedUnitDefs = new Array(new object[0]);
			// Example: stats.health 1000 and selfHealPercent 50 gives 500; a selfHealPercent of 0
			// leaves health at 0, so resurrect reports failure.
			this.health = ((int)(this.stats.health * (selfHealPercent / 100d)));
			double healAmount = healthPercent / 100d;
			int rangesq = range * range;
			// Queries use a radius 8 larger than range and pass both squared values to the
			// callbacks.
			int dist = range + 8;
			int distsq = dist * dist;
			// Defenders heal other defenders and map objects; attackers heal only other attackers.
			if (this.squad == null)
			{
				State.instance.defenders.query(owner.posX, owner.posY, distsq, new Unit_doResurrect_443__Fun(distsq, affectedUnits, rangesq, healAmount, owner), null);
				State.instance.objects.query(this.posX, this.posY, distsq, new Unit_doResurrect_445__Fun(distsq, affectedUnitDefs, rangesq, healAmount, owner), null);
			}
			else
			{
				State.instance.attackers.query(owner.posX, owner.posY, distsq, new Unit_doResurrect_458__Fun(distsq, affectedUnits, rangesq, healAmount, owner), null);
			}

			if (State.instance.eventHandler != null)
			{
				if (this.health > 0)
				{
					State.instance.eventHandler.UnitResurrect(this.id, affectedUnits, affectedUnitDefs);
				}

				// resurrect has already removed the used charge, so an empty list here means the
				// last charge is gone and the ResurrectionActive state ends.
				if (this.resurrections.length == 0)
				{
					State.instance.eventHandler.UnitLeaveEffectState(this.id, EffectState.ResurrectionActive);
				}
			}
		}
		
		/// <summary>
		/// A dead defender hits attackers, plus defenders with friendly fire; a dead attacker hits
		/// map objects and defenders, plus attackers with friendly fire.
		/// </summary>
		public virtual void explode()
		{
			Unit owner = this;
			// The map-object query uses a radius 8 larger than the explosion range; unit queries
			// use the exact squared range.
			int dist = ((int)(this.stats.deathExplosionRange + 8));
			int distsq = ((int)((int)(dist) * (int)(dist)));
			int range = this.stats.deathExplosionRange;
			int rangesq = ((int)((int)(range) * (int)(range)));
			int dmg = this.stats.deathExplosionDamage;
			if (this.squad == null)
			{
				explodeDamageUnits(State.instance.attackers, owner.posX, owner.posY, rangesq, dmg);
				if (this.stats.deathExplosionFriendyFire)
				{
					explodeDamageUnits(State.instance.defenders, owner.posX, owner.posY, rangesq, dmg);
				}
			}
			else
			{
				State.instance.objects.query(this.posX, this.posY, distsq, new Unit_explode_494__Fun(distsq, rangesq, dmg, owner), null);
				explodeDamageUnits(State.instance.defenders, owner.posX, owner.posY, rangesq, dmg);
				if (this.stats.deathExplosionFriendyFire)
				{
					explodeDamageUnits(State.instance.attackers, owner.posX, owner.posY, rangesq, dmg);
				}
			}
		}
		
		/// <summary>
		/// Always records the new target position; while stunned it neither reserves cells nor
		/// starts a leg, and leaveStun re-issues the move.
		/// </summary>
		public virtual void moveTo(int x, int y)
		{
			int prevX = this.targetPosX;
			int prevY = this.targetPosY;
			this.targetPosX = x;
			this.targetPosY = y;
			if (this.stun.endTime <= ((int)(State.instance.time)))
			{
				// The previous reservation is released before the new point is reserved, so a unit
				// holds at most one reserved point at a time.
				if (this.targetPosOccupied)
				{
					State.instance.occupancy.releasePoint(prevX, prevY, this.def.cellSize);
				}

				State.instance.occupancy.occupyPoint(this.targetPosX, this.targetPosY, this.def.cellSize);
				this.targetPosOccupied = true;
				this.updateSubGoal();
			}
		}

		/// <summary>
		/// Stunned units do not move at all. Otherwise the position is interpolated linearly along
		/// the current leg, and at or after its end time the leg is finished.
		/// </summary>
		public virtual void updateMovement()
		{
			if (((int)(this.stun.endTime)) > ((int)(State.instance.time)))
			{
				return;
			}

			if (((int)(State.instance.time)) >= ((int)(this.subGoalEndAt)))
			{
				this.subGoalReached();
			}
			else
			{
				// Linear interpolation in integer math, e.g. start (0,0) at time 1000, end (100,0)
				// at 2000, time 1500 gives x = (0 * 500 + 100 * 500) / 1000 = 50. The else branch
				// runs only while time < subGoalEndAt, so the divisor stays positive for a leg
				// that started at or before now.
				this.posY = (this.subGoalStartY * (this.subGoalEndAt - State.instance.time) + this.subGoalEndY * (State.instance.time - this.subGoalStartAt)) / (this.subGoalEndAt - this.subGoalStartAt);
				this.posX = (this.subGoalStartX * (this.subGoalEndAt - State.instance.time) + this.subGoalEndX * (State.instance.time - this.subGoalStartAt)) / (this.subGoalEndAt - this.subGoalStartAt);
			}
		}

		/// <summary>
		/// Snaps to the leg's end point. A leg that ended at an obstacle corner is followed by a
		/// new leg toward the target; a direct leg means the target position was reached.
		/// </summary>
		public virtual void subGoalReached()
		{
			this.posX = ((int)(this.subGoalEndX));
			this.posY = ((int)(this.subGoalEndY));
			if (this.subGoalObj != null)
			{
				this.updateSubGoal();
			}
			else
			{
				this.targetReached();
			}
		}

		/// <summary>
		/// Plans the next straight leg from the current position toward targetPos. When the line is
		/// blocked it aims at a corner of the first blocking object's box, re-casting toward each
		/// new corner, and stops when the line is clear or the same object is hit twice.
		/// </summary>
		public virtual void updateSubGoal()
		{
			Unit owner = this;
			this.cancelSubGoal();
			int[] endX = new int[]{this.targetPosX};
			int[] endY = new int[]{this.targetPosY};
			MapObject obstacle = null;
			while (true)
			{
				MapObject[] hitObj = new MapObject[1];
				// hitObj is newly allocated on every pass, so a non-null entry afterwards can only
				// have come from the raycast callback for this pass.
				HitResult[] result = new HitResult[]{new HitResult(800, 1, (object)false)};
				State.instance.objects.raycast(this.posX, this.posY, endX[0], endY[0], new Unit_updateSubGoal_561__Fun(endY, endX, result, hitObj, owner));
				if (hitObj[0] == null)
				{
					break;
				}

				MapObject hit = hitObj[0];
				// Sign of the cross product of (target - pos) and (obstacle centre - pos) tells
				// which side of the direct line the obstacle lies on; the two branches walk round
				// the box in opposite directions so the unit goes past the side away from the
				// obstacle's centre.
				if ((this.targetPosX - this.posX) * (hit.posY - this.posY) < (this.targetPosY - this.posY) * (hit.posX - this.posX))
				{
					// Each test places the unit in one band around the box and picks the next
					// corner in this branch's direction of travel.
					if (this.posX > hit.minX && this.posY <= hit.minY)
					{
						endX[0] = hit.minX;
						endY[0] = hit.minY;
					}
					else if (this.posX <= hit.minX && this.posY < hit.maxY)
					{
						endX[0] = hit.minX;
						endY[0] = hit.maxY;
					}
					else if (this.posX < hit.maxX && this.posY >= hit.maxY)
					{
						endX[0] = hit.maxX;
						endY[0] = hit.maxY;
					}
					else if (this.posX >= hit.maxX && this.posY > hit.minY)
					{
						endX[0] = hit.maxX;
						endY[0] = hit.minY;
					}
					else
					{
						// inside
						if (this.posX - hit.minX < hit.maxX - this.posX)
						{
							endX[0] = hit.minX;
						}
						else
						{
							endX[0] = hit.maxX;
						}

						if (this.posY - hit.minY < hit.maxY - this.posY)
						{
							endY[0] = hit.minY;
						}
						else
						{
							endY[0] = hit.maxY;
						}

						// Inside the box the nearest x edge and nearest y edge are found, and only
						// the shorter of the two moves is kept, so the unit leaves through the
						// closest side along one axis.
						if (System.Math.Abs((double)(endX[0] - this.posX)) < System.Math.Abs((double)(endY[0] - this.posY)))
						{
							endY[0] = this.posY;
						}
						else
						{
							endX[0] = this.posX;
						}
					}
				}
				else if (this.posX < hit.maxX && this.posY <= hit.minY)
				{
					// Same corner walk as above but in the opposite rotation, for obstacles on the
					// other side of the direct line.
					endX[0] = hit.maxX;
					endY[0] = hit.minY;
				}
				else if (this.posX <= hit.minX && this.posY > hit.minY)
				{
					endX[0] = hit.minX;
					endY[0] = hit.minY;
				}
				else if (this.posX > hit.minX && this.posY >= hit.maxY)
				{
					endX[0] = hit.minX;
					endY[0] = hit.maxY;
				}
				else if (this.posX >= hit.maxX && this.posY < hit.maxY)
				{
					endX[0] = hit.maxX;
					endY[0] = hit.maxY;
				}
				else
				{
					// inside
					if (this.posX - hit.minX < hit.maxX - this.posX)
					{
						endX[0] = hit.minX;
					}
					else
					{
						endX[0] = hit.maxX;
					}

					if (this.posY - hit.minY < hit.maxY - this.posY)
					{
						endY[0] = hit.minY;
					}
					else
					{
						endY[0] = hit.maxY;
					}

					if (System.Math.Abs((double)(endX[0] - this.posX)) < System.Math.Abs((double)(endY[0] - this.posY)))
					{
						endY[0] = this.posY;
					}
					else
					{
						endX[0] = this.posX;
					}
				}

				// Hitting the same object twice in a row means the chosen corner itself is blocked
				// by it; the loop stops and the unit walks to that corner, keeping the object as
				// subGoalObj so another leg follows.
				if ((object)obstacle == (object)hit)
				{
					break;
				}

				obstacle = hit;
			}

			int dx = endX[0] - this.posX;
			int dy = endY[0] - this.posY;
			// Travel time = distance * 1000 * 100 / speed / moveSpeedup, halved while retreating.
			// Example: distance 80, speed 40, moveSpeedup 100 gives 8000000 / 40 / 100 = 2000;
			// retreating gives 1000. The distance is truncated to an integer first.
			int time = (int)((double)((int)System.Math.Sqrt((double)(dx * dx + dy * dy)) * 1000 * 100) / (double)this.stats.speed / this.moveSpeedup / (this.retreating ? 2 : 1));
			this.moveToSubgoal(endX[0], endY[0], time, obstacle);
		}

		/// <summary>
		/// Starts a leg from the current position at the current time; a non-null subGoalObj marks
		/// the leg as a detour around that object.
		/// </summary>
		public virtual void moveToSubgoal(int subGoalX, int subGoalY, int subGoalTime, MapObject subGoalObj)
		{
			this.subGoalStartAt = ((int)(State.instance.time));
			this.subGoalStartX = ((int)(this.posX));
			this.subGoalStartY = ((int)(this.posY));
			this.subGoalEndAt = ((int)((int)(this.subGoalStartAt) + (int)(subGoalTime)));
			this.subGoalEndX = ((int)(subGoalX));
			this.subGoalEndY = ((int)(subGoalY));
			this.subGoalObj = subGoalObj;
			if (State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitMove(this.id, new Vec2f((object)(this.subGoalStartX / 8d), (object)(this.subGoalStartY / 8d)), this.subGoalStartAt, new Vec2f((object)(this.subGoalEndX / 8d), (object)(this.subGoalEndY / 8d)), this.subGoalEndAt);
			}
		}

		/// <summary>
		/// Ends the current leg where the unit stands and clears the detour object, so the next
		/// updateMovement snaps to the current spot.
		/// </summary>
		public virtual void cancelSubGoal()
		{
			this.subGoalObj = null;
			this.subGoalEndX = this.posX;
			this.subGoalEndY = this.posY;
		}
		
		/// <summary>
		/// Per-tick update. Burn damage runs first and can kill the unit, then stun expiry, berserk
		/// expiry, attack-slow and miss-chance timers, and finally the state handler.
		/// </summary>
		public override void update()
		{
			if (((int)(this.health)) <= 0)
			{
				return;
			}

			// burnDot is the summed per-tick damage of all distinct burn sources, applied with
			// source id 0 and no source entity, so it cannot trigger reflection.
			if (((int)(this.burnDot)) != 0)
			{
				this.takeDamage(((int)(this.burnDot)), 0, null);
				if (((int)(this.health)) <= 0)
				{
					return;
				}
			}

			evtedor.battle.components.Stun unitStun = this.stun;
			// Stun end is detected here: endTime is reset to 0 so leaveStun runs once, and an
			// endTime of 0 marks "not stunned".
			if (unitStun.endTime <= State.instance.time && unitStun.hadler != null && unitStun.endTime != 0)
			{
				unitStun.endTime = 0;
				unitStun.hadler.leaveStun();
			}

			bool updateShotSpeedup = false;
			// A berserk entry whose expiry has passed drops all its stacks at once; the shot speed
			// recompute waits until after the attack-slow check so it runs at most once this tick.
			if (this.berserk != null)
			{
				Array berserkList = this.berserk;
				int index = 0;
				while (index < berserkList.length)
				{
					BerserkInstance berserk = ((BerserkInstance)(berserkList.__get(index)));
					index++;
					bool expired = false;
					if (((int)(berserk.count)) > 0 && ((int)(berserk.expireTime)) < ((int)(State.instance.time)))
					{
						berserk.count = 0;
						expired = true;
					}
					else
					{
						expired = false;
					}

					if (expired)
					{
						updateShotSpeedup = true;
					}
				}

				if (updateShotSpeedup)
				{
					this.recalculateAttackIncrease();
				}
			}

			// The slow's update returns true when its state changed; that forces the shot speed
			// recompute and refreshes the attack-decrease state.
			if (this.damageAttackSlow != null && this.damageAttackSlow.update(((int)(State.instance.time))))
			{
				updateShotSpeedup = true;
				this.recalculateAttackDecrease();
			}

			if (updateShotSpeedup)
			{
				this.recalculateShotSpeedup();
			}

			if (this.damageMissChance != null && this.damageMissChance.update(((int)(State.instance.time))))
			{
				this.recalculateMissChance();
			}

			// Dispatch on the state's index: 0 and 8 do nothing, 1 idles, 2 and 3 approach a
			// building or a unit, 4 and 5 wait to attack, 6 and 7 attack.
			switch (this.state._hx_index)
			{
				case 0:
				{
					return;
				}

				case 1:
				{
					this.updateIdle();
					return;
				}

				case 2:
				{
					this.updateApproach();
				}

				break;
				case 3:
				{
					this.updateApproachUnit();
				}

				break;
				case 4:
				{
					this.updateAttackWait();
				}

				break;
				case 5:
				{
					this.updateAttackUnitWait();
				}

				break;
				case 6:
				{
					this.updateAttack();
				}

				break;
				case 7:
				{
					this.updateAttackUnit();
				}

				break;
				case 8:
				{
					return;
				}
			}
		}

		/// <summary>
		/// Only the two attacking states have exit work: leaving HitHeal through exitAttack.
		/// </summary>
		public virtual void exitState()
		{
			switch (this.state._hx_index)
			{
				case 6:
				case 7:
				{
					this.exitAttack();
				}

				break;
				default:
				{
					return;
				}
			}
		}

		/// <summary>
		/// Called when movement finishes. A held target starts the attack; a retreating unit with
		/// no target counts as retreated; otherwise a new target is chosen.
		/// </summary>
		public virtual void targetReached()
		{
			if (this.targetFlare != null)
			{
				this.targetFlare.removeUnit(this);
			}

			if (this.target != null)
			{
				this.enterAttack();
			}
			else if (this.retreating)
			{
				// deactivate must run before RETREATED is set, because it returns early if the
				// state is already INACTIVE and otherwise sets INACTIVE, which the next line
				// overwrites.
				this.deactivate();
				this.state = UnitState.RETREATED;
				this.squad.unitRetreated(this);
			}
			else
			{
				// updateTarget may itself change the state, for example to IDLE; the state is
				// adjusted to the unit variant only if it is still APPROACH.
				this.updateTarget(null);
				if ((this.state.Equals(UnitState.APPROACH)))
				{
					this.state = ((this.target is Unit) ? UnitState.APPROACH_UNIT : UnitState.APPROACH);
				}
			}
		}

		/// <summary>
		/// Idle units rescan at most once every 1000 time units; enterApproach(null) picks a target
		/// or leaves a defender IDLE or walking home.
		/// </summary>
		public virtual void updateIdle()
		{
			if (((int)(State.instance.time)) >= ((int)(this.nextIdleTick)))
			{
				this.enterApproach(null);
				this.nextIdleTick = ((int)((int)(State.instance.time) + 1000));
			}
		}

		/// <summary>
		/// Leaves the current state first, then sets APPROACH and picks a target. A unit target
		/// turns the state into APPROACH_UNIT; updateTarget may already have set another state,
		/// which is then left alone.
		/// </summary>
		public virtual void enterApproach(Entity newTarget)
		{
			this.exitState();
			this.state = UnitState.APPROACH;
			this.updateTarget(newTarget);
			if (this.target != null && (this.state.Equals(UnitState.APPROACH)))
			{
				this.state = ((this.target is Unit) ? UnitState.APPROACH_UNIT : UnitState.APPROACH);
			}
		}
		
		/// <summary>
		/// Handler for APPROACH: a destroyed building target, or a periodic retarget that found
		/// something better, restarts the approach; otherwise the unit keeps moving.
		/// </summary>
		public virtual void updateApproach()
		{
			Building buildingTarget = (Building)(object)this.target;
			if ((buildingTarget != null && buildingTarget.health <= 0))
			{
				this.enterApproach(null);
				return;
			}

			if (this._refreshTarget())
			{
				return;
			}

			this.updateMovement();
		}

		/// <summary>
		/// Handler for APPROACH_UNIT: the target unit must be alive and neither INACTIVE nor
		/// RETREATED, or the unit looks for another target.
		/// </summary>
		public virtual void updateApproachUnit()
		{
			Unit unitTarget = (Unit)(object)this.target;
			if ((unitTarget == null || unitTarget.health <= 0 || (unitTarget.state.Equals(UnitState.INACTIVE)) || (unitTarget.state.Equals(UnitState.RETREATED))))
			{
				this.enterApproach(null);
				return;
			}

			if (this._refreshTarget())
			{
				return;
			}

			// Leash for defenders: once the chased unit is farther than aggroRangeSq from the
			// defender's home, the chase is abandoned.
			if (this.squad == null)
			{
				int dx = this.defenderPos.x - unitTarget.posX;
				int dy = this.defenderPos.y - unitTarget.posY;
				if (dx * dx + dy * dy > this.def.aggroRangeSq)
				{
					this.enterApproach(null);
					return;
				}
			}

			int dx_t = this.orgTargetX - this.target.posX;
			int dy_t = this.orgTargetY - this.target.posY;
			// Re-paths once the target has moved more than 16 (256 squared) from where it stood
			// when the current path was planned.
			if (dx_t * dx_t + dy_t * dy_t > 256)
			{
				this.updateTargetPos();
				// Backdating the start while the end time stays makes the new leg start partly
				// done, e.g. a 1000-long leg then counts as 100 of 1100 already travelled.
				this.subGoalStartAt -= 100;
			}

			this.updateMovement();
		}

		/// <summary>
		/// Shot speed percent = 100, plus the enrage bonus, plus each berserk entry's
		/// attackSpeedAdd times its stacks, minus the slow penalty. Example: enrage 50, two stacks
		/// of 10, slow 30 gives 140, sent as 1.4 only if the shooter reports a change.
		/// </summary>
		public virtual void recalculateShotSpeedup()
		{
			int value = 100;
			if (((int)(this.enrageCount)) > 0)
			{
				value = ((int)(100 + ((ActionDef)(((haxe.ds.StringMap)(object)(State.instance.defs.actions)).get("enrage"))).shotSpeedup));
			}

			if (this.berserk != null)
			{
				Array berserkList = this.berserk;
				int index = 0;
				while (index < berserkList.length)
				{
					BerserkInstance berserkInstance = ((BerserkInstance)(berserkList.__get(index)));
					index++;
					value = ((int)((int)(value) + (berserkInstance.count == 0 ? 0 : ((int)(berserkInstance.stats.attackSpeedAdd) * berserkInstance.count))));
				}
			}

			if (this.damageAttackSlow != null)
			{
				value = ((int)((int)(value) - (int)(this.damageAttackSlow.shotSpeedupPenalty)));
			}

			if (this.shooter.changeShotSpeedup(((int)(value)), ((int)(State.instance.time))) && State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitAttackSpeedup(this.id, ((double)(value)) / 100);
			}
		}

		/// <summary>
		/// Move speed is 100 percent, or 100 plus the enrage bonus while enraged; it is used as a
		/// divisor in updateSubGoal, so it must stay above 0.
		/// </summary>
		public virtual void recalculateMoveSpeedup()
		{
			int value = 100;
			if (((int)(this.enrageCount)) > 0)
			{
				value = ((int)(100 + ((ActionDef)(((haxe.ds.StringMap)(object)(State.instance.defs.actions)).get("enrage"))).moveSpeedup));
			}

			this.moveSpeedup = ((int)(value));
			if (State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitMoveSpeedup(this.id, ((double)(value)) / 100);
			}
		}

		/// <summary>
		/// Leaves the current state, then either starts firing or, when this unit is stunned or
		/// smoked or a unit target is smoked, enters the matching wait state instead.
		/// </summary>
		public virtual void enterAttack()
		{
			this.exitState();
			Entity et = this.target;
			Unit ut = ((Unit)(et is Unit ? ((Unit)(et)) : null));
			if (((int)(this.stun.endTime)) > ((int)(State.instance.time)) || ((int)(this.smokeCount)) > 0 || (ut != null && ((int)(ut.smokeCount)) > 0))
			{
				this.state = ((ut != null) ? UnitState.ATTACK_UNIT_WAIT : UnitState.ATTACK_WAIT);
				return;
			}

			this.state = ((ut != null) ? UnitState.ATTACK_UNIT : UnitState.ATTACK);
			this.shooter.startAttacking(((int)(State.instance.time)));
			if (State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitAttack(this.id);
				if (((int)(this.stats.hitHeal)) > 0)
				{
					State.instance.eventHandler.UnitEnterEffectState(this.id, EffectState.HitHeal);
				}
			}
		}

		/// <summary>
		/// Handler for ATTACK_WAIT: attacks again once smoke and stun have cleared, or approaches
		/// anew if the building is gone.
		/// </summary>
		public virtual void updateAttackWait()
		{
			Building buildingTarget = (Building)(object)this.target;
			if (buildingTarget == null || ((int)(buildingTarget.health)) <= 0)
			{
				this.enterApproach(null);
				return;
			}

			if (((int)(this.smokeCount)) <= 0 && ((int)(this.stun.endTime)) <= ((int)(State.instance.time)))
			{
				this.enterAttack();
				return;
			}
		}

		/// <summary>
		/// Handler for ATTACK_UNIT_WAIT: besides the validity and smoke checks, gives up when the
		/// target unit has moved beyond rangeMaxSq.
		/// </summary>
		public virtual void updateAttackUnitWait()
		{
			Unit unitTarget = (Unit)(object)this.target;
			if ((unitTarget == null || unitTarget.health <= 0 || (unitTarget.state.Equals(UnitState.INACTIVE)) || (unitTarget.state.Equals(UnitState.RETREATED))))
			{
				this.enterApproach(null);
				return;
			}

			int dx = this.posX - this.target.posX;
			int dy = this.posY - this.target.posY;
			if (dx * dx + dy * dy > this.def.rangeMaxSq)
			{
				this.enterApproach(null);
				return;
			}

			if (((int)(this.smokeCount)) <= 0 && ((int)(unitTarget.smokeCount)) <= 0 && ((int)(this.stun.endTime)) <= ((int)(State.instance.time)))
			{
				this.enterAttack();
				return;
			}
		}

		/// <summary>
		/// Handler for ATTACK: validates the building, allows a periodic retarget, drops back to
		/// waiting under smoke or stun (enterAttack picks the wait state), and otherwise lets the
		/// shooter advance its timing.
		/// </summary>
		public virtual void updateAttack()
		{
			Building buildingTarget = (Building)(object)this.target;
			if (buildingTarget == null || ((int)(buildingTarget.health)) <= 0)
			{
				this.enterApproach(null);
				return;
			}

			if (this._refreshTarget())
			{
				return;
			}

			if (((int)(this.smokeCount)) > 0 || ((int)(this.stun.endTime)) > ((int)(State.instance.time)))
			{
				this.enterAttack();
				return;
			}

			this.shooter.update(((int)(State.instance.time)));
		}

		/// <summary>
		/// Handler for ATTACK_UNIT: same as updateAttack, plus a range check against the moving
		/// target and the target's smoke.
		/// </summary>
		public virtual void updateAttackUnit()
		{
			Unit unitTarget = (Unit)(object)this.target;
			if ((unitTarget == null || unitTarget.health <= 0 || (unitTarget.state.Equals(UnitState.INACTIVE)) || (unitTarget.state.Equals(UnitState.RETREATED))))
			{
				this.enterApproach(null);
				return;
			}

			if (this._refreshTarget())
			{
				return;
			}

			int dx = this.posX - this.target.posX;
			int dy = this.posY - this.target.posY;
			if (dx * dx + dy * dy > this.def.rangeMaxSq)
			{
				this.enterApproach(null);
				return;
			}

			if (((int)(this.smokeCount)) > 0 || ((int)(unitTarget.smokeCount)) > 0 || ((int)(this.stun.endTime)) > ((int)(State.instance.time)))
			{
				this.enterAttack();
				return;
			}

			this.shooter.update(((int)(State.instance.time)));
		}
		
		/// <summary>
		/// Burst start and end only produce fire start and end events for the client.
		/// </summary>
		public virtual void burstStarted()
		{
			if (State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitFireStart(this.id);
			}
		}

		public virtual void burstEnded()
		{
			if (State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitFireEnd(this.id);
			}
		}

		/// <summary>
		/// Fires at the current target according to the attack state; in any other state a shot
		/// request is ignored.
		/// </summary>
		public virtual void shoot()
		{
			switch (this.state._hx_index)
			{
				case 6:
				{
					this.makeShot(((Building)((object)(this.target))));
				}

				break;
				case 7:
				{
					this.makeShotAtUnit(((Unit)((object)(this.target))));
				}

				break;
				default:
				{
				}

				break;
			}
		}

		/// <summary>
		/// A missed shot deals no damage but still takes flight time; e.g. distance 200 and
		/// projectileSpeed 400 gives 200 * 1000 / 400 = 500.
		/// </summary>
		public virtual void miss()
		{
			Unit owner = this;
			int projSpeed = this.def.projectileSpeed;
			int dx = this.posX - this.target.posX;
			int dy = this.posY - this.target.posY;
			int hitTime = (int)System.Math.Sqrt((double)(dx * dx + dy * dy)) * 1000 / projSpeed;
			int hitDelay = State.instance.time + hitTime;
			if (State.instance.eventHandler != null)
			{
				Vec2f shotAt = new Vec2f((object)(this.target.posX / 8d), (object)(this.target.posY / 8d));
				State.instance.eventHandler.UnitShotAt(this.id, shotAt, hitTime);
				// With events, the miss is reported at the target's position and a callback is
				// scheduled for impact time.
				State.instance.scheduler.addTimeout(hitDelay, new Unit_miss_971__Fun(shotAt, owner));
			}
			else
			{
				// Without events a shared no-op callback, created once and cached, is still
				// scheduled at impact time.
				Unit_miss_975__Fun noop;
				if (Unit_miss_975__Fun.__hx_current != null)
				{
					noop = Unit_miss_975__Fun.__hx_current;
				}
				else
				{
					noop = new Unit_miss_975__Fun();
					Unit_miss_975__Fun.__hx_current = noop;
				}

				State.instance.scheduler.addTimeout(hitDelay, noop);
			}
		}

		/// <summary>
		/// Clears the crit flag so the next shot's event reports only its own crit.
		/// </summary>
		public virtual void afterShot()
		{
			this.hasCrit = false;
		}

		public virtual void exitAttack()
		{
			if (((int)(this.stats.hitHeal)) > 0 && State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitLeaveEffectState(this.id, EffectState.HitHeal);
			}
		}

		/// <summary>
		/// Base damage plus berserk bonuses, then crits; each crit entry rolls on its own and adds
		/// its multiplier percent of the damage after berserk. Example: damage 100, one entry with
		/// 20% per stack at 2 stacks gives 140, and a successful 50% crit adds 70 for 210.
		/// </summary>
		public virtual int getDamageInstance()
		{
			int total = ((int)(this.stats.damage));
			int damageInstance = total;
			if (this.berserk != null)
			{
				Array berserkList = this.berserk;
				int index = 0;
				while (index < berserkList.length)
				{
					BerserkInstance berserkInstance = ((BerserkInstance)(berserkList.__get(index)));
					index++;
					damageInstance += (berserkInstance.count == 0 ? 0 : (int)(total * (berserkInstance.stats.damageAdd * berserkInstance.count / 100d)));
				}
			}

			if (this.stats.crit != null)
			{
				int origDamage = ((int)(damageInstance));
				Array a = this.stats.crit;
				int i1 = 0;
				while (i1 < a.length)
				{
					CritStats stats = ((CritStats)(a.__get(i1)));
					++i1;
					State.instance.random = (State.instance.random * 9301 + 49297 & 134217727) % 233280;
					if (State.instance.random * 100 / 233280 < stats.chance)
					{
						damageInstance += ((int)(((double)(origDamage)) * (((double)(((int)(stats.multiplier))) / 100))));
						this.hasCrit = true;
					}
				}
			}

			return ((int)(damageInstance));
		}

		/// <summary>
		/// Damage is rolled now, when the shot is fired, and applied by a callback scheduled at
		/// impact time, so buffs that change during flight do not affect it.
		/// </summary>
		public virtual void makeShot(Building target)
		{
			Unit owner = this;
			int projSpeed = this.def.projectileSpeed;
			int dx = this.posX - target.posX;
			int dy = this.posY - target.posY;
			int hitTime = (int)System.Math.Sqrt((double)(dx * dx + dy * dy)) * 1000 / projSpeed;
			int damageInstance = ((int)(this.getDamageInstance()));
			if (State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitShotOn(this.id, target.id, hitTime, this.hasCrit);
			}

			// The callback keeps the building, the damage and this unit as the shooter.
			State.instance.scheduler.addTimeout(State.instance.time + hitTime, new Unit_makeShot_1029__Fun(target, damageInstance, owner));
		}

		/// <summary>
		/// Same as makeShot but against a unit; flight time uses the target's position at firing
		/// time.
		/// </summary>
		public virtual void makeShotAtUnit(Unit target)
		{
			Unit owner = this;
			int projSpeed = this.def.projectileSpeed;
			int dx = this.posX - target.posX;
			int dy = this.posY - target.posY;
			int hitTime = (int)System.Math.Sqrt((double)(dx * dx + dy * dy)) * 1000 / projSpeed;
			int damageInstance = ((int)(this.getDamageInstance()));
			if (State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitShotOn(this.id, target.id, hitTime, this.hasCrit);
			}

			State.instance.scheduler.addTimeout(State.instance.time + hitTime, new Unit_makeShotAtUnit_1039__Fun(target, damageInstance, owner));
		}

		/// <summary>
		/// Dead units ignore effects. Stackable effects go to the miss-chance or attack-slow
		/// trackers; temporary effects go through a TemporaryEffects collection created on first
		/// use.
		/// </summary>
		public virtual void applyEffect(evtedor.battle.effects.Effect effect)
		{
			if (((int)(this.health)) <= 0)
			{
				return;
			}

			switch (effect._hx_index)
			{
				case 0:
				{
					// Stackable
					evtedor.battle.effects.Effect_Stackable stackable = ((evtedor.battle.effects.Effect_Stackable)((object)(effect)));
					switch (stackable.effect._hx_index)
					{
						case 0:
						{
							// Miss chance
							this.applyDamageMissChance(stackable.id, ((evtedor.battle.effects.StackableEffect_MissChance)((object)(stackable.effect))).chance, stackable.duration);
						}

						break;
						case 1:
						{
							// Attack slow
							this.applyDamageAttackSlow(stackable.id, ((evtedor.battle.effects.StackableEffect_AttackSlow)((object)(stackable.effect))).percent, stackable.duration);
						}

						break;
					}
				}

				break;
				case 1:
				{
					// Temporary
					evtedor.battle.effects.Effect_Temporary temporary = ((evtedor.battle.effects.Effect_Temporary)((object)(effect)));
					switch (temporary.effect)
					{
						case 0:
						{
							if (this.effects == null)
							{
								this.effects = new evtedor.battle.effects.TemporaryEffects(this, State.instance.scheduler);
							}

							this.effects.addEffect(0, temporary.duration);
						}

						break;
						case 1:
						{
							// Freeze
							int duration = temporary.duration;
							if (this.effects == null)
							{
								this.effects = new evtedor.battle.effects.TemporaryEffects(this, State.instance.scheduler);
							}

							this.effects.addEffect(1, duration);
							// Freeze also lowers armor by State.instance.freezeArmorReduction for
							// the same duration, applied separately from the freeze entry in
							// TemporaryEffects.
							evtedor.battle.effects._SimpleStackableEffects.SimpleStackableEffectFactory_Impl_.applyEffect(State.instance.scheduler, new ArmorPenaltyApplier(State.instance.freezeArmorReduction, this.armor), duration);
						}

						break;
						case 2:
						{
							// Armor boost
							if (this.effects == null)
							{
								this.effects = new evtedor.battle.effects.TemporaryEffects(this, State.instance.scheduler);
							}

							this.effects.addEffect(2, temporary.duration);
						}

						break;
						case 3:
						{
							// Shock
							if (this.effects == null)
							{
								this.effects = new evtedor.battle.effects.TemporaryEffects(this, State.instance.scheduler);
							}

							this.effects.addEffect(3, temporary.duration);
						}

						break;
					}
				}

				break;
			}
		}

		/// <summary>
		/// The tracker is created on first use; shot speed and the attack-decrease state are
		/// recomputed only when apply reports a change.
		/// </summary>
		public virtual void applyDamageAttackSlow(int id, int percent, int duration)
		{
			if (this.damageAttackSlow == null)
			{
				this.damageAttackSlow = new DamageAttackSlow();
			}

			if (this.damageAttackSlow.apply(((int)(State.instance.time)), id, percent, duration))
			{
				this.recalculateShotSpeedup();
				this.recalculateAttackDecrease();
			}
		}

		/// <summary>
		/// Same pattern for miss chance: created on first use and recomputed only on a reported
		/// change.
		/// </summary>
		public virtual void applyDamageMissChance(int id, int percent, int duration)
		{
			if (this.damageMissChance == null)
			{
				this.damageMissChance = new DamageMissChance();
			}

			if (this.damageMissChance.apply(((int)(State.instance.time)), id, percent, duration))
			{
				this.recalculateMissChance();
			}
		}

		/// <summary>
		/// Pushes the combined miss chance into the shooter; enter and leave events fire only when
		/// the chance crosses between 0 and above 0.
		/// </summary>
		public virtual void recalculateMissChance()
		{
			int chance = 0;
			if (this.damageMissChance != null)
			{
				chance = ((int)(this.damageMissChance.missChance));
			}

			int prevChance = ((int)(this.shooter.missChance));
			this.shooter.missChance = ((int)(chance));
			if (State.instance.eventHandler != null)
			{
				if (((int)(prevChance)) <= 0 && ((int)(chance)) > 0)
				{
					State.instance.eventHandler.UnitEnterEffectState(this.id, EffectState.MissChance);
				}
				else if (((int)(prevChance)) > 0 && ((int)(chance)) <= 0)
				{
					State.instance.eventHandler.UnitLeaveEffectState(this.id, EffectState.MissChance);
				}
			}
		}

		/// <summary>
		/// Passes this unit as the source so the target can reflect damage back, then rolls each
		/// chance effect once and applies it to the target on success, even if the damage was 0.
		/// </summary>
		public virtual int damageTarget(Target target, int damage)
		{
			int appliedDamage = ((int)(target.takeDamage(damage, this.def.damageSource, this)));
			if (this.damageChanceEffects != null)
			{
				Array a = this.damageChanceEffects;
				int i1 = 0;
				while (i1 < a.length)
				{
					evtedor.battle.effects.ChanceEffect effect = ((evtedor.battle.effects.ChanceEffect)(a.__get(i1)));
					++i1;
					State.instance.random = (State.instance.random * 9301 + 49297 & 134217727) % 233280;
					if (State.instance.random * 100 / 233280 < effect.getChance())
					{
						target.applyEffect(effect.effect);
					}
				}
			}

			return ((int)(appliedDamage));
		}

		/// <summary>
		/// Damages every target first, then rolls each chance effect once for the whole group: a
		/// success applies it to all targets and a failure to none.
		/// </summary>
		public virtual int damageMultipleTargets(Array targets, int damage)
		{
			int appliedDamage = 0;
			int i1 = 0;
			while (i1 < targets.length)
			{
				appliedDamage += ((Target)(targets.__get(i1++))).takeDamage(damage, this.def.damageSource, this);
			}

			if (this.damageChanceEffects != null)
			{
				Array a = this.damageChanceEffects;
				int i2 = 0;
				while (i2 < a.length)
				{
					evtedor.battle.effects.ChanceEffect effect = ((evtedor.battle.effects.ChanceEffect)(a.__get(i2)));
					++i2;
					State.instance.random = (State.instance.random * 9301 + 49297 & 134217727) % 233280;
					if (State.instance.random * 100 / 233280 < effect.getChance())
					{
						int i = 0;
						while (i < targets.length)
						{
							((Target)(targets.__get(i++))).applyEffect(effect.effect);
						}
					}
				}
			}

			return ((int)(appliedDamage));
		}

		/// <summary>
		/// After a shot lands, splash entries roll independently, so one shot can splash more than
		/// once; hit-heal then restores a percent of the damage dealt, e.g. hitHeal 10 with 250
		/// dealt heals 25.
		/// </summary>
		public virtual void shotDone(int outgoingDamageInstance, int totalAppliedDamage, int posX, int posY, int radiusSq)
		{
			if (this.stats.splash != null)
			{
				bool created = false;
				int i1 = 0;
				Array a = this.stats.splash;
				for (;(i1 < ((int)(a.length)));)
				{
					SplashStats splash = ((SplashStats)(a.__get(i1)));
					++i1;
					State.instance.random = (State.instance.random * 9301 + 49297 & 134217727) % 233280;
					if (State.instance.random * 100 / 233280 < splash.chance)
					{
						created = true;
						this.makeSplashDamage(((int)(outgoingDamageInstance)), ((int)(posX)), ((int)(posY)), ((int)(radiusSq)), splash);
					}
				}

				if (created && State.instance.eventHandler != null)
				{
					State.instance.eventHandler.UnitSplash(this.id);
				}
			}

			if (((int)(this.health)) < ((int)(this.stats.health)) && ((int)(this.stats.hitHeal)) > 0)
			{
				this.changeHealth((int)(totalAppliedDamage * (this.stats.hitHeal / 100d)));
			}
		}

		/// <summary>
		/// The callback adds the damage it deals into totalDamage[0], which is why a one-element
		/// array is used.
		/// </summary>
		public virtual int splashDamageUnits(UnitCollection units, int posX, int posY, int damage, int minRangeSq, int maxRangeSq, int queryRangeSq)
		{
			Unit owner = this;
			int[] totalDamage = new int[1];
			units.query(posX, posY, queryRangeSq, new Unit_splashDamageUnits_1144__Fun(queryRangeSq, posY, posX, minRangeSq, maxRangeSq, damage, totalDamage, owner), null);
			return totalDamage[0];
		}

		/// <summary>
		/// Splash damage is damageMultiplier percent of the shot's damage, e.g. 200 at 50 gives
		/// 100; radius 40 gives a squared range of 1600 and a query radius of 48.
		/// </summary>
		public virtual void makeSplashDamage(int damageInstance, int posX, int posY, int radiusSq, SplashStats splash)
		{
			Unit owner = this;
			int splashDamage = (int)(damageInstance * (splash.damageMultiplier / 100d));
			int splashRange = ((int)(splash.radius));
			int splashRangeSq = ((int)((int)(splashRange) * (int)(splashRange)));
			int dist = ((int)(splash.radius + 8));
			int distsq = ((int)((int)(dist) * (int)(dist)));
			if (this.squad == null)
			{
				// Splash only reaches beyond the shot's own radius: radiusSq is passed as the
				// minimum squared range, so units already hit by the main shot are not hit again,
				// and nothing splashes when the splash range is no larger.
				if (((int)(splashRangeSq)) > ((int)(radiusSq)))
				{
					int totalAppliedDamage = ((int)(this.splashDamageUnits(State.instance.attackers, ((int)(posX)), ((int)(posY)), ((int)(splashDamage)), ((int)(radiusSq)), ((int)(splashRangeSq)), ((int)(distsq)))));
					if (((int)(this.health)) < ((int)(this.stats.health)) && ((int)(this.stats.hitHeal)) > 0)
					{
						this.changeHealth((int)(totalAppliedDamage * (this.stats.hitHeal / 100d)));
					}
				}
			}
			else
			{
				// Attackers splash defenders and map objects, with both adding into the same total
				// for hit-heal.
				int[] totalAppliedDamage1 = new int[1];
				if (((int)(splashRangeSq)) > ((int)(radiusSq)))
				{
					totalAppliedDamage1[0] += ((int)(this.splashDamageUnits(State.instance.defenders, ((int)(posX)), ((int)(posY)), ((int)(splashDamage)), ((int)(radiusSq)), ((int)(splashRangeSq)), ((int)(distsq)))));
					State.instance.objects.query(posX, posY, distsq, new Unit_makeSplashDamage_1172__Fun(splashRangeSq, distsq, radiusSq, posY, posX, splashDamage, totalAppliedDamage1, owner), null);
				}

				if (((int)(this.health)) < ((int)(this.stats.health)) && ((int)(this.stats.hitHeal)) > 0)
				{
					this.changeHealth((int)(totalAppliedDamage1[0] * (this.stats.hitHeal / 100d)));
				}
			}
		}

		/// <summary>
		/// Attackers pick among the squad's candidate targets: the two nearest by squared distance
		/// are kept, the second is dropped if it is much farther than the first, and one of the
		/// rest is chosen at random.
		/// </summary>
		public virtual Entity selectAttackerTarget()
		{
			this.nextScan = ((int)((int)(State.instance.time) + (int)(this.def.targetUpdatePeriod)));
			int targets = 0;
			Entity[] tA = new Entity[2];
			int[] dA = new int[2];
			Entity[] scanResult = this.squad.getTargets();
			if (scanResult == null || scanResult.Length <= 0)
			{
				return null;
			}

			int i = 0;
			while (i < scanResult.Length)
			{
				Entity t = scanResult[i];
				++i;
				int dx = this.posX - t.posX;
				int dy = this.posY - t.posY;
				int dist = dx * dx + dy * dy;
				// A candidate opens a new slot while fewer than two are kept; otherwise it is
				// skipped unless nearer than the second. Insertion then keeps dA sorted, e.g. [50,
				// 80] with a new 60 becomes [50, 60].
				if (targets < 2)
				{
					tA[targets] = null;
					dA[targets] = 0;
					targets++;
				}
				else if (dist >= dA[targets - 1])
				{
					continue;
				}

				int j = targets - 1;
				while (j != 0 && dist < dA[j - 1])
				{
					dA[j] = dA[j - 1];
					tA[j] = tA[j - 1];
					j--;
				}

				dA[j] = dist;
				tA[j] = t;
			}

			// Cutoff is the nearest distance plus 16, squared, e.g. nearest 100 gives a limit of
			// 116² = 13456, so a second target at 12000 stays and one at 14000 is dropped.
			int closestCellDist = (int)System.Math.Sqrt((double)dA[0]) + 16;
			int distsq = closestCellDist * closestCellDist;
			while (dA[targets - 1] > distsq)
			{
				targets--;
			}

			State.instance.random = (State.instance.random * 9301 + 49297 & 134217727) % 233280;
			// random * targets / 233280 is an index from 0 to targets - 1, e.g. 2 targets and
			// random 150000 give index 1.
			return tA[State.instance.random * targets / 233280];
		}

		/// <summary>
		/// Defenders look for attackers within aggro range; the query callback fills up to four
		/// nearest into tA and dA and counts matches in targets[0].
		/// </summary>
		public virtual Entity selectDefenderTarget()
		{
			Unit owner = this;
			this.nextScan = ((int)((int)(State.instance.time) + (int)(this.def.targetUpdatePeriod)));
			int[] targets = new int[1];
			int[] tRangeSq = new int[]{this.def.aggroRangeSq};
			Unit[] tA = new Unit[4];
			int[] dA = new int[4];
			int slot = 0;
			while (slot < 4)
			{
				// Every slot starts at the aggro range, the farthest distance that can still be
				// accepted.
				dA[slot++] = tRangeSq[0];
			}

			State.instance.attackers.query(this.posX, this.posY, tRangeSq[0], new Unit_selectDefenderTarget_1242__Fun(tRangeSq, targets, dA, tA, owner), null);
			// The callback may count more than four matches, so the count is capped at the number
			// of slots before the random pick.
			if (4 < targets[0])
			{
				targets[0] = ((int)(4));
			}

			if (((int)(targets[0])) <= 0)
			{
				return null;
			}

			State.instance.random = (State.instance.random * 9301 + 49297 & 134217727) % 233280;
			return tA[State.instance.random * targets[0] / 233280];
		}

		/// <summary>
		/// Reference comparison; flares and other callers use this to test whether this unit is
		/// aiming at a given object.
		/// </summary>
		public virtual bool isTargetingObj(Entity obj)
		{
			return ((object)(this.target) == (object)obj);
		}

		/// <summary>
		/// Drops the old target, then takes newTarget or searches for one. With no target an
		/// attacker deactivates, while a defender goes IDLE near home or walks back to home
		/// otherwise.
		/// </summary>
		public virtual void updateTarget(Entity newTarget)
		{
			this.cancelTarget();
			if (newTarget != null)
			{
				this.target = newTarget;
			}
			else
			{
				if (this.squad == null)
				{
					this.target = this.selectDefenderTarget();
				}
				else
				{
					this.target = this.selectAttackerTarget();
				}

				if (this.target == null)
				{
					if (this.squad != null)
					{
						this.deactivate();
					}
					else
					{
						int dx = this.defenderPos.x - this.posX;
						int dy = this.defenderPos.y - this.posY;
						// Within 8 of home (8² = 64) counts as home, so the defender stops there
						// instead of issuing another move.
						if (dx * dx + dy * dy <= 64)
						{
							this.state = UnitState.IDLE;
							if (State.instance.eventHandler != null)
							{
								State.instance.eventHandler.UnitStop(this.id, new Vec2f((object)(this.posX / 8d), (object)(this.posY / 8d)));
							}
						}
						else
						{
							// orderTargetPos also sets forceTarget, so the walk home is not cut
							// short by the periodic retarget.
							this.orderTargetPos(this.defenderPos.x, this.defenderPos.y, 8);
						}
					}

					return;
				}
			}

			if (State.instance.eventHandler != null)
			{
				Entity entT = this.target;
				Unit unitT = ((Unit)(entT is Unit ? ((Unit)(entT)) : null));
				if (unitT != null)
				{
					State.instance.eventHandler.UnitTargetUnit(this.id, unitT.id);
				}
				else
				{
					State.instance.eventHandler.UnitTargetObject(this.id, ((evtedor.battle.entities.Building)((object)(this.target))).id);
				}
			}

			// A stunned unit only records the target; leaveStun calls updateTargetPos when the
			// stun ends.
			if (((int)(this.stun.endTime)) <= ((int)(State.instance.time)))
			{
				this.updateTargetPos();
			}
		}

		/// <summary>
		/// Periodic retarget for attackers. It is skipped for forced orders, for definitions with
		/// no update period and before nextScan; when it finds a different target the unit
		/// re-enters approach and true tells the caller to stop this tick.
		/// </summary>
		public virtual bool _refreshTarget()
		{
			if (this.forceTarget || ((int)(this.def.targetUpdatePeriod)) <= 0 || ((int)(this.nextScan)) > ((int)(State.instance.time)))
			{
				return false;
			}

			// The next scan is scheduled before the retreat check, so a retreating unit also waits
			// a full period before the next check.
			this.nextScan = ((int)((int)(State.instance.time) + (int)(this.def.targetUpdatePeriod)));
			if (this.retreating)
			{
				return false;
			}

			Entity newTarget = this.refreshTarget();
			if (newTarget != null && (object)this.target != (object)newTarget)
			{
				this.enterApproach(newTarget);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Only attackers with a current target look for a closer defender; the query radius is the
		/// squared distance to the current target, so no defender farther than the current target
		/// can be returned.
		/// </summary>
		public virtual Entity refreshTarget()
		{
			Unit owner = this;
			if (this.squad == null || this.target == null)
			{
				return null;
			}

			int dx = this.posX - this.target.posX;
			int dy = this.posY - this.target.posY;
			int targetDist = dx * dx + dy * dy;
			int[] dist = new int[]{((int)(targetDist))};
			Unit[] newTarget = new Unit[1];
			State.instance.defenders.query(this.posX, this.posY, dist[0], new Unit_refreshTarget_1345__Fun(newTarget, dist, owner), null);
			return ((Entity)(newTarget[0]));
		}

		/// <summary>
		/// The cancel event is sent only for a living unit that actually had a target; forceTarget
		/// is cleared as well, so a later search is no longer treated as a forced order.
		/// </summary>
		public virtual void cancelTarget()
		{
			if (this.target != null && ((int)(this.health)) > 0 && State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitCancelTarget(this.id);
			}

			this.target = null;
			this.forceTarget = false;
		}

		/// <summary>
		/// Chooses where to stand for the current target and starts moving. The target's position
		/// is saved so updateApproachUnit can tell how far it has moved since.
		/// </summary>
		public virtual void updateTargetPos()
		{
			this.orgTargetX = ((int)(this.target.posX));
			this.orgTargetY = ((int)(this.target.posY));
			int dx = ((int)(this.target.posX - this.posX));
			int dy = ((int)(this.target.posY - this.posY));
			int minRange = ((int)(this.def.rangeMin));
			int range = ((int)(this.def.rangeMax));
			Entity obj = this.target;
			Building bObj = ((Building)(obj is Building ? ((Building)(obj)) : null));
			if (bObj != null)
			{
				// Half a building's size is added to both ranges, so ranges are measured roughly
				// from the building's edge, not its centre.
				range += bObj.size / 2;
				minRange += bObj.size / 2;
			}

			// Already in range: a unit that is exactly on its reserved point has arrived and
			// attacks at once; otherwise it stays where it is.
			if (dx * dx + dy * dy <= range * range)
			{
				if (this.targetPosOccupied && ((int)(this.targetPosX)) == ((int)(this.posX)) && ((int)(this.targetPosY)) == ((int)(this.posY)))
				{
					this.targetReached();
				}
				else
				{
					Vec2 newPos = new Vec2(this.posX, this.posY);
					// If the current cell is not free, a nearby free spot is found and jittered by
					// -2..+1 on each axis (random * 4 / 233280 is 0..3), which keeps units from
					// stacking on the same point.
					if (!(State.instance.occupancy.checkCell(((int)(this.posX)), ((int)(this.posY)))))
					{
						newPos = ((Vec2)(State.instance.occupancy.findSpaceAt(this.posX, this.posY, -16, ((int)(this.posX)), ((int)(this.posY)))));
						State.instance.random = (State.instance.random * 9301 + 49297 & 134217727) % 233280;
						newPos.x += -2 + State.instance.random * 4 / 233280;
						State.instance.random = (State.instance.random * 9301 + 49297 & 134217727) % 233280;
						newPos.y += -2 + State.instance.random * 4 / 233280;
					}

					this.moveTo(((int)(newPos.x)), ((int)(newPos.y)));
				}
			}
			else
			{
				// Out of range: a free spot toward the target, with minRange passed as the range
				// argument, plus the same -2..+1 jitter.
				Vec2 newPos = ((Vec2)(State.instance.occupancy.findSpaceAt(this.posX, this.posY, minRange, ((int)(this.target.posX)), ((int)(this.target.posY)))));
				State.instance.random = (State.instance.random * 9301 + 49297 & 134217727) % 233280;
				newPos.x += -2 + State.instance.random * 4 / 233280;
				State.instance.random = (State.instance.random * 9301 + 49297 & 134217727) % 233280;
				newPos.y += -2 + State.instance.random * 4 / 233280;
				this.moveTo(((int)(newPos.x)), ((int)(newPos.y)));
			}
		}

		/// <summary>
		/// Releases the reserved point, reports a stop and makes the current position the target
		/// position.
		/// </summary>
		public virtual void cancelTargetPos()
		{
			if (this.targetPosOccupied)
			{
				State.instance.occupancy.releasePoint(this.targetPosX, this.targetPosY, this.def.cellSize);
			}

			if (State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitStop(this.id, new Vec2f((object)(this.posX / 8d), (object)(this.posY / 8d)));
			}

			this.targetPosOccupied = false;
			this.targetPosX = this.posX;
			this.targetPosY = this.posY;
		}

		/// <summary>
		/// Re-ordering the current target does nothing. forceTarget is set only if the approach
		/// really kept this object as the target.
		/// </summary>
		public virtual void orderTargetObj(Entity targetObj)
		{
			if ((object)this.target == (object)targetObj)
			{
				return;
			}

			this.enterApproach(targetObj);
			if (((object)(targetObj) == (object)(this.target)))
			{
				this.forceTarget = true;
			}
		}

		/// <summary>
		/// Player-style move order: clears state, target, leg and reservation, then moves. Already
		/// within range counts as arrival; range 0 moves to the exact point, a positive range to a
		/// free spot near it.
		/// </summary>
		public virtual void orderTargetPos(int x, int y, int range)
		{
			int dx = ((int)(((int)(x) - ((int)(this.posX)))));
			int dy = ((int)(((int)(y) - ((int)(this.posY)))));
			this.exitState();
			this.cancelTarget();
			this.cancelSubGoal();
			this.cancelTargetPos();
			this.state = UnitState.APPROACH;
			this.forceTarget = true;
			// Note that arriving with no target calls targetReached, which for a unit that is not
			// retreating starts a new target search.
			if (dx * dx + dy * dy <= range * range)
			{
				this.targetReached();
			}
			else if (((int)(range)) > 0)
			{
				Vec2 newPos = ((Vec2)(State.instance.occupancy.findSpaceAt(this.posX, this.posY, ((int)(-range)), ((int)(x)), ((int)(y)))));
				State.instance.random = (State.instance.random * 9301 + 49297 & 134217727) % 233280;
				newPos.x += -2 + State.instance.random * 4 / 233280;
				State.instance.random = (State.instance.random * 9301 + 49297 & 134217727) % 233280;
				newPos.y += -2 + State.instance.random * 4 / 233280;
				this.moveTo(((int)(newPos.x)), ((int)(newPos.y)));
			}
			else
			{
				this.moveTo(((int)(x)), ((int)(y)));
			}
		}

		/// <summary>
		/// A squad with no deploy position cannot retreat, so the unit is killed instead; otherwise
		/// it heads back to the deploy point with halved travel time.
		/// </summary>
		public virtual void orderRetreat()
		{
			if (((int)(this.health)) <= 0)
			{
				return;
			}

			if (this.squad.deployPos == null)
			{
				this.changeHealth(((int)(-this.health)));
				return;
			}

			this.retreating = true;
			// A unit that was never deployed and is still inactive is placed at its interpolated
			// point on the current leg and counted as retreated at once.
			if ((this.state.Equals(UnitState.INACTIVE)) && !(this.deployed))
			{
				this.posY = (this.subGoalStartY * (this.subGoalEndAt - State.instance.time) + this.subGoalEndY * (State.instance.time - this.subGoalStartAt)) / (this.subGoalEndAt - this.subGoalStartAt);
				this.posX = (this.subGoalStartX * (this.subGoalEndAt - State.instance.time) + this.subGoalEndX * (State.instance.time - this.subGoalStartAt)) / (this.subGoalEndAt - this.subGoalStartAt);
				this.targetReached();
			}
			else
			{
				// Range 0 means walking to the exact deploy point; arriving there calls
				// targetReached, which marks the unit RETREATED.
				this.orderTargetPos(this.squad.deployPos.x, this.squad.deployPos.y, 0);
			}
		}
		
		/// <summary>
		/// Does nothing for INACTIVE, so repeated calls are harmless. exitState runs before the
		/// state is overwritten so attack exit events still fire.
		/// </summary>
		public override void deactivate()
		{
			if ((this.state.Equals(UnitState.INACTIVE)))
			{
				return;
			}

			this.exitState();
			this.cancelTarget();
			this.cancelSubGoal();
			this.cancelTargetPos();
			this.state = UnitState.INACTIVE;
		}

		/// <summary>
		/// Heal sources are counted so overlapping heals show one Heal state, entered on the first
		/// source and left with the last (unapplyHeal).
		/// </summary>
		public virtual void applyHeal()
		{
			healCount++;
			if (healCount == 1 && State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitEnterEffectState(this.id, EffectState.Heal);
			}
		}

		public virtual void unapplyHeal()
		{
			healCount--;
			if (healCount == 0 && State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitLeaveEffectState(this.id, EffectState.Heal);
			}
		}

		/// <summary>
		/// Moving units give up their reserved point and report a stop; attacking units switch to
		/// the matching wait state. The stun state event is sent in every case.
		/// </summary>
		public virtual void enterStun()
		{
			switch (this.state._hx_index)
			{
				case 2:
				case 3:
				{
					if (this.targetPosOccupied)
					{
						State.instance.occupancy.releasePoint(this.targetPosX, this.targetPosY, this.def.cellSize);
						this.targetPosOccupied = false;
					}

					if (State.instance.eventHandler != null)
					{
						State.instance.eventHandler.UnitStop(this.id, new Vec2f((object)(this.posX / 8d), (object)(this.posY / 8d)));
					}
				}

				break;
				case 6:
				{
					this.state = UnitState.ATTACK_WAIT;
				}

				break;
				case 7:
				{
					this.state = UnitState.ATTACK_UNIT_WAIT;
				}

				break;
				default:
				{
				}

				break;
			}

			if (State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitEnterEffectState(this.id, EffectState.Stun);
			}
		}

		/// <summary>
		/// The shooter's next shot is reset to now, then moving units re-path because moveTo and
		/// updateTarget skipped reservations and legs while stunned.
		/// </summary>
		public virtual void leaveStun()
		{
			this.shooter.resetNextShot(((int)(State.instance.time)));
			if ((this.state.Equals(UnitState.APPROACH)) || (this.state.Equals(UnitState.APPROACH_UNIT)))
			{
				if (this.target != null)
				{
					this.updateTargetPos();
				}
				else
				{
					this.moveTo(((int)(this.targetPosX)), ((int)(this.targetPosY)));
				}
			}

			if (State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitLeaveEffectState(this.id, EffectState.Stun);
			}
		}

		/// <summary>
		/// A null argument counts as applying. Overlapping smoke sources are counted, and the enter
		/// and leave hooks run only on the 0 to 1 and 1 to 0 transitions.
		/// </summary>
		public virtual void smoke(object apply)
		{
			if (apply == null || haxe.lang.Runtime.toBool(apply))
			{
				this.smokeCount++;
				if (((int)(this.smokeCount)) == 1)
				{
					this.enterSmoke();
				}
			}
			else
			{
				this.smokeCount--;
				if (((int)(this.smokeCount)) == 0)
				{
					this.leaveSmoke();
				}
			}
		}

		public virtual void enterSmoke()
		{
			if (State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitEnterEffectState(this.id, EffectState.Smoke);
			}
		}

		public virtual void leaveSmoke()
		{
			if (State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitLeaveEffectState(this.id, EffectState.Smoke);
			}
		}

		/// <summary>
		/// Same counting as smoke; enrage changes move speed, shot speed and the attack-increase
		/// state through the hooks below.
		/// </summary>
		public virtual void enrage(object apply)
		{
			if (apply == null || haxe.lang.Runtime.toBool(apply))
			{
				this.enrageCount++;
				if (((int)(this.enrageCount)) == 1)
				{
					this.enterEnrage();
				}
			}
			else
			{
				this.enrageCount--;
				if (((int)(this.enrageCount)) == 0)
				{
					this.leaveEnrage();
				}
			}
		}

		/// <summary>
		/// After the speed recompute, a moving unit re-issues its move so the remaining leg is
		/// timed with the new move speed.
		/// </summary>
		public virtual void enterEnrage()
		{
			if (State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitEnterEffectState(this.id, EffectState.Enrage);
			}

			this.recalculateMoveSpeedup();
			this.recalculateShotSpeedup();
			this.recalculateAttackIncrease();
			if ((this.state.Equals(UnitState.APPROACH)) || (this.state.Equals(UnitState.APPROACH_UNIT)))
			{
				this.moveTo(((int)(this.targetPosX)), ((int)(this.targetPosY)));
			}
		}

		/// <summary>
		/// Undoes enrage the same way: recompute without the enrage bonus and re-time any current
		/// move.
		/// </summary>
		public virtual void leaveEnrage()
		{
			if (State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitLeaveEffectState(this.id, EffectState.Enrage);
			}

			this.recalculateMoveSpeedup();
			this.recalculateShotSpeedup();
			this.recalculateAttackIncrease();
			if ((this.state.Equals(UnitState.APPROACH)) || (this.state.Equals(UnitState.APPROACH_UNIT)))
			{
				this.moveTo(((int)(this.targetPosX)), ((int)(this.targetPosY)));
			}
		}

		/// <summary>
		/// burnCount counts every application and drives the Burn state. burnDotMap counts
		/// applications per source id, and val is added to burnDot only for the first application
		/// of an id, e.g. id 5 with val 10 applied twice leaves burnDot at 10.
		/// </summary>
		public virtual void applyBurn(int id, int val)
		{
			this.burnCount++;
			if (((int)(this.burnCount)) == 1)
			{
				this.enterBurn();
			}

			if (this.burnDotMap.exists((object)id))
			{
				haxe.IMap burnMap = this.burnDotMap;
				burnMap.@set((object)id, (object)haxe.lang.Runtime.toInt(haxe.lang.Runtime.plus(burnMap.@get((object)id), (object)1)));
			}
			else
			{
				this.burnDotMap.@set((object)id, (object)1);
				this.burnDot += ((int)(val));
			}
		}

		/// <summary>
		/// Each removal decrements the id's count; the id's val is subtracted only when its count
		/// reaches 0, and burnDot never goes below 0. Unknown ids still lower burnCount.
		/// </summary>
		public virtual void unapplyBurn(int id, int val)
		{
			this.burnCount--;
			if (((int)(this.burnCount)) == 0)
			{
				this.leaveBurn();
			}

			if (this.burnDotMap.exists((object)id))
			{
				haxe.IMap burnMap = this.burnDotMap;
				int rc = haxe.lang.Runtime.toInt(burnMap.@get((object)id)) - 1;
				burnMap.@set((object)id, (object)rc);
				if (((int)(rc)) <= 0)
				{
					this.burnDotMap.@remove((object)id);
					this.burnDot -= ((int)(val));
					if (((int)(this.burnDot)) <= 0)
					{
						this.burnDot = ((int)(0));
					}
				}
			}
		}

		/// <summary>
		/// Count is 1 for enrage plus 1 if any berserk entry has stacks (the loop stops at the
		/// first), so 0..2; events fire only when it moves between 0 and above 0.
		/// </summary>
		public virtual void recalculateAttackIncrease()
		{
			int prevCount = ((int)(this.attackIncreaseCount));
			int count = 0;
			if (((int)(this.enrageCount)) > 0)
			{
				count = ((int)(1));
			}

			if (this.berserk != null)
			{
				Array a = this.berserk;
				int i = 0;
				while (i < a.length)
				{
					BerserkInstance berserkInstance = ((BerserkInstance)(a.__get(i++)));
					if (((int)(berserkInstance.count)) > 0)
					{
						count++;
						break;
					}
				}
			}

			if (((int)(count)) != ((int)(prevCount)))
			{
				this.attackIncreaseCount = ((int)(count));
				if (State.instance.eventHandler != null)
				{
					if (((int)(prevCount)) == 0 && ((int)(count)) > 0)
					{
						State.instance.eventHandler.UnitEnterEffectState(this.id, EffectState.AttackIncrease);
					}
					else if (((int)(prevCount)) > 0 && ((int)(count)) == 0)
					{
						State.instance.eventHandler.UnitLeaveEffectState(this.id, EffectState.AttackIncrease);
					}
				}
			}
		}

		/// <summary>
		/// Count is 1 while the slow has a positive shot speed penalty, else 0, with enter and
		/// leave events on change.
		/// </summary>
		public virtual void recalculateAttackDecrease()
		{
			int prevCount = ((int)(this.attackDecreaseCount));
			int count = 0;
			if (this.damageAttackSlow != null && ((int)(this.damageAttackSlow.shotSpeedupPenalty)) > 0)
			{
				count = ((int)(1));
			}

			if (((int)(count)) != ((int)(prevCount)))
			{
				this.attackDecreaseCount = ((int)(count));
				if (State.instance.eventHandler != null)
				{
					if (((int)(prevCount)) == 0 && ((int)(count)) > 0)
					{
						State.instance.eventHandler.UnitEnterEffectState(this.id, EffectState.AttackDecrease);
					}
					else if (((int)(prevCount)) > 0 && ((int)(count)) == 0)
					{
						State.instance.eventHandler.UnitLeaveEffectState(this.id, EffectState.AttackDecrease);
					}
				}
			}
		}
		
		/// <summary>
		/// Burn only changes the displayed state; the damage itself is burnDot, applied in update.
		/// </summary>
		public virtual void enterBurn()
		{
			if (State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitEnterEffectState(this.id, EffectState.Burn);
			}
		}

		public virtual void leaveBurn()
		{
			if (State.instance.eventHandler != null)
			{
				State.instance.eventHandler.UnitLeaveEffectState(this.id, EffectState.Burn);
			}
		}

		/// <summary>
		/// The armor callbacks use the event handler without a null check; the constructor sets
		/// armor.handler to this unit only when State.instance.eventHandler is non-null.
		/// </summary>
		public virtual void armorBonusGained()
		{
			State.instance.eventHandler.UnitEnterEffectState(this.id, EffectState.ArmorIncrease);
		}

		public virtual void armorBonusLost()
		{
			State.instance.eventHandler.UnitLeaveEffectState(this.id, EffectState.ArmorIncrease);
		}

		public virtual void armorPenaltyGained()
		{
			State.instance.eventHandler.UnitEnterEffectState(this.id, EffectState.ArmorDecrease);
		}

		public virtual void armorPenaltyLost()
		{
			State.instance.eventHandler.UnitLeaveEffectState(this.id, EffectState.ArmorDecrease);
		}

		/// <summary>
		/// Reflective setter for the numeric fields, keyed by the field name's hash; unknown hashes
		/// go to the base class.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties)
		{
			switch (hash)
			{
				case 529547642:
				{
					this.burnDot = ((int)(value));
					return value;
				}

				case 1104781824:
				{
					this.burnCount = ((int)(value));
					return value;
				}

				case 236765305:
				{
					this.enrageCount = ((int)(value));
					return value;
				}

				case 540136160:
				{
					this.smokeCount = ((int)(value));
					return value;
				}

				case 280451719:
				{
					this.healCount = ((int)(value));
					return value;
				}

				case 684704356:
				{
					this.orgTargetY = ((int)(value));
					return value;
				}

				case 684704355:
				{
					this.orgTargetX = ((int)(value));
					return value;
				}

				case 2015077392:
				{
					this.nextScan = ((int)(value));
					return value;
				}

				case 1810603172:
				{
					this.nextIdleTick = ((int)(value));
					return value;
				}

				case 1286136489:
				{
					this.attackDecreaseCount = ((int)(value));
					return value;
				}

				case 2032545989:
				{
					this.attackIncreaseCount = ((int)(value));
					return value;
				}

				case 1171997355:
				{
					this.medkitArmorUpdateTime = ((int)(value));
					return value;
				}

				case 285047921:
				{
					this.subGoalEndY = ((int)(value));
					return value;
				}

				case 285047920:
				{
					this.subGoalEndX = ((int)(value));
					return value;
				}

				case 1288655355:
				{
					this.subGoalEndAt = ((int)(value));
					return value;
				}

				case 1948810442:
				{
					this.subGoalStartY = ((int)(value));
					return value;
				}

				case 1948810441:
				{
					this.subGoalStartX = ((int)(value));
					return value;
				}

				case 793026434:
				{
					this.subGoalStartAt = ((int)(value));
					return value;
				}

				case 613228598:
				{
					this.targetPosY = ((int)(value));
					return value;
				}

				case 613228597:
				{
					this.targetPosX = ((int)(value));
					return value;
				}

				case 958424721:
				{
					this.moveSpeedup = ((int)(value));
					return value;
				}

				case 2097555612:
				{
					this.health = ((int)(value));
					return value;
				}

				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
			}
		}

		/// <summary>
		/// Reflective setter for all fields by hash; numbers and booleans are converted with the
		/// runtime helpers, objects are cast.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			switch (hash)
			{
				case 1110255938:
				{
					this.burnDotMap = ((haxe.IMap)(value));
					return value;
				}

				case 529547642:
				{
					this.burnDot = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 1104781824:
				{
					this.burnCount = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 236765305:
				{
					this.enrageCount = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 540136160:
				{
					this.smokeCount = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 280451719:
				{
					this.healCount = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 684704356:
				{
					this.orgTargetY = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 684704355:
				{
					this.orgTargetX = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 2015077392:
				{
					this.nextScan = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 1810603172:
				{
					this.nextIdleTick = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 10901062:
				{
					this.deployed = haxe.lang.Runtime.toBool(value);
					return value;
				}

				case 776725698:
				{
					this.effects = ((evtedor.battle.effects.TemporaryEffects)(value));
					return value;
				}

				case 508766257:
				{
					this.defenderPos = ((Vec2)(value));
					return value;
				}

				case 1995688767:
				{
					this.damageChanceEffects = ((Array)(value));
					return value;
				}

				case 1281094970:
				{
					this.stun = ((evtedor.battle.components.Stun)(value));
					return value;
				}

				case 1987268620:
				{
					this.shooter = ((Shooter)(value));
					return value;
				}

				case 1286136489:
				{
					this.attackDecreaseCount = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 2032545989:
				{
					this.attackIncreaseCount = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 1387850235:
				{
					this.retreating = haxe.lang.Runtime.toBool(value);
					return value;
				}

				case 1171997355:
				{
					this.medkitArmorUpdateTime = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 115855199:
				{
					this.damageMissChance = ((DamageMissChance)(value));
					return value;
				}

				case 1557569336:
				{
					this.damageAttackSlow = ((DamageAttackSlow)(value));
					return value;
				}

				case 1001164172:
				{
					this.resurrections = ((Array)(value));
					return value;
				}

				case 623043091:
				{
					this.militia = ((Array)(value));
					return value;
				}

				case 1027709338:
				{
					this.berserk = ((Array)(value));
					return value;
				}

				case 285940948:
				{
					this.hasCrit = haxe.lang.Runtime.toBool(value);
					return value;
				}

				case 285047921:
				{
					this.subGoalEndY = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 285047920:
				{
					this.subGoalEndX = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 1288655355:
				{
					this.subGoalEndAt = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 1948810442:
				{
					this.subGoalStartY = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 1948810441:
				{
					this.subGoalStartX = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 793026434:
				{
					this.subGoalStartAt = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 984029956:
				{
					this.subGoalObj = ((MapObject)(value));
					return value;
				}

				case 613228598:
				{
					this.targetPosY = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 613228597:
				{
					this.targetPosX = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 744352833:
				{
					this.targetPosOccupied = haxe.lang.Runtime.toBool(value);
					return value;
				}

				case 1784994716:
				{
					this.forceTarget = haxe.lang.Runtime.toBool(value);
					return value;
				}

				case 316935101:
				{
					this.targetFlare = ((Flare)(value));
					return value;
				}

				case 116192081:
				{
					this.target = ((Entity)(value));
					return value;
				}

				case 4995525:
				{
					this.def = ((UnitDef)(value));
					return value;
				}

				case 67859999:
				{
					this.stats = ((UnitStats)(value));
					return value;
				}

				case 958424721:
				{
					this.moveSpeedup = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 629911167:
				{
					this.armor = ((Armor)(value));
					return value;
				}

				case 2097555612:
				{
					this.health = haxe.lang.Runtime.toInt(value);
					return value;
				}

				case 67859985:
				{
					this.state = ((UnitState)(value));
					return value;
				}

				case 35581626:
				{
					this.squad = ((Squad)(value));
					return value;
				}

				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
			}
		}

		/// <summary>
		/// Reflective getter by hash: fields return their value and methods return a closure bound
		/// to this unit; unknown hashes go to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 2013960910:
				{
					return new haxe.lang.Closure(this, "armorPenaltyLost", 2013960910);
				}

				case 1845241352:
				{
					return new haxe.lang.Closure(this, "armorPenaltyGained", 1845241352);
				}

				case 305947044:
				{
					return new haxe.lang.Closure(this, "armorBonusLost", 305947044);
				}

				case 1296944734:
				{
					return new haxe.lang.Closure(this, "armorBonusGained", 1296944734);
				}

				case 1374665958:
				{
					return new haxe.lang.Closure(this, "leaveBurn", 1374665958);
				}

				case 1448614279:
				{
					return new haxe.lang.Closure(this, "enterBurn", 1448614279);
				}

				case 2042877689:
				{
					return new haxe.lang.Closure(this, "recalculateAttackDecrease", 2042877689);
				}

				case 234962525:
				{
					return new haxe.lang.Closure(this, "recalculateAttackIncrease", 234962525);
				}

				case 815111012:
				{
					return new haxe.lang.Closure(this, "unapplyBurn", 815111012);
				}

				case 720311517:
				{
					return new haxe.lang.Closure(this, "applyBurn", 720311517);
				}

				case 1110255938:
				{
					return this.burnDotMap;
				}

				case 529547642:
				{
					return ((int)(this.burnDot));
				}

				case 1104781824:
				{
					return ((int)(this.burnCount));
				}

				case 641713357:
				{
					return new haxe.lang.Closure(this, "leaveEnrage", 641713357);
				}

				case 1525762990:
				{
					return new haxe.lang.Closure(this, "enterEnrage", 1525762990);
				}

				case 63146102:
				{
					return new haxe.lang.Closure(this, "enrage", 63146102);
				}

				case 236765305:
				{
					return ((int)(this.enrageCount));
				}

				case 609839864:
				{
					return new haxe.lang.Closure(this, "leaveSmoke", 609839864);
				}

				case 2067929911:
				{
					return new haxe.lang.Closure(this, "enterSmoke", 2067929911);
				}

				case 2138410863:
				{
					return new haxe.lang.Closure(this, "smoke", 2138410863);
				}

				case 540136160:
				{
					return ((int)(this.smokeCount));
				}

				case 1563139537:
				{
					return new haxe.lang.Closure(this, "leaveStun", 1563139537);
				}

				case 1637087858:
				{
					return new haxe.lang.Closure(this, "enterStun", 1637087858);
				}

				case 880848957:
				{
					return new haxe.lang.Closure(this, "unapplyHeal", 880848957);
				}

				case 786049462:
				{
					return new haxe.lang.Closure(this, "applyHeal", 786049462);
				}

				case 280451719:
				{
					return ((int)(this.healCount));
				}

				case 1006722100:
				{
					return new haxe.lang.Closure(this, "deactivate", 1006722100);
				}

				case 2112253529:
				{
					return new haxe.lang.Closure(this, "orderRetreat", 2112253529);
				}

				case 731297877:
				{
					return new haxe.lang.Closure(this, "orderTargetPos", 731297877);
				}

				case 731245240:
				{
					return new haxe.lang.Closure(this, "orderTargetObj", 731245240);
				}

				case 1223343593:
				{
					return new haxe.lang.Closure(this, "cancelTargetPos", 1223343593);
				}

				case 952048506:
				{
					return new haxe.lang.Closure(this, "updateTargetPos", 952048506);
				}

				case 684704356:
				{
					return ((int)(this.orgTargetY));
				}

				case 684704355:
				{
					return ((int)(this.orgTargetX));
				}

				case 1277144171:
				{
					return new haxe.lang.Closure(this, "cancelTarget", 1277144171);
				}

				case 86480780:
				{
					return new haxe.lang.Closure(this, "refreshTarget", 86480780);
				}

				case 1132038093:
				{
					return new haxe.lang.Closure(this, "_refreshTarget", 1132038093);
				}

				case 2015077392:
				{
					return ((int)(this.nextScan));
				}

				case 112237114:
				{
					return new haxe.lang.Closure(this, "updateTarget", 112237114);
				}

				case 342858064:
				{
					return new haxe.lang.Closure(this, "isTargetingObj", 342858064);
				}

				case 262363376:
				{
					return new haxe.lang.Closure(this, "selectDefenderTarget", 262363376);
				}

				case 1950860162:
				{
					return new haxe.lang.Closure(this, "selectAttackerTarget", 1950860162);
				}

				case 1314504772:
				{
					return new haxe.lang.Closure(this, "makeSplashDamage", 1314504772);
				}

				case 220211289:
				{
					return new haxe.lang.Closure(this, "splashDamageUnits", 220211289);
				}

				case 1874917020:
				{
					return new haxe.lang.Closure(this, "shotDone", 1874917020);
				}

				case 2025777187:
				{
					return new haxe.lang.Closure(this, "damageMultipleTargets", 2025777187);
				}

				case 1996518688:
				{
					return new haxe.lang.Closure(this, "damageTarget", 1996518688);
				}

				case 641525571:
				{
					return new haxe.lang.Closure(this, "recalculateMissChance", 641525571);
				}

				case 469527789:
				{
					return new haxe.lang.Closure(this, "applyDamageMissChance", 469527789);
				}

				case 1911241926:
				{
					return new haxe.lang.Closure(this, "applyDamageAttackSlow", 1911241926);
				}

				case 480123551:
				{
					return new haxe.lang.Closure(this, "applyEffect", 480123551);
				}

				case 1400943935:
				{
					return new haxe.lang.Closure(this, "makeShotAtUnit", 1400943935);
				}

				case 1123076616:
				{
					return new haxe.lang.Closure(this, "makeShot", 1123076616);
				}

				case 161981018:
				{
					return new haxe.lang.Closure(this, "getDamageInstance", 161981018);
				}

				case 546935174:
				{
					return new haxe.lang.Closure(this, "exitAttack", 546935174);
				}

				case 1278321974:
				{
					return new haxe.lang.Closure(this, "afterShot", 1278321974);
				}

				case 1214010108:
				{
					return new haxe.lang.Closure(this, "miss", 1214010108);
				}

				case 2082963935:
				{
					return new haxe.lang.Closure(this, "shoot", 2082963935);
				}

				case 276799290:
				{
					return new haxe.lang.Closure(this, "burstEnded", 276799290);
				}

				case 1641189249:
				{
					return new haxe.lang.Closure(this, "burstStarted", 1641189249);
				}

				case 1371293141:
				{
					return new haxe.lang.Closure(this, "updateAttackUnit", 1371293141);
				}

				case 1607705265:
				{
					return new haxe.lang.Closure(this, "updateAttack", 1607705265);
				}

				case 1676139242:
				{
					return new haxe.lang.Closure(this, "updateAttackUnitWait", 1676139242);
				}

				case 1392825798:
				{
					return new haxe.lang.Closure(this, "updateAttackWait", 1392825798);
				}

				case 926793472:
				{
					return new haxe.lang.Closure(this, "enterAttack", 926793472);
				}

				case 1018742270:
				{
					return new haxe.lang.Closure(this, "recalculateMoveSpeedup", 1018742270);
				}

				case 356569909:
				{
					return new haxe.lang.Closure(this, "recalculateShotSpeedup", 356569909);
				}

				case 285172661:
				{
					return new haxe.lang.Closure(this, "updateApproachUnit", 285172661);
				}

				case 1207586961:
				{
					return new haxe.lang.Closure(this, "updateApproach", 1207586961);
				}

				case 1667194528:
				{
					return new haxe.lang.Closure(this, "enterApproach", 1667194528);
				}

				case 2120782269:
				{
					return new haxe.lang.Closure(this, "updateIdle", 2120782269);
				}

				case 1810603172:
				{
					return ((int)(this.nextIdleTick));
				}

				case 963029825:
				{
					return new haxe.lang.Closure(this, "targetReached", 963029825);
				}

				case 265314835:
				{
					return new haxe.lang.Closure(this, "exitState", 265314835);
				}

				case 117802505:
				{
					return new haxe.lang.Closure(this, "update", 117802505);
				}

				case 1503419481:
				{
					return new haxe.lang.Closure(this, "cancelSubGoal", 1503419481);
				}

				case 1909964039:
				{
					return new haxe.lang.Closure(this, "moveToSubgoal", 1909964039);
				}

				case 1574667178:
				{
					return new haxe.lang.Closure(this, "updateSubGoal", 1574667178);
				}

				case 2086768671:
				{
					return new haxe.lang.Closure(this, "subGoalReached", 2086768671);
				}

				case 895580248:
				{
					return new haxe.lang.Closure(this, "updateMovement", 895580248);
				}

				case 1286394604:
				{
					return new haxe.lang.Closure(this, "moveTo", 1286394604);
				}

				case 660847585:
				{
					return new haxe.lang.Closure(this, "explode", 660847585);
				}

				case 1050773078:
				{
					return new haxe.lang.Closure(this, "doResurrect", 1050773078);
				}

				case 1705166689:
				{
					return new haxe.lang.Closure(this, "resurrect", 1705166689);
				}

				case 1524463896:
				{
					return new haxe.lang.Closure(this, "spawnMilitia", 1524463896);
				}

				case 313104939:
				{
					return new haxe.lang.Closure(this, "checkMilitia", 313104939);
				}

				case 1681121836:
				{
					return new haxe.lang.Closure(this, "changeHealth", 1681121836);
				}

				case 834513942:
				{
					return new haxe.lang.Closure(this, "takeDamage", 834513942);
				}

				case 10893050:
				{
					return new haxe.lang.Closure(this, "deployAt", 10893050);
				}

				case 10901062:
				{
					return ((bool)(this.deployed));
				}

				case 49846957:
				{
					return new haxe.lang.Closure(this, "createEffect", 49846957);
				}

				case 776725698:
				{
					return this.effects;
				}

				case 508766257:
				{
					return this.defenderPos;
				}

				case 1462938046:
				{
					return new haxe.lang.Closure(this, "getRelativeHealth", 1462938046);
				}

				case 1995688767:
				{
					return this.damageChanceEffects;
				}

				case 1281094970:
				{
					return this.stun;
				}

				case 1987268620:
				{
					return this.shooter;
				}

				case 1286136489:
				{
					return ((int)(this.attackDecreaseCount));
				}

				case 2032545989:
				{
					return ((int)(this.attackIncreaseCount));
				}

				case 1387850235:
				{
					return ((bool)(this.retreating));
				}

				case 1171997355:
				{
					return ((int)(this.medkitArmorUpdateTime));
				}

				case 115855199:
				{
					return this.damageMissChance;
				}

				case 1557569336:
				{
					return this.damageAttackSlow;
				}

				case 1001164172:
				{
					return this.resurrections;
				}

				case 623043091:
				{
					return this.militia;
				}

				case 1027709338:
				{
					return this.berserk;
				}

				case 285940948:
				{
					return ((bool)(this.hasCrit));
				}

				case 285047921:
				{
					return ((int)(this.subGoalEndY));
				}

				case 285047920:
				{
					return ((int)(this.subGoalEndX));
				}

				case 1288655355:
				{
					return ((int)(this.subGoalEndAt));
				}

				case 1948810442:
				{
					return ((int)(this.subGoalStartY));
				}

				case 1948810441:
				{
					return ((int)(this.subGoalStartX));
				}

				case 793026434:
				{
					return ((int)(this.subGoalStartAt));
				}

				case 984029956:
				{
					return this.subGoalObj;
				}

				case 613228598:
				{
					return ((int)(this.targetPosY));
				}

				case 613228597:
				{
					return ((int)(this.targetPosX));
				}

				case 744352833:
				{
					return ((bool)(this.targetPosOccupied));
				}

				case 1784994716:
				{
					return ((bool)(this.forceTarget));
				}

				case 316935101:
				{
					return this.targetFlare;
				}

				case 116192081:
				{
					return this.target;
				}

				case 4995525:
				{
					return this.def;
				}

				case 67859999:
				{
					return this.stats;
				}

				case 958424721:
				{
					return ((int)(this.moveSpeedup));
				}

				case 629911167:
				{
					return this.armor;
				}

				case 2097555612:
				{
					return ((int)(this.health));
				}

				case 67859985:
				{
					return this.state;
				}

				case 35581626:
				{
					return this.squad;
				}

				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
			}
		}

		/// <summary>
		/// Numeric reflective getter for the int fields, returned as double.
		/// </summary>
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
		{
			switch (hash)
			{
				case 529547642:
				{
					return ((int)(this.burnDot));
				}

				case 1104781824:
				{
					return ((int)(this.burnCount));
				}

				case 236765305:
				{
					return ((int)(this.enrageCount));
				}

				case 540136160:
				{
					return ((int)(this.smokeCount));
				}

				case 280451719:
				{
					return ((int)(this.healCount));
				}

				case 684704356:
				{
					return ((int)(this.orgTargetY));
				}

				case 684704355:
				{
					return ((int)(this.orgTargetX));
				}

				case 2015077392:
				{
					return ((int)(this.nextScan));
				}

				case 1810603172:
				{
					return ((int)(this.nextIdleTick));
				}

				case 1286136489:
				{
					return ((int)(this.attackDecreaseCount));
				}

				case 2032545989:
				{
					return ((int)(this.attackIncreaseCount));
				}

				case 1171997355:
				{
					return ((int)(this.medkitArmorUpdateTime));
				}

				case 285047921:
				{
					return ((int)(this.subGoalEndY));
				}

				case 285047920:
				{
					return ((int)(this.subGoalEndX));
				}

				case 1288655355:
				{
					return ((int)(this.subGoalEndAt));
				}

				case 1948810442:
				{
					return ((int)(this.subGoalStartY));
				}

				case 1948810441:
				{
					return ((int)(this.subGoalStartX));
				}

				case 793026434:
				{
					return ((int)(this.subGoalStartAt));
				}

				case 613228598:
				{
					return ((int)(this.targetPosY));
				}

				case 613228597:
				{
					return ((int)(this.targetPosX));
				}

				case 958424721:
				{
					return ((int)(this.moveSpeedup));
				}

				case 2097555612:
				{
					return ((int)(this.health));
				}

				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
			}
		}

		/// <summary>
		/// Reflective method call by hash; arguments arrive boxed in dynargs and are converted to
		/// the parameter types.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				// update and deactivate, both overrides of Entity members, are routed through the
				// runtime's slower by-name call instead of a direct call.
				case 117802505:
				case 1006722100:
				{
					return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
				}

				case 2013960910:
				{
					this.armorPenaltyLost();
					break;
				}

				case 1845241352:
				{
					this.armorPenaltyGained();
					break;
				}

				case 305947044:
				{
					this.armorBonusLost();
					break;
				}

				case 1296944734:
				{
					this.armorBonusGained();
					break;
				}

				case 1374665958:
				{
					this.leaveBurn();
					break;
				}

				case 1448614279:
				{
					this.enterBurn();
					break;
				}

				case 2042877689:
				{
					this.recalculateAttackDecrease();
					break;
				}

				case 234962525:
				{
					this.recalculateAttackIncrease();
					break;
				}

				case 815111012:
				{
					this.unapplyBurn(haxe.lang.Runtime.toInt(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]));
					break;
				}

				case 720311517:
				{
					this.applyBurn(haxe.lang.Runtime.toInt(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]));
					break;
				}

				case 641713357:
				{
					this.leaveEnrage();
					break;
				}

				case 1525762990:
				{
					this.enterEnrage();
					break;
				}

				case 63146102:
				{
					this.enrage(dynargs[0]);
					break;
				}

				case 609839864:
				{
					this.leaveSmoke();
					break;
				}

				case 2067929911:
				{
					this.enterSmoke();
					break;
				}

				case 2138410863:
				{
					this.smoke(dynargs[0]);
					break;
				}

				case 1563139537:
				{
					this.leaveStun();
					break;
				}

				case 1637087858:
				{
					this.enterStun();
					break;
				}

				case 880848957:
				{
					this.unapplyHeal();
					break;
				}

				case 786049462:
				{
					this.applyHeal();
					break;
				}

				case 2112253529:
				{
					this.orderRetreat();
					break;
				}

				case 731297877:
				{
					this.orderTargetPos(haxe.lang.Runtime.toInt(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]), haxe.lang.Runtime.toInt(dynargs[2]));
					break;
				}

				case 731245240:
				{
					this.orderTargetObj(((Entity)(dynargs[0])));
					break;
				}

				case 1223343593:
				{
					this.cancelTargetPos();
					break;
				}

				case 952048506:
				{
					this.updateTargetPos();
					break;
				}

				case 1277144171:
				{
					this.cancelTarget();
					break;
				}

				case 86480780:
				{
					return this.refreshTarget();
				}

				case 1132038093:
				{
					return this._refreshTarget();
				}

				case 112237114:
				{
					this.updateTarget(((Entity)(dynargs[0])));
					break;
				}

				case 342858064:
				{
					return this.isTargetingObj(((Entity)(dynargs[0])));
				}

				case 262363376:
				{
					return this.selectDefenderTarget();
				}

				case 1950860162:
				{
					return this.selectAttackerTarget();
				}

				case 1314504772:
				{
					this.makeSplashDamage(haxe.lang.Runtime.toInt(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]), haxe.lang.Runtime.toInt(dynargs[2]), haxe.lang.Runtime.toInt(dynargs[3]), ((SplashStats)(dynargs[4])));
					break;
				}

				case 220211289:
				{
					return this.splashDamageUnits(((UnitCollection)(dynargs[0])), haxe.lang.Runtime.toInt(dynargs[1]), haxe.lang.Runtime.toInt(dynargs[2]), haxe.lang.Runtime.toInt(dynargs[3]), haxe.lang.Runtime.toInt(dynargs[4]), haxe.lang.Runtime.toInt(dynargs[5]), haxe.lang.Runtime.toInt(dynargs[6]));
				}

				case 1874917020:
				{
					this.shotDone(haxe.lang.Runtime.toInt(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]), haxe.lang.Runtime.toInt(dynargs[2]), haxe.lang.Runtime.toInt(dynargs[3]), haxe.lang.Runtime.toInt(dynargs[4]));
					break;
				}

				case 2025777187:
				{
					return this.damageMultipleTargets(((Array)(dynargs[0])), haxe.lang.Runtime.toInt(dynargs[1]));
				}

				case 1996518688:
				{
					return this.damageTarget(((Target)(dynargs[0])), haxe.lang.Runtime.toInt(dynargs[1]));
				}

				case 641525571:
				{
					this.recalculateMissChance();
					break;
				}

				case 469527789:
				{
					this.applyDamageMissChance(haxe.lang.Runtime.toInt(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]), haxe.lang.Runtime.toInt(dynargs[2]));
					break;
				}

				case 1911241926:
				{
					this.applyDamageAttackSlow(haxe.lang.Runtime.toInt(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]), haxe.lang.Runtime.toInt(dynargs[2]));
					break;
				}

				case 480123551:
				{
					this.applyEffect(((evtedor.battle.effects.Effect)(dynargs[0])));
					break;
				}

				case 1400943935:
				{
					this.makeShotAtUnit(((Unit)(dynargs[0])));
					break;
				}

				case 1123076616:
				{
					this.makeShot(((Building)(dynargs[0])));
					break;
				}

				case 161981018:
				{
					return this.getDamageInstance();
				}

				case 546935174:
				{
					this.exitAttack();
					break;
				}

				case 1278321974:
				{
					this.afterShot();
					break;
				}

				case 1214010108:
				{
					this.miss();
					break;
				}

				case 2082963935:
				{
					this.shoot();
					break;
				}

				case 276799290:
				{
					this.burstEnded();
					break;
				}

				case 1641189249:
				{
					this.burstStarted();
					break;
				}

				case 1371293141:
				{
					this.updateAttackUnit();
					break;
				}

				case 1607705265:
				{
					this.updateAttack();
					break;
				}

				case 1676139242:
				{
					this.updateAttackUnitWait();
					break;
				}

				case 1392825798:
				{
					this.updateAttackWait();
					break;
				}

				case 926793472:
				{
					this.enterAttack();
					break;
				}

				case 1018742270:
				{
					this.recalculateMoveSpeedup();
					break;
				}

				case 356569909:
				{
					this.recalculateShotSpeedup();
					break;
				}

				case 285172661:
				{
					this.updateApproachUnit();
					break;
				}

				case 1207586961:
				{
					this.updateApproach();
					break;
				}

				case 1667194528:
				{
					this.enterApproach(((Entity)(dynargs[0])));
					break;
				}

				case 2120782269:
				{
					this.updateIdle();
					break;
				}

				case 963029825:
				{
					this.targetReached();
					break;
				}

				case 265314835:
				{
					this.exitState();
					break;
				}

				case 1503419481:
				{
					this.cancelSubGoal();
					break;
				}

				case 1909964039:
				{
					this.moveToSubgoal(haxe.lang.Runtime.toInt(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]), haxe.lang.Runtime.toInt(dynargs[2]), ((MapObject)(dynargs[3])));
					break;
				}

				case 1574667178:
				{
					this.updateSubGoal();
					break;
				}

				case 2086768671:
				{
					this.subGoalReached();
					break;
				}

				case 895580248:
				{
					this.updateMovement();
					break;
				}

				case 1286394604:
				{
					this.moveTo(haxe.lang.Runtime.toInt(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]));
					break;
				}

				case 660847585:
				{
					this.explode();
					break;
				}

				case 1050773078:
				{
					this.doResurrect(haxe.lang.Runtime.toInt(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]), haxe.lang.Runtime.toInt(dynargs[2]));
					break;
				}

				case 1705166689:
				{
					return this.resurrect();
				}

				case 1524463896:
				{
					this.spawnMilitia(haxe.lang.Runtime.toString(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]), haxe.lang.Runtime.toInt(dynargs[2]));
					break;
				}

				case 313104939:
				{
					this.checkMilitia();
					break;
				}

				case 1681121836:
				{
					this.changeHealth(haxe.lang.Runtime.toInt(dynargs[0]));
					break;
				}

				case 834513942:
				{
					return this.takeDamage(haxe.lang.Runtime.toInt(dynargs[0]), haxe.lang.Runtime.toInt(dynargs[1]), ((Target)(dynargs[2])));
				}

				case 10893050:
				{
					this.deployAt(((Vec2)(dynargs[0])));
					break;
				}

				case 49846957:
				{
					return this.createEffect(haxe.lang.Runtime.toInt(dynargs[0]));
				}

				case 1462938046:
				{
					return this.getRelativeHealth();
				}

				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
			}

			// Void methods break out of the switch and return null; methods with a result return
			// it directly.
			return null;
		}

		/// <summary>
		/// Adds this class's field names to the list, then lets the base class add its own.
		/// </summary>
		public override void __hx_getFields(Array baseArr)
		{
			baseArr.push("burnDotMap");
			baseArr.push("burnDot");
			baseArr.push("burnCount");
			baseArr.push("enrageCount");
			baseArr.push("inSmoke");
			baseArr.push("smokeCount");
			baseArr.push("inStun");
			baseArr.push("healCount");
			baseArr.push("orgTargetY");
			baseArr.push("orgTargetX");
			baseArr.push("nextScan");
			baseArr.push("nextIdleTick");
			baseArr.push("deployed");
			baseArr.push("effects");
			baseArr.push("defenderPos");
			baseArr.push("damageChanceEffects");
			baseArr.push("stun");
			baseArr.push("shooter");
			baseArr.push("attackDecreaseCount");
			baseArr.push("attackIncreaseCount");
			baseArr.push("defender");
			baseArr.push("retreating");
			baseArr.push("medkitArmorUpdateTime");
			baseArr.push("damageMissChance");
			baseArr.push("damageAttackSlow");
			baseArr.push("resurrections");
			baseArr.push("militia");
			baseArr.push("berserk");
			baseArr.push("hasCrit");
			baseArr.push("subGoalEndY");
			baseArr.push("subGoalEndX");
			baseArr.push("subGoalEndAt");
			baseArr.push("subGoalStartY");
			baseArr.push("subGoalStartX");
			baseArr.push("subGoalStartAt");
			baseArr.push("subGoalObj");
			baseArr.push("targetPosY");
			baseArr.push("targetPosX");
			baseArr.push("targetPosOccupied");
			baseArr.push("forceTarget");
			baseArr.push("targetFlare");
			baseArr.push("target");
			baseArr.push("def");
			baseArr.push("stats");
			baseArr.push("moveSpeedup");
			baseArr.push("armor");
			baseArr.push("health");
			baseArr.push("state");
			baseArr.push("squad");
			base.__hx_getFields(baseArr);
		}

		/// <summary>
		/// Null for defenders; much of the code branches on this to choose defender or attacker
		/// behaviour.
		/// </summary>
		public Squad squad;

		/// <summary>
		/// Current state; update(), exitState, enterStun and shoot dispatch on its index.
		/// </summary>
		public UnitState state;

		/// <summary>
		/// Current health, 0..stats.health; 0 means dead, and changeHealth then ignores all
		/// changes.
		/// </summary>
		public int health;

		public Armor armor;

		/// <summary>
		/// Move speed percent used in leg timing; 100 is normal.
		/// </summary>
		public int moveSpeedup;

		public UnitStats stats;

		public UnitDef def;

		/// <summary>
		/// A Building or a Unit; the attack and approach handlers cast it according to the state.
		/// </summary>
		public evtedor.battle.entities.Entity target;

		public evtedor.battle.Flare targetFlare;

		/// <summary>
		/// Set by explicit orders; stops the periodic retarget until cancelTarget clears it.
		/// </summary>
		public bool forceTarget;

		/// <summary>
		/// True while this unit holds a reservation in the occupancy grid at targetPosX,
		/// targetPosY, which must be released before moving elsewhere.
		/// </summary>
		public bool targetPosOccupied;

		public int targetPosX;

		public int targetPosY;

		/// <summary>
		/// The obstacle the current leg detours around, or null if the leg goes straight to the
		/// target position.
		/// </summary>
		public evtedor.battle.entities.MapObject subGoalObj;

		/// <summary>
		/// Start and end time and coordinates of the current straight leg, read by updateMovement
		/// for interpolation.
		/// </summary>
		public int subGoalStartAt;

		public int subGoalStartX;

		public int subGoalStartY;

		public int subGoalEndAt;

		public int subGoalEndX;

		public int subGoalEndY;

		/// <summary>
		/// Set when the current shot rolled a crit; cleared by afterShot.
		/// </summary>
		public bool hasCrit;

		/// <summary>
		/// BerserkInstance per configured entry, or null when the unit has none.
		/// </summary>
		public Array berserk;

		/// <summary>
		/// Copied militia entries not yet triggered; fired entries are removed.
		/// </summary>
		public Array militia;

		/// <summary>
		/// Copied resurrection charges; each use shifts one off the front.
		/// </summary>
		public Array resurrections;

		public DamageAttackSlow damageAttackSlow;

		public DamageMissChance damageMissChance;

		public int medkitArmorUpdateTime;

		/// <summary>
		/// Set by orderRetreat; halves travel time and makes targetReached end in RETREATED.
		/// </summary>
		public bool retreating;

		/// <summary>
		/// Currently 0..2, tracking whether the AttackIncrease state is shown.
		/// </summary>
		public int attackIncreaseCount;

		public int attackDecreaseCount;

		public Shooter shooter;

		public evtedor.battle.components.Stun stun;

		public Array damageChanceEffects;

		/// <summary>
		/// Home position for defenders, null for attackers.
		/// </summary>
		public Vec2 defenderPos;

		/// <summary>
		/// Created on the first temporary effect and kept afterwards.
		/// </summary>
		public evtedor.battle.effects.TemporaryEffects effects;

		public bool deployed;

		/// <summary>
		/// Earliest time an idle unit rescans.
		/// </summary>
		public int nextIdleTick;

		/// <summary>
		/// Earliest time of the next periodic target scan.
		/// </summary>
		public int nextScan;

		/// <summary>
		/// Target position when the path was last planned; -1 until then.
		/// </summary>
		public int orgTargetX;

		public int orgTargetY;

		public int healCount;

		public int smokeCount;

		public int enrageCount;

		public int burnCount;

		/// <summary>
		/// Summed per-tick burn damage across distinct burn sources.
		/// </summary>
		public int burnDot;

		/// <summary>
		/// Application count per burn source id.
		/// </summary>
		public haxe.IMap burnDotMap;
	}
}
