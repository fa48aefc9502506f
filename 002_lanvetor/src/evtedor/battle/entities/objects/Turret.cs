/*
 * A building that finds an attacking unit, locks onto it and fires projectiles at it through a
 * Shooter. It runs a four-state machine in update: INACTIVE, IDLE, ATTACK and ATTACK_WAIT. The
 * global State.instance supplies the shared clock, random seed, attacker index, scheduler and
 * optional event handler. Construction must be followed by init, which creates the shooter and
 * stun that update uses. Stackable debuffs change the shooter's speed and miss chance, and
 * temporary effects such as stun and freeze go through TemporaryEffects, which builds its
 * instances with createEffect.
 */
namespace evtedor.battle.entities.objects {
	using System;
	public class Turret : global::evtedor.battle.entities.Building, global::haxe.lang.IHxObject, global::evtedor.battle.components.Stunnable, global::evtedor.battle.ShotResultHandler, global::evtedor.battle.ShotHandler {
		/// <summary>
		/// Builds an instance without running the initializing body, so every field below keeps its
		/// default.
		/// </summary>
		public Turret(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public Turret(global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState desc, int id) : base(global::haxe.lang.EmptyObject.EMPTY) {
			unchecked {
				global::evtedor.battle.entities.objects.Turret.__hx_ctor_evtedor_battle_entities_objects_Turret(this, def, desc, id);
			}
		}
		
		
		/// <summary>
		/// Zeroes both counters before the Building constructor runs, then starts the turret in
		/// IDLE with no target and a staggered first scan.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_entities_objects_Turret(global::evtedor.battle.entities.objects.Turret __hx_this, global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState desc, int id) {
			unchecked {
				__hx_this.hitHealPercent = 0;
				__hx_this.attackDecreaseCount = 0;
				global::evtedor.battle.entities.Building.__hx_ctor_evtedor_battle_entities_Building(__hx_this, def, desc, id);
				__hx_this.state = global::evtedor.battle.entities.objects.TurretState.IDLE;
				// Reads stateId after the Building constructor has set it; any value other than
				// "idle" makes update return early on every tick.
				__hx_this.forceIdle = __hx_this.stateId != "idle";
				__hx_this.target = null;
				// Advances the shared pseudo-random seed; after the modulo it always lies in
				// 0..233279.
				global::evtedor.battle.State.instance.random = (global::evtedor.battle.State.instance.random * 9301 + 49297 & 134217727) % 233280;
				// Delays the first scan by a fraction of targetSearchPeriod, in [0, period).
				// Example: random 116640 and period 1000 give time + 500.
				__hx_this.nextScan = global::evtedor.battle.State.instance.time + global::evtedor.battle.State.instance.random * def.targetSearchPeriod / 233280;
			}
		}
		
		
		/// <summary>
		/// One of the TurretState singletons; update switches on its index.
		/// </summary>
		public global::evtedor.battle.entities.objects.TurretState state;
		
		/// <summary>
		/// Earliest clock value at which updateIdle or updateTarget may run another target search.
		/// </summary>
		public int nextScan;
		
		/// <summary>
		/// The unit being attacked; it is set only through updateIdle or updateTarget and cleared
		/// on every path back to idle or wait.
		/// </summary>
		public global::evtedor.battle.entities.Unit target;
		
		/// <summary>
		/// When true, update stops before any state logic and doTakeDamage skips the hidden-damage
		/// multiplier.
		/// </summary>
		public bool forceIdle;
		
		/// <summary>
		/// Clock value at which ATTACK_WAIT gives way to IDLE.
		/// </summary>
		public int attackWaitEnd;
		
		/// <summary>
		/// Holds AttackBoostInstance items and may be null. They are started on enterAttack,
		/// updated while attacking, and each one adds damage in getDamageInstance.
		/// </summary>
		public global::haxe.root.Array attackBoost;
		
		/// <summary>
		/// Created the first time an attack slow is applied; null means no slow was ever received.
		/// </summary>
		public global::evtedor.battle.DamageAttackSlow damageAttackSlow;
		
		/// <summary>
		/// Created the first time a miss-chance debuff is applied.
		/// </summary>
		public global::evtedor.battle.DamageMissChance damageMissChance;
		
		/// <summary>
		/// Holds 0 or 1 and records whether AttackDecrease has been announced, so that enter and
		/// leave events fire only on change.
		/// </summary>
		public int attackDecreaseCount;
		
		/// <summary>
		/// Percentage of applied damage that shotDone heals back; zero disables both the healing
		/// and the HitHeal events.
		/// </summary>
		public int hitHealPercent;
		
		/// <summary>
		/// Created in init with this turret as its shot handler; it stays null until then.
		/// </summary>
		public global::evtedor.battle.Shooter shooter;
		
		public global::evtedor.battle.components.Stun stun;
		
		/// <summary>
		/// Factory for TemporaryEffects. Effect 0 is a plain stun, and effect 1 is a freeze visual
		/// bundled with a stun, so a freeze also stops the turret. Other types go to Building.
		/// </summary>
		public override global::evtedor.battle.effects.TemporaryEffectInstance createEffect(int type) {
			unchecked {
				switch (type) {
					case 0:
					{
						return new global::evtedor.battle.effects.StunEffectInstance(this.stun);
					}
					
					
					case 1:
					{
						return new global::evtedor.battle.effects.TemporaryEffectContainerInstance(new global::haxe.root.Array<object>(new object[]{((global::evtedor.battle.effects.TemporaryEffectInstance) (new global::evtedor.battle.effects.ObjectFxTemporaryEffectInstance(this.id, global::evtedor.battle.EffectState.Freeze, global::evtedor.battle.State.instance.eventHandler)) ), ((global::evtedor.battle.effects.TemporaryEffectInstance) (new global::evtedor.battle.effects.StunEffectInstance(this.stun)) )}));
					}
					
					
					default:
					{
						return base.createEffect(type);
					}
					
				}
				
			}
		}
		
		
		public override void init() {
			unchecked {
				// Base init runs first, because the shooter reads stats and level, which must be
				// ready.
				base.init();
				// The burst length comes from the definition of the current level and not from
				// stats.
				this.shooter = new global::evtedor.battle.Shooter(new global::evtedor.battle.ShooterStats(this.stats.shotDelay, this.stats.period, ((global::evtedor.battle.MapObjectLevelDef) (((global::haxe.ds.IntMap) ((object) (this.def.levels)) ).@get(this.level)) ).burstLength, this.stats.burstReload), ((global::evtedor.battle.ShotHandler) (this) ));
				this.stun = new global::evtedor.battle.components.Stun(((global::evtedor.battle.components.Stunnable) (this) ));
				// Announces AttackIncrease only when boosts are already present at init time.
				if (((global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler)) && ! object.ReferenceEquals(this.attackBoost, default(global::haxe.root.Array)) ) && ((this.attackBoost.length > 0) )) {
					global::evtedor.battle.State.instance.eventHandler.ObjectEnterEffectState(this.id, global::evtedor.battle.EffectState.AttackIncrease);
				}
				
			}
		}
		
		
		public override void update() {
			unchecked {
				base.update();
				// Ends a stun when its time has passed. endTime 0 means not stunned, and resetting
				// it to 0 makes leaveStun fire once per stun.
				global::evtedor.battle.components.Stun _this = this.stun;
				if ((_this.endTime > global::evtedor.battle.State.instance.time) || (_this.hadler == null)) {
				}
				else {
					if ((_this.endTime != 0)) {
						_this.endTime = 0;
						_this.hadler.leaveStun();
					}
					
				}
				
				// A dead, force-idled or still-stunned turret does nothing else this tick, so its
				// debuff timers are not advanced either.
				if ((this.forceIdle || (this.health <= 0)) || (this.stun.endTime > global::evtedor.battle.State.instance.time)) {
					return;
				}
				
				// update returns true when the stacked slow changed, and both the shooter speed
				// and the AttackDecrease state are then refreshed.
				if ((this.damageAttackSlow != null) && this.damageAttackSlow.update(global::evtedor.battle.State.instance.time)) {
					this.recalculateShotSpeedup();
					this.recalculateAttackDecrease();
				}
				
				if ((this.damageMissChance != null) && this.damageMissChance.update(global::evtedor.battle.State.instance.time)) {
					this.recalculateMissChance();
				}
				
				// Index 0 is INACTIVE and does nothing; the indexes match the TurretState
				// constructors.
				switch (this.state._hx_index) {
					case 0:
					{
						break;
					}
					
					
					case 1:
					{
						this.updateIdle();
						break;
					}
					
					
					case 2:
					{
						this.updateAttack();
						break;
					}
					
					
					case 3:
					{
						this.updateAttackWait();
						break;
					}
					
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Returns to IDLE. Any target is dropped with an ObjectTarget(-1) notice, and nextScan is
		/// set to now so that the next updateIdle searches at once.
		/// </summary>
		public virtual void enterIdle() {
			unchecked {
				this.state = global::evtedor.battle.entities.objects.TurretState.IDLE;
				if (this.target != default(global::evtedor.battle.entities.Unit)) {
					if (global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler)) {
						global::evtedor.battle.State.instance.eventHandler.ObjectTarget(this.id, -1);
					}
					
					this.target = default(global::evtedor.battle.entities.Unit);
				}
				
				this.nextScan = global::evtedor.battle.State.instance.time;
			}
		}
		
		
		/// <summary>
		/// Finds the attacker with the lowest priority-weighted score inside the ring between
		/// rangeMinSq and rangeMaxSq, or returns null. One-element arrays let the query callback
		/// write back the best unit and the narrowing search radius.
		/// </summary>
		public virtual global::evtedor.battle.entities.Unit closestTarget() {
			unchecked {
				global::evtedor.battle.entities.objects.Turret _gthis = this;
				global::evtedor.battle.entities.Unit[] bestObj = new global::evtedor.battle.entities.Unit[]{default(global::evtedor.battle.entities.Unit)};
				int[] searchRangeSq = new int[]{this.def.rangeMaxSq};
				int[] bestValSq = new int[]{searchRangeSq[0]};
				int minRangeSq = this.def.rangeMinSq;
				global::evtedor.battle.State.instance.attackers.query(this.posX, this.posY, searchRangeSq[0], ((global::haxe.lang.Function) (new global::evtedor.battle.entities.objects.Turret_closestTarget_184__Fun(searchRangeSq, minRangeSq, bestValSq, bestObj, _gthis)) ), null);
				return bestObj[0];
			}
		}
		
		
		/// <summary>
		/// Keeps the four best-scored attackers, drops those scoring well behind the best, and
		/// picks one of the rest at random. This spreads fire among units at nearly equal distance.
		/// </summary>
		public virtual global::evtedor.battle.entities.Unit thresholdTarget() {
			unchecked {
				global::evtedor.battle.entities.objects.Turret _gthis = this;
				const int max = 4;
				int[] found = new int[]{0};
				int[] searchRangeSq = new int[]{this.def.rangeMaxSq};
				global::evtedor.battle.entities.Unit[] bestObj = new global::evtedor.battle.entities.Unit[4];
				int[] bestValSq = new int[4];
				for (int i = 0; ( i < 4 ); ++i) {
					bestObj[i] = default(global::evtedor.battle.entities.Unit);
					bestValSq[i] = searchRangeSq[0];
				}
				
				int minRangeSq = this.def.rangeMinSq;
				global::evtedor.battle.State.instance.attackers.query(this.posX, this.posY, searchRangeSq[0], ((global::haxe.lang.Function) (new global::evtedor.battle.entities.objects.Turret_thresholdTarget_217__Fun(searchRangeSq, minRangeSq, found, bestValSq, bestObj, _gthis)) ), null);
				// found counts every insertion the callback accepted, so it can exceed the four
				// slots and is capped here.
				if (max < found[0]) {
					found[0] = max;
				}
				
				if (found[0] <= 0) {
					return default(global::evtedor.battle.entities.Unit);
				}
				
				// Widens the best score's root by targetThreshold. Example: best 400 and
				// targetThreshold 5 give 20 + 5 = 25, so thresholdSq is 625. Scores 400, 500, 700
				// and 900 then leave found at 2.
				int threshold = ( ((int) (System.Math.Floor(System.Math.Sqrt(((double) (bestValSq[0]) )))) ) + this.def.targetThreshold );
				int thresholdSq = threshold * threshold;
				// The loop always stops at index 0 because targetThreshold is positive on every
				// call path here, and (floor(sqrt(v)) + t) squared is then greater than v.
				while (bestValSq[( found[0] - 1 )] > thresholdSq) {
					found[0]--;
				}
				
				global::evtedor.battle.State.instance.random = (global::evtedor.battle.State.instance.random * 9301 + 49297 & 134217727) % 233280;
				// The index random * found / 233280 lies in [0, found).
				return bestObj[global::evtedor.battle.State.instance.random * found[0] / 233280];
			}
		}
		
		
		/// <summary>
		/// Throttled by nextScan, so a search runs at most once per targetSearchPeriod. A found
		/// target is announced and starts the attack; otherwise the turret stays idle.
		/// </summary>
		public virtual void updateIdle() {
			unchecked {
				if ((this.nextScan > global::evtedor.battle.State.instance.time)) {
					return;
				}
				
				this.nextScan = global::evtedor.battle.State.instance.time + this.def.targetSearchPeriod;
				// A positive targetThreshold selects randomized threshold targeting; otherwise the
				// closest-scored unit is used.
				this.target = ( (( this.def.targetThreshold > 0 )) ? (this.thresholdTarget()) : (this.closestTarget()) );
				if ((this.target != default(global::evtedor.battle.entities.Unit))) {
					if ((global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler))) {
						global::evtedor.battle.State.instance.eventHandler.ObjectTarget(this.id, this.target.id);
					}
					
					this.enterAttack();
				}
				
			}
		}
		
		
		/// <summary>
		/// Starts firing. nextScan is reused here as the retarget timer that updateTarget checks.
		/// </summary>
		public virtual void enterAttack() {
			unchecked {
				this.state = global::evtedor.battle.entities.objects.TurretState.ATTACK;
				this.nextScan = global::evtedor.battle.State.instance.time + this.def.targetUpdatePeriod;
				// Every boost restarts its timing at the moment the attack begins.
				this.shooter.startAttacking(global::evtedor.battle.State.instance.time);
				if ((this.attackBoost != default(global::haxe.root.Array))) {
					int _g = 0;
					global::haxe.root.Array _g1 = this.attackBoost;
					while ((_g < _g1.length)) {
						((global::evtedor.battle.entities.objects.AttackBoostInstance) (_g1.__get(_g++)) ).start(global::evtedor.battle.State.instance.time);
					}
					
				}
				
				// The HitHeal state is shown for the whole attack; updateAttack leaves it when the
				// target becomes invalid.
				if (((global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler)) && (this.hitHealPercent > 0) )) {
					global::evtedor.battle.State.instance.eventHandler.ObjectEnterEffectState(this.id, global::evtedor.battle.EffectState.HitHeal);
				}
				
			}
		}
		
		
		/// <summary>
		/// The slow tracker is created on first use. apply returns true only when the combined slow
		/// changed, and only then are the shooter and the visuals refreshed.
		/// </summary>
		public virtual void applyDamageAttackSlow(int id, int percent, int duration) {
			unchecked {
				if ((this.damageAttackSlow == null)) {
					this.damageAttackSlow = new global::evtedor.battle.DamageAttackSlow();
				}
				
				if (this.damageAttackSlow.apply(global::evtedor.battle.State.instance.time, id, percent, duration)) {
					this.recalculateShotSpeedup();
					this.recalculateAttackDecrease();
				}
				
			}
		}
		
		
		/// <summary>
		/// Turns the penalty into a remaining speed percentage. Example: a 30 percent penalty
		/// passes 70, and no tracker passes 100.
		/// </summary>
		public virtual void recalculateShotSpeedup() {
			unchecked {
				int penalty = 100;
				if ((this.damageAttackSlow != null)) {
					penalty = ( 100 - this.damageAttackSlow.shotSpeedupPenalty );
				}
				
				this.shooter.changeShotSpeedup(penalty, global::evtedor.battle.State.instance.time);
			}
		}
		
		
		/// <summary>
		/// Raises AttackDecrease when any slow penalty appears and lowers it when the penalty
		/// returns to zero. Nothing is sent while the count stays the same.
		/// </summary>
		public virtual void recalculateAttackDecrease() {
			unchecked {
				int previousCount = this.attackDecreaseCount;
				int currentCount = ( (this.damageAttackSlow != null && this.damageAttackSlow.shotSpeedupPenalty > 0) ? 1 : 0 );
				if ((currentCount != previousCount)) {
					this.attackDecreaseCount = currentCount;
					if ((global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler))) {
						if ((previousCount == 0) && (currentCount > 0)) {
							global::evtedor.battle.State.instance.eventHandler.ObjectEnterEffectState(this.id, global::evtedor.battle.EffectState.AttackDecrease);
						}
						else if ((previousCount > 0) && (currentCount == 0)) {
							global::evtedor.battle.State.instance.eventHandler.ObjectLeaveEffectState(this.id, global::evtedor.battle.EffectState.AttackDecrease);
						}
						
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Dead turrets ignore all effects. Stackable effects feed the two debuff trackers, and
		/// temporary ones go through the lazily created TemporaryEffects.
		/// </summary>
		public override void applyEffect(global::evtedor.battle.effects.Effect effect) {
			unchecked {
				if ((this.health <= 0)) {
					return;
				}
				
				switch (effect._hx_index) {
					case 0:
					{
						global::evtedor.battle.effects.Effect_Stackable @object = ((global::evtedor.battle.effects.Effect_Stackable) (effect) );
						switch (@object.effect._hx_index) {
							case 0:
							{
								this.applyDamageMissChance(@object.id, ((global::evtedor.battle.effects.StackableEffect_MissChance) (@object.effect) ).chance, @object.duration);
								break;
							}
							
							
							case 1:
							{
								this.applyDamageAttackSlow(@object.id, ((global::evtedor.battle.effects.StackableEffect_AttackSlow) (@object.effect) ).percent, @object.duration);
								break;
							}
							
							
						}
						
						break;
					}
					
					
					case 1:
					{
						global::evtedor.battle.effects.Effect_Temporary @object = ((global::evtedor.battle.effects.Effect_Temporary) (effect) );
						switch (@object.effect) {
							case 0:
							{
								// TemporaryEffects is created on first use, with this turret as
								// the factory that builds each instance through createEffect.
								if ((this.effects == default(global::evtedor.battle.effects.TemporaryEffects))) {
									this.effects = new global::evtedor.battle.effects.TemporaryEffects(((global::evtedor.battle.effects.EffectFactory) (this) ), global::evtedor.battle.State.instance.scheduler);
								}
								
								this.effects.addEffect(0, @object.duration);
								break;
							}
							
							
							case 1:
							{
								// The effect's duration also drives the freeze armor penalty,
								// which the scheduler applies for that time alongside temporary
								// effect 1.
								int rangeToApply = @object.duration;
								global::evtedor.battle.effects._SimpleStackableEffects.SimpleStackableEffectFactory_Impl_.applyEffect(global::evtedor.battle.State.instance.scheduler, ((global::evtedor.battle.ArmorPenaltyApplier) (new global::evtedor.battle.ArmorPenaltyApplier(global::evtedor.battle.State.instance.freezeArmorReduction, ((global::evtedor.battle.Armor) (this.armor) ))) ), rangeToApply);
								if ((this.effects == default(global::evtedor.battle.effects.TemporaryEffects))) {
									this.effects = new global::evtedor.battle.effects.TemporaryEffects(((global::evtedor.battle.effects.EffectFactory) (this) ), global::evtedor.battle.State.instance.scheduler);
								}
								
								this.effects.addEffect(1, rangeToApply);
								break;
							}
							
							
							case 2:
							{
								// Type 2 is not handled in createEffect here, so its instance
								// comes from Building.
								if ((this.effects == default(global::evtedor.battle.effects.TemporaryEffects))) {
									this.effects = new global::evtedor.battle.effects.TemporaryEffects(((global::evtedor.battle.effects.EffectFactory) (this) ), global::evtedor.battle.State.instance.scheduler);
								}
								
								this.effects.addEffect(2, @object.duration);
								break;
							}
							
							
							// Temporary effect 3 has no effect on turrets.
							case 3:
							{
								break;
							}
							
							
						}
						
						break;
					}
					
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Same lazy pattern as the attack slow: the shooter is refreshed only when apply reports a
		/// change.
		/// </summary>
		public virtual void applyDamageMissChance(int id, int percent, int duration) {
			unchecked {
				if ((this.damageMissChance == null)) {
					this.damageMissChance = new global::evtedor.battle.DamageMissChance();
				}
				
				if (this.damageMissChance.apply(global::evtedor.battle.State.instance.time, id, percent, duration)) {
					this.recalculateMissChance();
				}
				
			}
		}
		
		
		/// <summary>
		/// Copies the combined miss chance into the shooter. Enter and leave events fire only when
		/// the value crosses zero.
		/// </summary>
		public virtual void recalculateMissChance() {
			unchecked {
				int chance = 0;
				if ((this.damageMissChance != null)) {
					chance = this.damageMissChance.missChance;
				}
				
				int previousChance = this.shooter.missChance;
				this.shooter.missChance = chance;
				if ((global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler))) {
					if ((previousChance <= 0) && (chance > 0)) {
						global::evtedor.battle.State.instance.eventHandler.ObjectEnterEffectState(this.id, global::evtedor.battle.EffectState.MissChance);
					}
					else if ((previousChance > 0) && (chance <= 0)) {
						global::evtedor.battle.State.instance.eventHandler.ObjectLeaveEffectState(this.id, global::evtedor.battle.EffectState.MissChance);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// An invalid target ends the attack. The turret goes to ATTACK_WAIT when attackWaitTime is
		/// positive, and otherwise straight to IDLE.
		/// </summary>
		public virtual void updateAttack() {
			unchecked {
				if ( ! (this.validateTarget()) ) {
					if (((global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler)) && (this.hitHealPercent > 0) )) {
						global::evtedor.battle.State.instance.eventHandler.ObjectLeaveEffectState(this.id, global::evtedor.battle.EffectState.HitHeal);
					}
					
					if ((this.def.attackWaitTime > 0)) {
						this.enterAttackWait();
					}
					else {
						this.enterIdle();
					}
					
					return;
				}
				
				// Boosts are advanced before the shooter so that a shot fired this tick sees their
				// current state.
				if ((this.attackBoost != default(global::haxe.root.Array))) {
					int _g = 0;
					global::haxe.root.Array _g1 = this.attackBoost;
					while ((_g < _g1.length)) {
						((global::evtedor.battle.entities.objects.AttackBoostInstance) (_g1.__get(_g++)) ).update(global::evtedor.battle.State.instance.time);
					}
					
				}
				
				this.shooter.update(global::evtedor.battle.State.instance.time);
			}
		}
		
		
		/// <summary>
		/// Shooter callback at the start of a burst, forwarded as ObjectFireStart.
		/// </summary>
		public virtual void burstStarted() {
			unchecked {
				if ((global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler))) {
					global::evtedor.battle.State.instance.eventHandler.ObjectFireStart(this.id);
				}
				
			}
		}
		
		
		public virtual void burstEnded() {
			unchecked {
				if ((global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler))) {
					global::evtedor.battle.State.instance.eventHandler.ObjectFireEnd(this.id);
				}
				
			}
		}
		
		
		/// <summary>
		/// Computes the damage at the moment of firing, so boosts count as they stand right now.
		/// </summary>
		public void shoot() {
			unchecked {
				this.doShoot(this.getDamageInstance());
			}
		}
		
		
		/// <summary>
		/// Schedules the hit for when the projectile arrives. The target and the damage are
		/// captured now, so a later retarget does not redirect a projectile already in flight.
		/// </summary>
		public virtual void doShoot(int damage) {
			unchecked {
				int damage1 = damage;
				global::evtedor.battle.entities.objects.Turret _gthis = this;
				global::evtedor.battle.entities.Unit target = this.target;
				int startX = this.posX;
				int startY = this.posY;
				int projectileSpeed = this.def.projectileSpeed;
				int deltaX = startX - target.posX;
				int deltaY = startY - target.posY;
				int distanceSq = deltaX * deltaX + deltaY * deltaY;
				// Flight time is floor(distance) * 1000 / projectileSpeed. Example: deltas of 30
				// and 40 give 50, and 50000 / 250 = 200.
				int distance = ((int) (System.Math.Floor(System.Math.Sqrt(((double) (distanceSq) )))) ) * 1000;
				int duration = distance / projectileSpeed;
				if ((global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler))) {
					global::evtedor.battle.State.instance.eventHandler.ObjectShotOn(this.id, target.id, duration);
				}
				
				global::evtedor.battle.State.instance.scheduler.addTimeout(( global::evtedor.battle.State.instance.time + duration ), ((global::haxe.lang.Function) (new global::evtedor.battle.entities.objects.Turret_doShoot_403__Fun(target, damage1, _gthis)) ));
			}
		}
		
		
		/// <summary>
		/// Computes the same flight time as doShoot but deals no damage. With an event handler, the
		/// miss is reported at the target's current position once the projectile arrives.
		/// </summary>
		public virtual void miss() {
			unchecked {
				global::evtedor.battle.entities.objects.Turret _gthis = this;
				global::evtedor.battle.entities.Unit target = this.target;
				int startX = this.posX;
				int startY = this.posY;
				int projectileSpeed = this.def.projectileSpeed;
				int deltaX = startX - target.posX;
				int deltaY = startY - target.posY;
				int distanceSq = deltaX * deltaX + deltaY * deltaY;
				int distance = ((int) (System.Math.Floor(System.Math.Sqrt(((double) (distanceSq) )))) ) * 1000;
				int duration = distance / projectileSpeed;
				int delay = global::evtedor.battle.State.instance.time + duration;
				if ((global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler))) {
					// The target's integer position is divided by 8 to form the reported point.
					global::evtedor.battle.Vec2f missPoint = new global::evtedor.battle.Vec2f(((double) (target.posX) ) / 8, ((double) (target.posY) ) / 8);
					global::evtedor.battle.State.instance.eventHandler.ObjectShotAt(this.id, missPoint, duration);
					global::evtedor.battle.State.instance.scheduler.addTimeout(delay, ((global::haxe.lang.Function) (new global::evtedor.battle.entities.objects.Turret_miss_412__Fun(missPoint, _gthis)) ));
				}
				else {
					// With no handler, a single shared no-op callback is cached and scheduled in
					// its place.
					global::evtedor.battle.entities.objects.Turret_miss_416__Fun noop = global::evtedor.battle.entities.objects.Turret_miss_416__Fun.__hx_current;
					if ((noop == null)) {
						noop = new global::evtedor.battle.entities.objects.Turret_miss_416__Fun();
						global::evtedor.battle.entities.objects.Turret_miss_416__Fun.__hx_current = noop;
					}
					
					global::evtedor.battle.State.instance.scheduler.addTimeout(delay, ((global::haxe.lang.Function) (noop) ));
				}
				
			}
		}
		
		
		/// <summary>
		/// Runs after each shot; retargeting happens only when targetUpdatePeriod is positive.
		/// </summary>
		public virtual void afterShot() {
			unchecked {
				if ((this.def.targetUpdatePeriod > 0)) {
					this.updateTarget();
				}
				
			}
		}
		
		
		/// <summary>
		/// Drops the target like enterIdle but stays in ATTACK_WAIT until attackWaitEnd. nextScan
		/// is set to now so the search resumes at once.
		/// </summary>
		public virtual void enterAttackWait() {
			unchecked {
				this.state = global::evtedor.battle.entities.objects.TurretState.ATTACK_WAIT;
				if ((this.target != default(global::evtedor.battle.entities.Unit))) {
					if ((global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler))) {
						global::evtedor.battle.State.instance.eventHandler.ObjectTarget(this.id, -1);
					}
					
					this.target = default(global::evtedor.battle.entities.Unit);
				}
				
				this.nextScan = global::evtedor.battle.State.instance.time;
				this.attackWaitEnd = global::evtedor.battle.State.instance.time + this.def.attackWaitTime;
			}
		}
		
		
		/// <summary>
		/// While waiting it keeps scanning through updateIdle, which can go straight back to
		/// ATTACK; once the wait expires it goes to IDLE.
		/// </summary>
		public virtual void updateAttackWait() {
			unchecked {
				if ((global::evtedor.battle.State.instance.time >= this.attackWaitEnd)) {
					this.enterIdle();
				}
				else {
					this.updateIdle();
				}
				
			}
		}
		
		
		/// <summary>
		/// Throttled retargeting during ATTACK. A new unit replaces the current one only when it is
		/// non-null and different, so an empty search keeps the current target.
		/// </summary>
		public virtual void updateTarget() {
			unchecked {
				if ((this.nextScan > global::evtedor.battle.State.instance.time)) {
					return;
				}
				
				this.nextScan = global::evtedor.battle.State.instance.time + this.def.targetUpdatePeriod;
				global::evtedor.battle.entities.Unit newTarget = ( (( this.def.targetThreshold > 0 )) ? (this.thresholdTarget()) : (this.closestTarget()) );
				if (((newTarget != default(global::evtedor.battle.entities.Unit)) && ! (object.ReferenceEquals(this.target, newTarget))) ) {
					this.target = newTarget;
					if ((global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler))) {
						global::evtedor.battle.State.instance.eventHandler.ObjectTarget(this.id, this.target.id);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Expects a non-null target, which ATTACK always has. It fails for a dead unit, a unit in
		/// smoke, or one whose floored distance lies outside [rangeMin, rangeMax].
		/// </summary>
		public virtual bool validateTarget() {
			unchecked {
				if ((this.target.health <= 0)) {
					return false;
				}
				
				int deltaX = this.posX - this.target.posX;
				int deltaY = this.posY - this.target.posY;
				int distanceSq = deltaX * deltaX + deltaY * deltaY;
				int distance = ((int) (System.Math.Floor(System.Math.Sqrt(((double) (distanceSq) )))) );
				if ((( distance > this.def.rangeMax ) || ( distance < this.def.rangeMin ))) {
					return false;
				}
				
				if ((this.target.smokeCount > 0)) {
					return false;
				}
				
				return true;
			}
		}
		
		
		/// <summary>
		/// Each boost adds to the unboosted base damage, so boosts sum instead of compounding.
		/// </summary>
		public virtual int getDamageInstance() {
			unchecked {
				int baseDamage = this.stats.damage;
				int total = baseDamage;
				if ((this.attackBoost != default(global::haxe.root.Array))) {
					int _g = 0;
					global::haxe.root.Array _g1 = this.attackBoost;
					while ((_g < _g1.length)) {
						global::evtedor.battle.entities.objects.AttackBoostInstance boost = ((global::evtedor.battle.entities.objects.AttackBoostInstance) (_g1.__get(_g++)) );
						total = ( total + boost.getAddedDamage(baseDamage) );
					}
					
				}
				
				return total;
			}
		}
		
		
		/// <summary>
		/// Heals only when damage landed and the turret is hurt. Example: 37 applied at 25 percent
		/// heals floor(9.25) = 9.
		/// </summary>
		public virtual void shotDone(int totalAppliedDamage) {
			unchecked {
				if ((((totalAppliedDamage > 0)) && ( this.health < this.stats.health ) )) {
					if ((this.hitHealPercent > 0)) {
						this.changeHealth(((int) (System.Math.Floor(( ((double) (totalAppliedDamage) ) * ( ((double) (this.hitHealPercent) ) / 100 ) ))) ), false);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Damage taken outside ATTACK, unless force-idled, is scaled by
		/// hiddenTakenDamageMultiplier and truncated to int. The scaled amount is returned even
		/// when it is zero, in which case nothing is applied.
		/// </summary>
		public override int doTakeDamage(int amount) {
			unchecked {
				// States are singletons, so comparing references is enough to test the state.
				if (( ! object.ReferenceEquals(this.state, global::evtedor.battle.entities.objects.TurretState.ATTACK) && ! this.forceIdle)) {
					amount = ((int) (( ((double) (amount) ) * ((double) (this.def.hiddenTakenDamageMultiplier) ) )) );
				}
				
				if ((amount > 0)) {
					base.doTakeDamage(amount);
				}
				
				return amount;
			}
		}
		
		
		/// <summary>
		/// Clears the target through enterIdle, then parks in INACTIVE, which update never leaves;
		/// dead turrets are left as they are.
		/// </summary>
		public override void deactivate() {
			unchecked {
				if ((this.health <= 0)) {
					return;
				}
				
				this.enterIdle();
				this.state = global::evtedor.battle.entities.objects.TurretState.INACTIVE;
			}
		}
		
		
		/// <summary>
		/// Called by Stun; dropping to idle loses the target, and scanning resumes when the stun
		/// ends.
		/// </summary>
		public virtual void enterStun() {
			unchecked {
				this.enterIdle();
				if ((global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler))) {
					global::evtedor.battle.State.instance.eventHandler.ObjectEnterEffectState(this.id, global::evtedor.battle.EffectState.Stun);
				}
				
			}
		}
		
		
		/// <summary>
		/// Restarts the shooter's shot timing from the current time when the stun ends.
		/// </summary>
		public virtual void leaveStun() {
			unchecked {
				this.shooter.resetNextShot(global::evtedor.battle.State.instance.time);
				if ((global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler))) {
					global::evtedor.battle.State.instance.eventHandler.ObjectLeaveEffectState(this.id, global::evtedor.battle.EffectState.Stun);
				}
				
			}
		}
		
		
		/// <summary>
		/// Sets numeric fields dynamically by name hash; unknown hashes go to Building.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1844919018:
					{
						this.hitHealPercent = ((int) (value) );
						return value;
					}
					
					
					case 1286136489:
					{
						this.attackDecreaseCount = ((int) (value) );
						return value;
					}
					
					
					case 561794430:
					{
						this.attackWaitEnd = ((int) (value) );
						return value;
					}
					
					
					case 2015077392:
					{
						this.nextScan = ((int) (value) );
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
		/// Sets any field of this class dynamically by name hash; unknown hashes go to Building.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1281094970:
					{
						this.stun = ((global::evtedor.battle.components.Stun) (value) );
						return value;
					}
					
					
					case 1987268620:
					{
						this.shooter = ((global::evtedor.battle.Shooter) (value) );
						return value;
					}
					
					
					case 1844919018:
					{
						this.hitHealPercent = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1286136489:
					{
						this.attackDecreaseCount = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 115855199:
					{
						this.damageMissChance = ((global::evtedor.battle.DamageMissChance) (value) );
						return value;
					}
					
					
					case 1557569336:
					{
						this.damageAttackSlow = ((global::evtedor.battle.DamageAttackSlow) (value) );
						return value;
					}
					
					
					case 1588061755:
					{
						this.attackBoost = ((global::haxe.root.Array) (value) );
						return value;
					}
					
					
					case 561794430:
					{
						this.attackWaitEnd = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1257789087:
					{
						this.forceIdle = global::haxe.lang.Runtime.toBool(value);
						return value;
					}
					
					
					case 116192081:
					{
						this.target = ((global::evtedor.battle.entities.Unit) (value) );
						return value;
					}
					
					
					case 2015077392:
					{
						this.nextScan = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 67859985:
					{
						this.state = ((global::evtedor.battle.entities.objects.TurretState) (value) );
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
		/// Returns a bound closure for a method hash or the value for a field hash; anything else
		/// goes to Building.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1563139537:
					{
						return new global::haxe.lang.Closure(this, "leaveStun", 1563139537);
					}
					
					
					case 1637087858:
					{
						return new global::haxe.lang.Closure(this, "enterStun", 1637087858);
					}
					
					
					case 1006722100:
					{
						return new global::haxe.lang.Closure(this, "deactivate", 1006722100);
					}
					
					
					case 933626753:
					{
						return new global::haxe.lang.Closure(this, "doTakeDamage", 933626753);
					}
					
					
					case 1874917020:
					{
						return new global::haxe.lang.Closure(this, "shotDone", 1874917020);
					}
					
					
					case 161981018:
					{
						return new global::haxe.lang.Closure(this, "getDamageInstance", 161981018);
					}
					
					
					case 1521798279:
					{
						return new global::haxe.lang.Closure(this, "validateTarget", 1521798279);
					}
					
					
					case 112237114:
					{
						return new global::haxe.lang.Closure(this, "updateTarget", 112237114);
					}
					
					
					case 1392825798:
					{
						return new global::haxe.lang.Closure(this, "updateAttackWait", 1392825798);
					}
					
					
					case 1549059477:
					{
						return new global::haxe.lang.Closure(this, "enterAttackWait", 1549059477);
					}
					
					
					case 1278321974:
					{
						return new global::haxe.lang.Closure(this, "afterShot", 1278321974);
					}
					
					
					case 1214010108:
					{
						return new global::haxe.lang.Closure(this, "miss", 1214010108);
					}
					
					
					case 794059348:
					{
						return new global::haxe.lang.Closure(this, "doShoot", 794059348);
					}
					
					
					case 2082963935:
					{
						return new global::haxe.lang.Closure(this, "shoot", 2082963935);
					}
					
					
					case 276799290:
					{
						return new global::haxe.lang.Closure(this, "burstEnded", 276799290);
					}
					
					
					case 1641189249:
					{
						return new global::haxe.lang.Closure(this, "burstStarted", 1641189249);
					}
					
					
					case 1607705265:
					{
						return new global::haxe.lang.Closure(this, "updateAttack", 1607705265);
					}
					
					
					case 641525571:
					{
						return new global::haxe.lang.Closure(this, "recalculateMissChance", 641525571);
					}
					
					
					case 469527789:
					{
						return new global::haxe.lang.Closure(this, "applyDamageMissChance", 469527789);
					}
					
					
					case 480123551:
					{
						return new global::haxe.lang.Closure(this, "applyEffect", 480123551);
					}
					
					
					case 2042877689:
					{
						return new global::haxe.lang.Closure(this, "recalculateAttackDecrease", 2042877689);
					}
					
					
					case 356569909:
					{
						return new global::haxe.lang.Closure(this, "recalculateShotSpeedup", 356569909);
					}
					
					
					case 1911241926:
					{
						return new global::haxe.lang.Closure(this, "applyDamageAttackSlow", 1911241926);
					}
					
					
					case 926793472:
					{
						return new global::haxe.lang.Closure(this, "enterAttack", 926793472);
					}
					
					
					case 2120782269:
					{
						return new global::haxe.lang.Closure(this, "updateIdle", 2120782269);
					}
					
					
					case 749714780:
					{
						return new global::haxe.lang.Closure(this, "thresholdTarget", 749714780);
					}
					
					
					case 1983515274:
					{
						return new global::haxe.lang.Closure(this, "closestTarget", 1983515274);
					}
					
					
					case 1525394508:
					{
						return new global::haxe.lang.Closure(this, "enterIdle", 1525394508);
					}
					
					
					case 117802505:
					{
						return new global::haxe.lang.Closure(this, "update", 117802505);
					}
					
					
					case 1169898256:
					{
						return new global::haxe.lang.Closure(this, "init", 1169898256);
					}
					
					
					case 49846957:
					{
						return new global::haxe.lang.Closure(this, "createEffect", 49846957);
					}
					
					
					case 1281094970:
					{
						return this.stun;
					}
					
					
					case 1987268620:
					{
						return this.shooter;
					}
					
					
					case 1844919018:
					{
						return this.hitHealPercent;
					}
					
					
					case 1286136489:
					{
						return this.attackDecreaseCount;
					}
					
					
					case 115855199:
					{
						return this.damageMissChance;
					}
					
					
					case 1557569336:
					{
						return this.damageAttackSlow;
					}
					
					
					case 1588061755:
					{
						return this.attackBoost;
					}
					
					
					case 561794430:
					{
						return this.attackWaitEnd;
					}
					
					
					case 1257789087:
					{
						return this.forceIdle;
					}
					
					
					case 116192081:
					{
						return this.target;
					}
					
					
					case 2015077392:
					{
						return this.nextScan;
					}
					
					
					case 67859985:
					{
						return this.state;
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Numeric read of the int fields by hash.
		/// </summary>
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1844919018:
					{
						return this.hitHealPercent;
					}
					
					
					case 1286136489:
					{
						return ((double) (this.attackDecreaseCount) );
					}
					
					
					case 561794430:
					{
						return ((double) (this.attackWaitEnd) );
					}
					
					
					case 2015077392:
					{
						return ((double) (this.nextScan) );
					}
					
					
					default:
					{
						return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// The hashes in the first group go through the generic slow call path. The others are
		/// called directly, and void methods return null.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 49846957:
					case 117802505:
					case 480123551:
					case 933626753:
					case 1006722100:
					case 1169898256:
					{
						return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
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
					
					
					case 1874917020:
					{
						this.shotDone(global::haxe.lang.Runtime.toInt(dynargs[0]));
						break;
					}
					
					
					case 161981018:
					{
						return this.getDamageInstance();
					}
					
					
					case 1521798279:
					{
						return this.validateTarget();
					}
					
					
					case 112237114:
					{
						this.updateTarget();
						break;
					}
					
					
					case 1392825798:
					{
						this.updateAttackWait();
						break;
					}
					
					
					case 1549059477:
					{
						this.enterAttackWait();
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
					
					
					case 794059348:
					{
						this.doShoot(global::haxe.lang.Runtime.toInt(dynargs[0]));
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
					
					
					case 1607705265:
					{
						this.updateAttack();
						break;
					}
					
					
					case 641525571:
					{
						this.recalculateMissChance();
						break;
					}
					
					
					case 469527789:
					{
						this.applyDamageMissChance(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]));
						break;
					}
					
					
					case 2042877689:
					{
						this.recalculateAttackDecrease();
						break;
					}
					
					
					case 356569909:
					{
						this.recalculateShotSpeedup();
						break;
					}
					
					
					case 1911241926:
					{
						this.applyDamageAttackSlow(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]));
						break;
					}
					
					
					case 926793472:
					{
						this.enterAttack();
						break;
					}
					
					
					case 2120782269:
					{
						this.updateIdle();
						break;
					}
					
					
					case 749714780:
					{
						return this.thresholdTarget();
					}
					
					
					case 1983515274:
					{
						return this.closestTarget();
					}
					
					
					case 1525394508:
					{
						this.enterIdle();
						break;
					}
					
					
					default:
					{
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				
				return default(object);
			}
		}
		
		
		/// <summary>
		/// Lists this class's field names, then appends those of Building.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked {
				baseArr.push("stun");
				baseArr.push("shooter");
				baseArr.push("hitHealPercent");
				baseArr.push("attackDecreaseCount");
				baseArr.push("damageMissChance");
				baseArr.push("damageAttackSlow");
				baseArr.push("attackBoost");
				baseArr.push("attackWaitEnd");
				baseArr.push("forceIdle");
				baseArr.push("target");
				baseArr.push("nextScan");
				baseArr.push("state");
				{
					base.__hx_getFields(baseArr);
				}
				
			}
		}
		
		
	}
}
