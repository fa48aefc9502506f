/*
 * Builds the combat numbers of one unit or hero from its definition, level data and ability
 * effects, and exposes them to the Haxe runtime's dynamic field access. A UnitStats starts with
 * every numeric stat at zero and every ability list null. The init methods read any value already
 * in a numeric field as a percent bonus on the base figure, then overwrite it with the final
 * value. initAbilities sorts effects into lazily created lists, adds flat bonuses, pushes
 * attacker-only boosts into the shared State.instance and, for defenders, applies building boosts
 * through queryObjects and the callback classes. createDamageChanceEffects later turns the
 * collected on-hit lists into chance effects.
 */
using System;

namespace evtedor.battle {

/// <summary>
/// One unit's stats. A null ability list means the unit has none of that ability, because
/// initAbilities creates each list only when the first matching effect arrives.
/// </summary>
public class UnitStats : haxe.lang.HxObject {
	
	/// <summary>
	/// Key passed to DamageAttackSlowStats.getEffectSourceForUnitType, so non-stackable slows from
	/// units with the same defId share one source id.
	/// </summary>
	public string defId;
	/// <summary>
	/// Supplies base speed, timings, squadSpeed, the level table and built-in ability ids. Every
	/// init method dereferences it, so it must be set before any of them runs.
	/// </summary>
	public UnitDef def;
	/// <summary>
	/// Before an init call this holds a percent bonus (0 after the constructor); afterwards it
	/// holds the final value. Hero paths multiply HeroState.health by 100 first.
	/// </summary>
	public int health;
	/// <summary>
	/// Only ever increased, by Armor ability percents; no init method resets it, so repeated
	/// initAbilities calls keep adding.
	/// </summary>
	public int baseArmor;
	public int damage;
	/// <summary>
	/// Only initUnit computes it, from levelDef.heal plus this field's prior value as a percent.
	/// </summary>
	public int heal;
	/// <summary>
	/// initUnit replaces it with the level value, discarding any prior bonus, and HitHeal abilities
	/// then add their percents on top.
	/// </summary>
	public int hitHeal;
	/// <summary>
	/// speed, shotDelay, period and burstReload share one rule: the prior value is a percent bonus
	/// on the def value, applied by initCommon. initHero may later replace speed using squadSpeed.
	/// </summary>
	public int speed;
	public int shotDelay;
	public int period;
	public int burstReload;
	/// <summary>
	/// No method here sets it apart from the dynamic setters.
	/// </summary>
	public int mineArmour;
	public int mortarArmour;
	/// <summary>
	/// The three death explosion fields are copied from the level definition by initUnit; the hero
	/// paths leave them at 0 and false.
	/// </summary>
	public int deathExplosionRange;
	public int deathExplosionDamage;
	public bool deathExplosionFriendyFire;
	/// <summary>
	/// Each ability list holds one stats object per matching effect id, in the order the ids were
	/// given. Duplicate ids are kept, so the same effect can appear twice.
	/// </summary>
	public haxe.root.Array crit;
	public haxe.root.Array splash;
	public haxe.root.Array berserk;
	public haxe.root.Array reflectDamage;
	public haxe.root.Array evasion;
	/// <summary>
	/// damageStun, damageAttackSlow and damageMissChance are the inputs of
	/// createDamageChanceEffects.
	/// </summary>
	public haxe.root.Array damageStun;
	public haxe.root.Array damageAttackSlow;
	public haxe.root.Array damageMissChance;
	public haxe.root.Array militia;
	/// <summary>
	/// Entries carry the effectRange passed to initAbilities, which is 0 when they come from
	/// initUnit.
	/// </summary>
	public haxe.root.Array resurrections;
	
	/// <summary>
	/// Skips the field reset, so every field keeps its C# default (0, false or null) and def stays
	/// unset until assigned.
	/// </summary>
	public UnitStats(global::haxe.lang.EmptyObject empty) {
	}
	
	
	/// <summary>
	/// Stores the identity and definition only; stats stay zero until one init method runs.
	/// </summary>
	public UnitStats(string defId, UnitDef def) {
		__hx_ctor_evtedor_battle_UnitStats(this, defId, def);
	}
	
	
	/// <summary>
	/// Zeroes every stat and nulls every list before storing defId and def. Each init method
	/// therefore starts from zero percent bonuses, unless fields are set between construction and
	/// the init call.
	/// </summary>
	protected static void __hx_ctor_evtedor_battle_UnitStats(UnitStats __hx_this, string defId, UnitDef def) {
		unchecked {
			{
				__hx_this.resurrections = null;
				__hx_this.militia = null;
				__hx_this.damageMissChance = null;
				__hx_this.damageAttackSlow = null;
				__hx_this.damageStun = null;
				__hx_this.evasion = null;
				__hx_this.reflectDamage = null;
				__hx_this.berserk = null;
				__hx_this.splash = null;
				__hx_this.crit = null;
				__hx_this.deathExplosionFriendyFire = false;
				__hx_this.deathExplosionDamage = 0;
				__hx_this.deathExplosionRange = 0;
				__hx_this.mineArmour = 0;
				__hx_this.mortarArmour = 0;
				__hx_this.burstReload = 0;
				__hx_this.period = 0;
				__hx_this.shotDelay = 0;
				__hx_this.speed = 0;
				__hx_this.hitHeal = 0;
				__hx_this.heal = 0;
				__hx_this.damage = 0;
				__hx_this.baseArmor = 0;
				__hx_this.health = 0;
				__hx_this.defId = defId;
				__hx_this.def = def;
			}
		}
	}
	
	
	/// <summary>
	/// Returns null only when all three on-hit lists are null. If a list exists but is empty, the
	/// result is an empty array. Effects come out as miss chances, then attack slows, then stuns,
	/// each group in its list's order. Each call draws fresh source ids for miss effects and
	/// stackable slows, so two calls yield effects with different ids.
	/// </summary>
	public virtual haxe.root.Array createDamageChanceEffects() {
		unchecked {
			if (((this.damageMissChance == null) && (this.damageAttackSlow == null)) && (this.damageStun == null)) {
				return null;
			}
			haxe.root.Array effects = new haxe.root.Array(new object[]{});
			if (this.damageMissChance != null) {
				int missIndex = 0;
				haxe.root.Array missList = this.damageMissChance;
				while (missIndex < missList.length) {
					// The post-increment gives each miss effect its own source id. With nextId at
					// 40, two entries get 40 and 41 and leave the counter at 42.
					DamageMissChanceStats stats = ((DamageMissChanceStats) (missList.__get(missIndex)) );
					missIndex = (missIndex + 1);
					effects.push(new global::evtedor.battle.effects.ChanceEffect(stats.chance, global::evtedor.battle.effects.Effect.Stackable(global::evtedor.battle.effects.StackableEffect.MissChance(stats.percent), global::evtedor.battle.effects._EffectSourceId.EffectSourceId_Impl_.nextId++, stats.duration)));
				}
			}
			if (this.damageAttackSlow != null) {
				int slowIndex = 0;
				haxe.root.Array slowList = this.damageAttackSlow;
				while (slowIndex < slowList.length) {
					DamageAttackSlowStats stats1 = ((DamageAttackSlowStats) (slowList.__get(slowIndex)) );
					slowIndex = (slowIndex + 1);
					int sid;
					// Non-stackable slows take the per-type id, so slows from units with the same
					// defId share a source. Stackable ones take the next counter value, exactly as
					// the miss branch does.
					if (!( stats1.stackable )) {
						sid = DamageAttackSlowStats.getEffectSourceForUnitType(this.defId);
					}
					else {
						int nextId = global::evtedor.battle.effects._EffectSourceId.EffectSourceId_Impl_.nextId;
						global::evtedor.battle.effects._EffectSourceId.EffectSourceId_Impl_.nextId = (nextId + 1);
						sid = nextId;
					}
					effects.push(new global::evtedor.battle.effects.ChanceEffect(stats1.chance, global::evtedor.battle.effects.Effect.Stackable(global::evtedor.battle.effects.StackableEffect.AttackSlow(stats1.percent), sid, stats1.duration)));
				}
			}
			if (this.damageStun != null) {
				int stunIndex = 0;
				haxe.root.Array stunList = this.damageStun;
				while (stunIndex < stunList.length) {
					DamageStunStats stats2 = ((DamageStunStats) (stunList.__get(stunIndex)) );
					stunIndex = (stunIndex + 1);
					// Stun entries become Temporary effects built from a fixed first argument and
					// the entry's duration; they use no source id.
					effects.push(new global::evtedor.battle.effects.ChanceEffect(stats2.chance, global::evtedor.battle.effects.Effect.Temporary(0, stats2.duration)));
				}
			}
			return effects;
		}
	}
	
	
	/// <summary>
	/// Unlike initHero, this neither calls initCommon nor reads prior field values. Health and
	/// damage come straight from HeroState times 100, and the timings are copied from def, so any
	/// percent bonus placed in those fields beforehand is discarded.
	/// </summary>
	public virtual void initDefenderHero(HeroState state, int posX, int posY) {
		unchecked {
			// Example: HeroState.health 35 gives 3500.
			this.health = (state.health * 100);
			this.damage = (state.damage * 100);
			this.speed = this.def.speed;
			this.shotDelay = this.def.shotDelay;
			this.period = this.def.period;
			this.burstReload = this.def.burstReload;
			// The Defender value carries the position around which the building abilities query
			// objects within effectRange.
			this.initAbilities(state.abilityEffects, state.effectRange, _UnitStats.HeroType.Defender(posX, posY));
		}
	}
	
	
	/// <summary>
	/// Attacker hero setup. unit is the squad unit whose final speed the hero may follow.
	/// </summary>
	public virtual void initHero(HeroState state, UnitStats unit) {
		unchecked {
			int heroHealth = (state.health * 100);
			int heroDamage = (state.damage * 100);
			// initCommon touches only speed and timings, so the health and damage lines below
			// still read their untouched bonus percents.
			this.initCommon();
			// The bonus is a percent of the scaled value, truncated. HeroState.health 50 with a
			// prior health of 20 gives 5000 + 1000 = 6000.
			this.health = (heroHealth + ((int) ((heroHealth * (( (( ((double) (this.health) )) / 100 )))) )));
			this.damage = (heroDamage + ((int) ((heroDamage * (( (( ((double) (this.damage) )) / 100 )))) )));
			// A non-zero squadSpeed replaces the speed initCommon just computed with a percent of
			// the squad unit's speed: unit speed 300 and squadSpeed 50 give 150. With a null unit
			// or squadSpeed 0, the initCommon speed stays.
			if ((( (this.def.squadSpeed != 0) ) && (unit != null))) {
				this.speed = ((int) ((unit.speed * (( (( ((double) (this.def.squadSpeed) )) / 100 )))) ));
			}
			this.initAbilities(state.abilityEffects, state.effectRange, _UnitStats.HeroType.Attacker);
		}
	}
	
	
	/// <summary>
	/// Each id is looked up in State.instance.defs.heroAbilityEffects and dispatched on the
	/// effect's case index. Effects on this unit apply for either hero kind. Cases 10 to 13 change
	/// the shared State.instance and only for Attacker. Cases 14 to 17 act on nearby map objects
	/// and only for a Defender. abilityEffects must be non-null and each id must be present in the
	/// map.
	/// </summary>
	public virtual void initAbilities(haxe.root.Array abilityEffects, int effectRange, _UnitStats.HeroType type) {
		unchecked {
			int index = 0;
			while (index < abilityEffects.length) {
				// Ids go through Runtime.toString, so a non-string id is looked up by its string
				// form.
				object effectId = abilityEffects.__get(index++);
				HeroAbilityEffect effect = ((HeroAbilityEffect) (((haxe.ds.StringMap) ((object) (State.instance.defs.heroAbilityEffects) )).@get(global::haxe.lang.Runtime.toString(effectId))) );
				switch (effect._hx_index) {
					case 0:
					{
						// Created on first use, so a null list keeps meaning "no such ability".
						if (this.crit == null) {
							this.crit = new haxe.root.Array(new object[]{});
						}
						this.crit.push(((HeroAbilityEffect_Crit) (effect) ).stats);
						break;
					}
					
					
					case 1:
					{
						if (this.splash == null) {
							this.splash = new haxe.root.Array(new object[]{});
						}
						this.splash.push(((HeroAbilityEffect_Splash) (effect) ).stats);
						break;
					}
					
					
					case 2:
					{
						if (this.berserk == null) {
							this.berserk = new haxe.root.Array(new object[]{});
						}
						this.berserk.push(((HeroAbilityEffect_Berserk) (effect) ).stats);
						break;
					}
					
					
					case 3:
					{
						// Armor and HitHeal are flat sums rather than list entries: two Armor
						// effects of 5 raise baseArmor by 10.
						this.baseArmor += ((HeroAbilityEffect_Armor) (effect) ).percent;
						break;
					}
					
					
					case 4:
					{
						if (this.reflectDamage == null) {
							this.reflectDamage = new haxe.root.Array(new object[]{});
						}
						this.reflectDamage.push(((HeroAbilityEffect_ReflectDamage) (effect) ).stats);
						break;
					}
					
					
					case 5:
					{
						this.hitHeal += ((HeroAbilityEffect_HitHeal) (effect) ).percent;
						break;
					}
					
					
					case 6:
					{
						if (this.damageStun == null) {
							this.damageStun = new haxe.root.Array(new object[]{});
						}
						this.damageStun.push(((HeroAbilityEffect_DamageStun) (effect) ).stats);
						break;
					}
					
					
					case 7:
					{
						if (this.damageMissChance == null) {
							this.damageMissChance = new haxe.root.Array(new object[]{});
						}
						this.damageMissChance.push(((HeroAbilityEffect_DamageMissChance) (effect) ).stats);
						break;
					}
					
					
					case 8:
					{
						if (this.damageAttackSlow == null) {
							this.damageAttackSlow = new haxe.root.Array(new object[]{});
						}
						this.damageAttackSlow.push(((HeroAbilityEffect_DamageAttackSlow) (effect) ).stats);
						break;
					}
					
					
					case 9:
					{
						if (this.evasion == null) {
							this.evasion = new haxe.root.Array(new object[]{});
						}
						this.evasion.push(((HeroAbilityEffect_Evasion) (effect) ).stats);
						break;
					}
					
					
					case 10:
					{
						// Compared by reference with the shared Attacker value, which initUnit
						// also passes. These boosts therefore accumulate in State.instance across
						// every attacker hero and every plain unit initialised with such effects,
						// not per unit.
						if ((object) type == (object) _UnitStats.HeroType.Attacker) {
							State state = State.instance;
							if (state.artilleryBoost == null) {
								state.artilleryBoost = new haxe.root.Array(new object[]{});
							}
							state.artilleryBoost.push(((HeroAbilityEffect_BoostArtillery) (effect) ).stats);
						}
						break;
					}
					
					
					case 11:
					{
						if ((object) type == (object) _UnitStats.HeroType.Attacker) {
							State.instance.medkitArmor += ((HeroAbilityEffect_BoostMedkit) (effect) ).armor;
						}
						break;
					}
					
					
					case 12:
					{
						if ((object) type == (object) _UnitStats.HeroType.Attacker) {
							State.instance.freezeArmorReduction += ((HeroAbilityEffect_BoostFreeze) (effect) ).armorReduction;
						}
						break;
					}
					
					
					case 13:
					{
						if ((object) type == (object) _UnitStats.HeroType.Attacker) {
							State.instance.paratroopsHealthBonusPercent += ((HeroAbilityEffect_BoostParatroops) (effect) ).healthBonusPercent;
							// Adds the health percent and appends the slow stats to a shared list
							// created on first use.
							State state = State.instance;
							if (state.paratroopsDamageAttackSlow == null) {
								state.paratroopsDamageAttackSlow = new haxe.root.Array(new object[]{});
							}
							state.paratroopsDamageAttackSlow.push(((HeroAbilityEffect_BoostParatroops) (effect) ).damageAttackSlow);
						}
						break;
					}
					
					
					case 14:
					{
						BuildingAttackBoostStats stats = ((HeroAbilityEffect_BuildingAttackBoost) (effect) ).stats;
						// Only a Defender carries a position. In the other case (index 0) the
						// effect is dropped.
						switch (type._hx_index) {
							case 0:
							{
								break;
							}
							
							
							case 1:
							{
								// Each building effect captures its value in a callback that
								// queryObjects applies to every object whose extent lies within
								// effectRange of the hero.
								this.queryObjects(((_UnitStats.HeroType_Defender) (type) ).posX, ((_UnitStats.HeroType_Defender) (type) ).posY, effectRange, new UnitStats_initAbilities_155__Fun(stats));
								break;
							}
							
							
						}
						break;
					}
					
					
					case 15:
					{
						// Shield durations go only to buildings that report isAffectedByShield;
						// see the callback below.
						int duration = ((HeroAbilityEffect_BuildingShield) (effect) ).duration;
						switch (type._hx_index) {
							case 0:
							{
								break;
							}
							
							
							case 1:
							{
								this.queryObjects(((_UnitStats.HeroType_Defender) (type) ).posX, ((_UnitStats.HeroType_Defender) (type) ).posY, effectRange, new UnitStats_initAbilities_167__Fun(duration));
								break;
							}
							
							
						}
						break;
					}
					
					
					case 16:
					{
						// The percent is added to turrets' hitHealPercent, not to this unit's
						// hitHeal.
						int percent = ((HeroAbilityEffect_BuildingHitHeal) (effect) ).percent;
						switch (type._hx_index) {
							case 0:
							{
								break;
							}
							
							
							case 1:
							{
								this.queryObjects(((_UnitStats.HeroType_Defender) (type) ).posX, ((_UnitStats.HeroType_Defender) (type) ).posY, effectRange, new UnitStats_initAbilities_179__Fun(percent));
								break;
							}
							
							
						}
						break;
					}
					
					
					case 17:
					{
						// The armor goes to each nearby building's actionArmor.
						int armor = ((HeroAbilityEffect_BuildingActionArmor) (effect) ).armor;
						switch (type._hx_index) {
							case 0:
							{
								break;
							}
							
							
							case 1:
							{
								this.queryObjects(((_UnitStats.HeroType_Defender) (type) ).posX, ((_UnitStats.HeroType_Defender) (type) ).posY, effectRange, new UnitStats_initAbilities_191__Fun(armor));
								break;
							}
							
							
						}
						break;
					}
					
					
					case 18:
					{
						if (this.militia == null) {
							this.militia = new haxe.root.Array(new object[]{});
						}
						this.militia.push(((HeroAbilityEffect_Militia) (effect) ).stats);
						break;
					}
					
					
					case 19:
					{
						if (this.resurrections == null) {
							this.resurrections = new haxe.root.Array(new object[]{});
						}
						// Built here rather than taken from the effect, combining the two heal
						// percents with effectRange.
						this.resurrections.push(new ResurrectionStats(((HeroAbilityEffect_Resurrection) (effect) ).selfHealPercent, ((HeroAbilityEffect_Resurrection) (effect) ).otherHealPercent, effectRange));
						break;
					}
					
					
				}
				
			}
		}
	}
	
	
	/// <summary>
	/// Asks State.instance.objects for candidates within radius + 8 of the point. A filter callback
	/// then keeps only objects whose extent rectangle is strictly closer than radius and calls fn
	/// on each of them. Example: radius 10 gives a query range squared of 324 and a test range
	/// squared of 100.
	/// </summary>
	public virtual void queryObjects(int posX, int posY, int radius, global::haxe.lang.Function fn) {
		unchecked {
			int queryRange = (radius + 8);
			int queryRangeSq = (queryRange * queryRange);
			int testRangeSq = (radius * radius);
			// Squared ranges avoid square roots. Because the block is unchecked, a radius above
			// about 46,330 wraps when squared.
			State.instance.objects.query(posX, posY, queryRangeSq, new UnitStats_queryObjects_214__Fun(testRangeSq, queryRangeSq, posY, posX, fn), null);
		}
	}
	
	
	/// <summary>
	/// Regular unit setup for one level; def.levels must contain that level. initCommon runs first.
	/// Health, damage and heal then treat their prior values as percents of the level values: level
	/// damage 120 with a prior 25 gives 120 + 30 = 150. This is meant to run once, since a second
	/// call would read the final values as percents.
	/// </summary>
	public virtual void initUnit(int level) {
		unchecked {
			this.initCommon();
			UnitLevelDef levelDef = ((UnitLevelDef) (((haxe.ds.IntMap) ((object) (this.def.levels) )).@get(level)) );
			this.health = (levelDef.health + ((int) ((levelDef.health * (( (( ((double) (this.health) )) / 100 )))) )));
			this.damage = (levelDef.damage + ((int) ((levelDef.damage * (( (( ((double) (this.damage) )) / 100 )))) )));
			this.heal = (levelDef.heal + ((int) ((levelDef.heal * (( (( ((double) (this.heal) )) / 100 )))) )));
			// Assigned after the bonus lines and before initAbilities, so HitHeal abilities add
			// onto the level value.
			this.hitHeal = levelDef.hitHeal;
			this.deathExplosionRange = levelDef.deathExplosionRange;
			this.deathExplosionDamage = levelDef.deathExplosionDamage;
			this.deathExplosionFriendyFire = levelDef.deathExplosionFriendyFire;
			if (this.def.abilityEffects != null) {
				// Built-in unit abilities take the attacker path with range 0, so building effects
				// are skipped and any resurrection entry gets effectRange 0.
				this.initAbilities(this.def.abilityEffects, 0, _UnitStats.HeroType.Attacker);
			}
		}
	}
	
	
	/// <summary>
	/// Applies each timing field's prior value as a percent of the def value, truncating toward
	/// zero. def.speed 15 with a prior of 10 gives 15 + 1 = 16; a prior of -20 on def.shotDelay 50
	/// gives 40.
	/// </summary>
	public virtual void initCommon() {
		unchecked {
			this.speed = (this.def.speed + ((int) ((this.def.speed * (( (( ((double) (this.speed) )) / 100 )))) )));
			this.shotDelay = (this.def.shotDelay + ((int) ((this.def.shotDelay * (( (( ((double) (this.shotDelay) )) / 100 )))) )));
			this.period = (this.def.period + ((int) ((this.def.period * (( (( ((double) (this.period) )) / 100 )))) )));
			this.burstReload = (this.def.burstReload + ((int) ((this.def.burstReload * (( (( ((double) (this.burstReload) )) / 100 )))) )));
		}
	}
	
	
	/// <summary>
	/// Numeric setter used by the Haxe runtime's dynamic access. The hash identifies the field
	/// name, the cast truncates the double to int, and unknown hashes go to the base class. It
	/// covers only the int fields; lists, def and defId go through __hx_setField.
	/// </summary>
	public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
		unchecked {
			switch (hash) {
				case 635889936:
				{
					this.deathExplosionDamage = ((int) (value) );
					return value;
				}
				
				
				case 4783164:
				{
					this.deathExplosionRange = ((int) (value) );
					return value;
				}
				
				
				case 1235187363:
				{
					this.mineArmour = ((int) (value) );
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
				
				
				case 23697287:
				{
					this.speed = ((int) (value) );
					return value;
				}
				
				
				case 1519436059:
				{
					this.hitHeal = ((int) (value) );
					return value;
				}
				
				
				case 1158359336:
				{
					this.heal = ((int) (value) );
					return value;
				}
				
				
				case 501518447:
				{
					this.damage = ((int) (value) );
					return value;
				}
				
				
				case 896555182:
				{
					this.baseArmor = ((int) (value) );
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
	}
	
	
	/// <summary>
	/// Object-valued setter that also covers the lists, def, defId and the bool. Numbers, bools and
	/// strings go through Runtime conversions; list and def values are cast directly, so a value of
	/// another type throws InvalidCastException.
	/// </summary>
	public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
		unchecked {
			switch (hash) {
				case 1001164172:
				{
					this.resurrections = ((haxe.root.Array) (value) );
					return value;
				}
				
				
				case 623043091:
				{
					this.militia = ((haxe.root.Array) (value) );
					return value;
				}
				
				
				case 115855199:
				{
					this.damageMissChance = ((haxe.root.Array) (value) );
					return value;
				}
				
				
				case 1557569336:
				{
					this.damageAttackSlow = ((haxe.root.Array) (value) );
					return value;
				}
				
				
				case 874255689:
				{
					this.damageStun = ((haxe.root.Array) (value) );
					return value;
				}
				
				
				case 1011239429:
				{
					this.evasion = ((haxe.root.Array) (value) );
					return value;
				}
				
				
				case 2050675852:
				{
					this.reflectDamage = ((haxe.root.Array) (value) );
					return value;
				}
				
				
				case 1027709338:
				{
					this.berserk = ((haxe.root.Array) (value) );
					return value;
				}
				
				
				case 1066959207:
				{
					this.splash = ((haxe.root.Array) (value) );
					return value;
				}
				
				
				case 1103559770:
				{
					this.crit = ((haxe.root.Array) (value) );
					return value;
				}
				
				
				case 1000423792:
				{
					this.deathExplosionFriendyFire = global::haxe.lang.Runtime.toBool(value);
					return value;
				}
				
				
				case 635889936:
				{
					this.deathExplosionDamage = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 4783164:
				{
					this.deathExplosionRange = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1235187363:
				{
					this.mineArmour = global::haxe.lang.Runtime.toInt(value);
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
				
				
				case 23697287:
				{
					this.speed = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1519436059:
				{
					this.hitHeal = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1158359336:
				{
					this.heal = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 501518447:
				{
					this.damage = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 896555182:
				{
					this.baseArmor = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 2097555612:
				{
					this.health = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 4995525:
				{
					this.def = ((UnitDef) (value) );
					return value;
				}
				
				
				case 1461859584:
				{
					this.defId = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Returns a field value or, for a method name, a Closure bound to this instance. The closure
	/// carries the same hash, so a later call lands in __hx_invokeField.
	/// </summary>
	public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
		unchecked {
			switch (hash) {
				case 1265881179:
				{
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "initCommon", 1265881179)) );
				}
				
				
				case 1382087092:
				{
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "initUnit", 1382087092)) );
				}
				
				
				case 276887212:
				{
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "queryObjects", 276887212)) );
				}
				
				
				case 1286641496:
				{
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "initAbilities", 1286641496)) );
				}
				
				
				case 1237477162:
				{
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "initHero", 1237477162)) );
				}
				
				
				case 1482724845:
				{
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "initDefenderHero", 1482724845)) );
				}
				
				
				case 1665903011:
				{
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "createDamageChanceEffects", 1665903011)) );
				}
				
				
				case 1001164172:
				{
					return this.resurrections;
				}
				
				
				case 623043091:
				{
					return this.militia;
				}
				
				
				case 115855199:
				{
					return this.damageMissChance;
				}
				
				
				case 1557569336:
				{
					return this.damageAttackSlow;
				}
				
				
				case 874255689:
				{
					return this.damageStun;
				}
				
				
				case 1011239429:
				{
					return this.evasion;
				}
				
				
				case 2050675852:
				{
					return this.reflectDamage;
				}
				
				
				case 1027709338:
				{
					return this.berserk;
				}
				
				
				case 1066959207:
				{
					return this.splash;
				}
				
				
				case 1103559770:
				{
					return this.crit;
				}
				
				
				case 1000423792:
				{
					return this.deathExplosionFriendyFire;
				}
				
				
				case 635889936:
				{
					return this.deathExplosionDamage;
				}
				
				
				case 4783164:
				{
					return this.deathExplosionRange;
				}
				
				
				case 1235187363:
				{
					return this.mineArmour;
				}
				
				
				case 1753576729:
				{
					return this.burstReload;
				}
				
				
				case 991650049:
				{
					return this.period;
				}
				
				
				case 1383671849:
				{
					return this.shotDelay;
				}
				
				
				case 23697287:
				{
					return this.speed;
				}
				
				
				case 1519436059:
				{
					return this.hitHeal;
				}
				
				
				case 1158359336:
				{
					return this.heal;
				}
				
				
				case 501518447:
				{
					return this.damage;
				}
				
				
				case 896555182:
				{
					return this.baseArmor;
				}
				
				
				case 2097555612:
				{
					return this.health;
				}
				
				
				case 4995525:
				{
					return this.def;
				}
				
				
				case 1461859584:
				{
					return this.defId;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Double view of the int fields only; any other name falls back to the base lookup.
	/// </summary>
	public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
		unchecked {
			switch (hash) {
				case 635889936:
				{
					return ((double) (this.deathExplosionDamage) );
				}
				
				
				case 4783164:
				{
					return ((double) (this.deathExplosionRange) );
				}
				
				
				case 1235187363:
				{
					return ((double) (this.mineArmour) );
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
				
				
				case 23697287:
				{
					return ((double) (this.speed) );
				}
				
				
				case 1519436059:
				{
					return ((double) (this.hitHeal) );
				}
				
				
				case 1158359336:
				{
					return ((double) (this.heal) );
				}
				
				
				case 501518447:
				{
					return ((double) (this.damage) );
				}
				
				
				case 896555182:
				{
					return ((double) (this.baseArmor) );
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
	}
	
	
	/// <summary>
	/// Dispatches a dynamic call by hash, converting each dynargs entry to its parameter type. The
	/// void methods break out and return null; only createDamageChanceEffects returns a value.
	/// dynargs must hold as many entries as the method takes.
	/// </summary>
	public override object __hx_invokeField(string field, int hash, object[] dynargs) {
		unchecked {
			switch (hash) {
				case 1265881179:
				{
					this.initCommon();
					break;
				}
				
				
				case 1382087092:
				{
					this.initUnit(global::haxe.lang.Runtime.toInt(dynargs[0]));
					break;
				}
				
				
				case 276887212:
				{
					this.queryObjects(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), ((global::haxe.lang.Function) (dynargs[3]) ));
					break;
				}
				
				
				case 1286641496:
				{
					this.initAbilities(((haxe.root.Array) (dynargs[0]) ), global::haxe.lang.Runtime.toInt(dynargs[1]), ((_UnitStats.HeroType) (dynargs[2]) ));
					break;
				}
				
				
				case 1237477162:
				{
					this.initHero(((HeroState) (dynargs[0]) ), ((UnitStats) (dynargs[1]) ));
					break;
				}
				
				
				case 1482724845:
				{
					this.initDefenderHero(((HeroState) (dynargs[0]) ), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]));
					break;
				}
				
				
				case 1665903011:
				{
					return this.createDamageChanceEffects();
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return null;
		}
	}
	
	
	/// <summary>
	/// Adds this class's reflected field names first, then lets the base class append its own.
	/// </summary>
	public override void __hx_getFields(haxe.root.Array baseArr) {
		baseArr.push("resurrections");
		baseArr.push("militia");
		baseArr.push("damageMissChance");
		baseArr.push("damageAttackSlow");
		baseArr.push("damageStun");
		baseArr.push("evasion");
		baseArr.push("reflectDamage");
		baseArr.push("berserk");
		baseArr.push("splash");
		baseArr.push("crit");
		baseArr.push("deathExplosionFriendyFire");
		baseArr.push("deathExplosionDamage");
		baseArr.push("deathExplosionRange");
		baseArr.push("mineArmour");
		baseArr.push("burstReload");
		baseArr.push("period");
		baseArr.push("shotDelay");
		baseArr.push("speed");
		baseArr.push("hitHeal");
		baseArr.push("heal");
		baseArr.push("damage");
		baseArr.push("baseArmor");
		baseArr.push("health");
		baseArr.push("def");
		baseArr.push("defId");
		base.__hx_getFields(baseArr);
	}
	
}

/// <summary>
/// Building attack boost callback. Each queried object that is a Turret gets a new
/// AttackBoostInstance wrapping the captured stats, and the turret's list is created on first use.
/// Other objects are ignored.
/// </summary>
public class UnitStats_initAbilities_155__Fun : global::haxe.lang.Function {
	
	public BuildingAttackBoostStats stats;
	
	public UnitStats_initAbilities_155__Fun(BuildingAttackBoostStats stats) : base(1, 0) {
		this.stats = stats;
	}
	
	public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
		unchecked {
			// The object arrives in the dynamic slot. Only when that slot holds Runtime.undefined
			// is the float slot boxed and cast instead.
			global::evtedor.battle.entities.MapObject mapObject = ( (( ((__fn_dyn1 == global::haxe.lang.Runtime.undefined)) ? (((global::evtedor.battle.entities.MapObject) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.entities.MapObject) (__fn_dyn1) )) )));
			global::evtedor.battle.entities.objects.Turret turret = ((object) (mapObject) ) as global::evtedor.battle.entities.objects.Turret;
			if (turret != null) {
				if (turret.attackBoost == null) {
					turret.attackBoost = new haxe.root.Array(new object[]{});
				}
				// Each turret gets its own instance, though all instances share the one stats
				// object.
				turret.attackBoost.push(new global::evtedor.battle.entities.objects.AttackBoostInstance(this.stats));
			}
			return null;
		}
	}
	
}



/// <summary>
/// Building shield callback: adds the captured duration to each queried Building that reports
/// isAffectedByShield, so durations from several calls sum.
/// </summary>
public class UnitStats_initAbilities_167__Fun : global::haxe.lang.Function {
	
	public int duration;
	
	public UnitStats_initAbilities_167__Fun(int duration) : base(1, 0) {
		this.duration = duration;
	}
	
	public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
		unchecked {
			global::evtedor.battle.entities.MapObject mapObject = ( (( ((__fn_dyn1 == global::haxe.lang.Runtime.undefined)) ? (((global::evtedor.battle.entities.MapObject) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.entities.MapObject) (__fn_dyn1) )) )));
			global::evtedor.battle.entities.Building building = ((object) (mapObject) ) as global::evtedor.battle.entities.Building;
			if (( (building != null) ) && building.isAffectedByShield()) {
				building.shieldDuration += this.duration;
			}
			return null;
		}
	}
	
}



/// <summary>
/// Adds the captured percent to hitHealPercent of queried Turrets only; other objects are skipped.
/// </summary>
public class UnitStats_initAbilities_179__Fun : global::haxe.lang.Function {
	
	public int percent;
	
	public UnitStats_initAbilities_179__Fun(int percent) : base(1, 0) {
		this.percent = percent;
	}
	
	public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
		unchecked {
			global::evtedor.battle.entities.MapObject mapObject = ( (( ((__fn_dyn1 == global::haxe.lang.Runtime.undefined)) ? (((global::evtedor.battle.entities.MapObject) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.entities.MapObject) (__fn_dyn1) )) )));
			global::evtedor.battle.entities.objects.Turret turret = ((object) (mapObject) ) as global::evtedor.battle.entities.objects.Turret;
			if (turret != null) {
				turret.hitHealPercent += this.percent;
			}
			return null;
		}
	}
	
}



/// <summary>
/// Adds the captured armor to armor.actionArmor of every queried Building, whatever its kind.
/// </summary>
public class UnitStats_initAbilities_191__Fun : global::haxe.lang.Function {
	
	public int armor;
	
	public UnitStats_initAbilities_191__Fun(int armor) : base(1, 0) {
		this.armor = armor;
	}
	
	public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
		unchecked {
			global::evtedor.battle.entities.MapObject mapObject = ( (( ((__fn_dyn1 == global::haxe.lang.Runtime.undefined)) ? (((global::evtedor.battle.entities.MapObject) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.entities.MapObject) (__fn_dyn1) )) )));
			global::evtedor.battle.entities.Building building = ((object) (mapObject) ) as global::evtedor.battle.entities.Building;
			if (building != null) {
				building.armor.actionArmor += this.armor;
			}
			return null;
		}
	}
	
}



/// <summary>
/// Filter handed to the spatial query. It measures the squared distance from the point to the
/// nearest point of the object's extent rectangle and forwards objects strictly inside the radius
/// to fn.
/// </summary>
public class UnitStats_queryObjects_214__Fun : global::haxe.lang.Function {
	
	/// <summary>
	/// The test is strict, so radius 0 matches nothing, not even an object containing the point.
	/// </summary>
	public int testRangeSq;
	/// <summary>
	/// Handed back unchanged as the result of every call.
	/// </summary>
	public int queryRangeSq;
	public int posY;
	public int posX;
	public global::haxe.lang.Function fn;
	
	public UnitStats_queryObjects_214__Fun(int testRangeSq, int queryRangeSq, int posY, int posX, global::haxe.lang.Function fn) : base(1, 1) {
		this.testRangeSq = testRangeSq;
		this.queryRangeSq = queryRangeSq;
		this.posY = posY;
		this.posX = posX;
		this.fn = fn;
	}
	
	public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
		unchecked {
			global::evtedor.battle.entities.MapObject mapObject = ( (( ((__fn_dyn1 == global::haxe.lang.Runtime.undefined)) ? (((global::evtedor.battle.entities.MapObject) (((object) (__fn_float1) )) )) : (((global::evtedor.battle.entities.MapObject) (__fn_dyn1) )) )));
			int minX = mapObject.extMinX;
			int minY = mapObject.extMinY;
			int maxX = mapObject.extMaxX;
			int maxY = mapObject.extMaxY;
			// Each axis adds the gap to the nearer edge, or nothing when the point lies within
			// that axis's span, so a point inside the rectangle gives 0.
			int distanceSq = 0;
			if (this.posX < minX) {
				int dx = (minX - this.posX);
				distanceSq = (dx * dx);
			}
			else if (this.posX > maxX) {
				int dx1 = (this.posX - maxX);
				distanceSq = (dx1 * dx1);
			}
			if (this.posY < minY) {
				int dy = (minY - this.posY);
				distanceSq += (dy * dy);
			}
			else if (this.posY > maxY) {
				int dy1 = (this.posY - maxY);
				distanceSq += (dy1 * dy1);
			}
			// Example: radius 10, point (0,0), extent x 6..20 and y 9..12 give 36 + 81 = 117, not
			// below 100, so fn is skipped. With y 5..12 the sum is 61 and fn runs.
			if (distanceSq < this.testRangeSq) {
				// Passes the object in the dynamic slot with 0 in the float slot, which is how the
				// callbacks above read their argument.
				this.fn.__hx_invoke1_o(((double) (0) ), mapObject);
			}
			return ((double) (this.queryRangeSq) );
		}
	}
	
}



/// <summary>
/// Record of a chance and a multiplier with the same dynamic access hooks as UnitStats; nothing
/// here fixes their scale.
/// </summary>
public class CritStats : global::haxe.lang.HxObject {
	
	public int chance;
	public int multiplier;
	
	/// <summary>
	/// Leaves both fields at 0 for callers that fill them afterwards.
	/// </summary>
	public CritStats(global::haxe.lang.EmptyObject empty) {
	}
	
	
	public CritStats(int chance, int multiplier) {
		__hx_ctor_evtedor_battle_CritStats(this, chance, multiplier);
	}
	
	
	protected static void __hx_ctor_evtedor_battle_CritStats(CritStats __hx_this, int chance, int multiplier) {
		unchecked {
			{
				__hx_this.chance = chance;
				__hx_this.multiplier = multiplier;
			}
		}
	}
	
	/// <summary>
	/// Same hash dispatch as UnitStats, covering only multiplier and chance; the cast truncates, so
	/// 2.9 stores 2.
	/// </summary>
	public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
		unchecked {
			switch (hash) {
				case 18409345:
				{
					this.multiplier = ((int) (value) );
					return value;
				}
				
				
				case 930254324:
				{
					this.chance = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Converts through Runtime.toInt, so boxed numbers of any kind are accepted.
	/// </summary>
	public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
		unchecked {
			switch (hash) {
				case 18409345:
				{
					this.multiplier = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 930254324:
				{
					this.chance = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Returns the boxed int, or defers to the base class for unknown names.
	/// </summary>
	public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
		unchecked {
			switch (hash) {
				case 18409345:
				{
					return this.multiplier;
				}
				
				
				case 930254324:
				{
					return this.chance;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
	}
	
	
	public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
		unchecked {
			switch (hash) {
				case 18409345:
				{
					return ((double) (this.multiplier) );
				}
				
				
				case 930254324:
				{
					return ((double) (this.chance) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Lists multiplier before chance, then the base class's names.
	/// </summary>
	public override void __hx_getFields(haxe.root.Array baseArr) {
		baseArr.push("multiplier");
		baseArr.push("chance");
		base.__hx_getFields(baseArr);
	}
	
}


/// <summary>
/// Record of a chance, a radius and a damage multiplier, with the same dynamic access hooks as
/// CritStats.
/// </summary>
public class SplashStats : global::haxe.lang.HxObject {
	
	public int chance;
	public int radius;
	public int damageMultiplier;
	
	public SplashStats(global::haxe.lang.EmptyObject empty) {
	}
	
	
	public SplashStats(int chance, int radius, int damageMultiplier) {
		__hx_ctor_evtedor_battle_SplashStats(this, chance, radius, damageMultiplier);
	}
	
	
	protected static void __hx_ctor_evtedor_battle_SplashStats(SplashStats __hx_this, int chance, int radius, int damageMultiplier) {
		unchecked {
			{
				__hx_this.chance = chance;
				__hx_this.radius = radius;
				__hx_this.damageMultiplier = damageMultiplier;
			}
		}
	}
	
	/// <summary>
	/// Doubles are truncated to int on assignment, so a radius of 7.8 stores 7.
	/// </summary>
	public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
		unchecked {
			switch (hash) {
				case 1467153616:
				{
					this.damageMultiplier = ((int) (value) );
					return value;
				}
				
				
				case 821481554:
				{
					this.radius = ((int) (value) );
					return value;
				}
				
				
				case 930254324:
				{
					this.chance = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Object setter for the same three fields, converting through Runtime.toInt.
	/// </summary>
	public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
		unchecked {
			switch (hash) {
				case 1467153616:
				{
					this.damageMultiplier = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 821481554:
				{
					this.radius = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 930254324:
				{
					this.chance = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Boxed-value getter; unknown hashes go to the base class.
	/// </summary>
	public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
		unchecked {
			switch (hash) {
				case 1467153616:
				{
					return this.damageMultiplier;
				}
				
				
				case 821481554:
				{
					return this.radius;
				}
				
				
				case 930254324:
				{
					return this.chance;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Returns the three ints widened to double.
	/// </summary>
	public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
		unchecked {
			switch (hash) {
				case 1467153616:
				{
					return ((double) (this.damageMultiplier) );
				}
				
				
				case 821481554:
				{
					return ((double) (this.radius) );
				}
				
				
				case 930254324:
				{
					return ((double) (this.chance) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Names are pushed in reverse of declaration order, followed by the base class's.
	/// </summary>
	public override void __hx_getFields(haxe.root.Array baseArr) {
		baseArr.push("damageMultiplier");
		baseArr.push("radius");
		baseArr.push("chance");
		base.__hx_getFields(baseArr);
	}
	
}

}
