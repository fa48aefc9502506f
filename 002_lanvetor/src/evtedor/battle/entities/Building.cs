/*
 * A destructible map obstacle that tracks health, armour, a one-time last-stand shield, burn
 * nesting and temporary effects. It reports changes to the global event handler. Construction
 * copies the raw state values, and init rescales health against stats.health. Damage flows from
 * takeDamage or takeDamageFromAction, after armour, into doTakeDamage and then changeHealth. There
 * the shield can hold health at 1, or destruction frees occupancy, grants energy and damages the
 * HQ. update closes the shield window, and applyEffect feeds freeze and armour effects into
 * TemporaryEffects, which builds them through createEffect.
 */
using global::System;

namespace evtedor.battle.entities {
	public class Building : global::evtedor.battle.entities.Obstacle, global::haxe.lang.IHxObject, global::evtedor.battle.ArmorEffectHandler, global::evtedor.battle.effects.EffectReceiver, global::evtedor.battle.effects.EffectFactory, global::evtedor.battle.entities.Target {
		public Building(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		/// <summary>
		/// The base class is called with EMPTY so its own constructor body sets nothing. All setup
		/// happens in the static helper below.
		/// </summary>
		public Building(global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState state, int id) : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.entities.Building.__hx_ctor_evtedor_battle_entities_Building(this, def, state, id);
		}
		
		
		/// <summary>
		/// Defaults are set before Obstacle's helper runs. Afterwards health holds the raw state
		/// value, not hit points, until init rescales it. The armour only gets this building as its
		/// handler when an event handler exists. The armour callbacks below use eventHandler
		/// without a null check of their own.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_entities_Building(global::evtedor.battle.entities.Building __hx_this, global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState state, int id) {
			__hx_this.burnCount = 0;
			__hx_this.shieldExpireTime = -1;
			__hx_this.shieldExpired = false;
			__hx_this.shieldActivated = false;
			__hx_this.shieldDuration = 0;
			__hx_this.armor = new global::evtedor.battle.BuildingArmor();
			global::evtedor.battle.entities.Obstacle.__hx_ctor_evtedor_battle_entities_Obstacle(__hx_this, def, state, id);
			__hx_this.extId = state.id;
			__hx_this.health = state.health;
			if (global::evtedor.battle.State.instance.eventHandler != null) {
				__hx_this.armor.handler = ((global::evtedor.battle.ArmorEffectHandler) (__hx_this) );
			}
			
		}
		
		
		/// <summary>
		/// Copy of state.id, kept apart from the entity id passed to the constructor.
		/// </summary>
		public int extId;
		
		/// <summary>
		/// After init this holds hit points from 0 to stats.health. A value of 0 or less means
		/// destroyed, and changeHealth then ignores every change.
		/// </summary>
		public int health;
		
		public global::evtedor.battle.BuildingArmor armor;
		
		/// <summary>
		/// Length of the last-stand shield window, in the units of State.instance.time. A value of
		/// 0 means a lethal hit destroys the building outright.
		/// </summary>
		public int shieldDuration;
		
		/// <summary>
		/// Set once when the shield triggers and not reset in this class, so the shield can fire at
		/// most once.
		/// </summary>
		public bool shieldActivated;
		
		/// <summary>
		/// Set by update when the shield window ends, which keeps the leave event from being sent
		/// again.
		/// </summary>
		public bool shieldExpired;
		
		/// <summary>
		/// -1 when no window is open. During the window it equals the activation time plus
		/// shieldDuration.
		/// </summary>
		public int shieldExpireTime;
		
		/// <summary>
		/// Created lazily by applyEffect on the first effect that needs it, and null until then.
		/// </summary>
		public global::evtedor.battle.effects.TemporaryEffects effects;
		
		/// <summary>
		/// Nesting counter for burn sources. Only the 0 to 1 and 1 to 0 transitions send events.
		/// </summary>
		public int burnCount;
		
		/// <summary>
		/// Builds the effect for a type code passed to effects.addEffect. Type 1 wraps a single
		/// Freeze state notice for this object in a container. Type 2 wraps an ArmorBoostApplier on
		/// this building's armour in a TemporaryEffectApplier. Any other type throws a
		/// HaxeException.
		/// </summary>
		public virtual global::evtedor.battle.effects.TemporaryEffectInstance createEffect(int type) {
			switch (type) {
				case 1:
				{
					return ((global::evtedor.battle.effects.TemporaryEffectInstance) (new global::evtedor.battle.effects.TemporaryEffectContainerInstance(new global::haxe.root.Array<object>(new object[]{((global::evtedor.battle.effects.ObjectFxTemporaryEffectInstance) (new global::evtedor.battle.effects.ObjectFxTemporaryEffectInstance(this.id, global::evtedor.battle.EffectState.Freeze, global::evtedor.battle.State.instance.eventHandler)) )}))) );
				}
				
				
				case 2:
				{
					return ((global::evtedor.battle.effects.TemporaryEffectInstance) (new global::evtedor.battle.effects.TemporaryEffectApplier(((global::evtedor.battle.effects.EffectApplier) (new global::evtedor.battle.ArmorBoostApplier(100, ((global::evtedor.battle.Armor) (this.armor) ))) ))) );
				}
				
				
				default:
				{
					throw global::haxe.lang.HaxeException.wrap("Not implemented");
				}
				
			}
			
		}
		
		
		public virtual bool isAffectedByShield() {
			return true;
		}
		
		
		public virtual bool isAffectedByResurrection() {
			return true;
		}
		
		
		/// <summary>
		/// base.init runs first, and stats.health must be set by then. The raw state health is then
		/// read as a fraction of 10000. For example, stats.health 2000 with raw 5000 gives 2000 ×
		/// 0.5 = 1000, and 333 with raw 5000 gives 166.5, truncated to 166. The result is then
		/// announced as destruction or as a health ratio. The ActionArmor and BuildingShield states
		/// are also announced when present.
		/// </summary>
		public override void init() {
			base.init();
			this.health = ((int) (((((int) (this.stats.health) )) * ((((double) (this.health) )) / 10000))) );
			if (global::evtedor.battle.State.instance.eventHandler != null) {
				if (this.health <= 0) {
					global::evtedor.battle.State.instance.eventHandler.ObjectDestroy(this.id);
				}
				 else {
					global::evtedor.battle.State.instance.eventHandler.ObjectHealthChange(this.id, (((double) (this.health) )) / (((double) (this.stats.health) )));
				}
				
				if (this.armor.actionArmor > 0) {
					global::evtedor.battle.State.instance.eventHandler.ObjectEnterEffectState(this.id, global::evtedor.battle.EffectState.ActionArmor);
				}
				
				if (this.shieldDuration > 0) {
					global::evtedor.battle.State.instance.eventHandler.ObjectEnterEffectState(this.id, global::evtedor.battle.EffectState.BuildingShield);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Does nothing once the building is destroyed. Outer index 0 only logs a trace. Index 1 is
		/// a temporary effect whose inner code picks the action. Code 0 is logged and ignored, and
		/// code 3 and unlisted codes change nothing.
		/// </summary>
		public virtual void applyEffect(global::evtedor.battle.effects.Effect effect) {
			if (this.health <= 0) {
				return;
			}
			
			switch (effect._hx_index) {
				case 0:
				{
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), "Try to apply stackable on building. remove this thrace.", ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"applyEffect", "evtedor.battle.entities.Building", "Building.hx"}, new int[]{1981972957}, new double[]{97}));
					break;
				}
				
				
				case 1:
				{
					global::evtedor.battle.effects.Effect_Temporary e = ((global::evtedor.battle.effects.Effect_Temporary) (effect) );
					switch (e.effect) {
						case 0:
						{
							global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), "Ignoring damage stun", ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"applyEffect", "evtedor.battle.entities.Building", "Building.hx"}, new int[]{1981972957}, new double[]{93}));
							break;
						}
						
						
						// Freeze case. It adds the type 1 visual effect for the duration and
						// separately applies freezeArmorReduction as an armour penalty for the
						// same duration. The two are scheduled independently.
						case 1:
						{
							int duration = e.duration;
							// TemporaryEffects is given this building as its EffectFactory, whose
							// createEffect handles the type codes 1 and 2 added here.
							if (this.effects == null) {
								this.effects = new global::evtedor.battle.effects.TemporaryEffects(((global::evtedor.battle.effects.EffectFactory) (this) ), global::evtedor.battle.State.instance.scheduler);
							}
							
							this.effects.addEffect(1, duration);
							global::evtedor.battle.ArmorPenaltyApplier penalty = new global::evtedor.battle.ArmorPenaltyApplier(global::evtedor.battle.State.instance.freezeArmorReduction, ((global::evtedor.battle.Armor) (this.armor) ));
							global::evtedor.battle.effects._SimpleStackableEffects.SimpleStackableEffectFactory_Impl_.applyEffect(global::evtedor.battle.State.instance.scheduler, penalty, duration);
							break;
						}
						
						
						// Adds the type 2 effect, which createEffect turns into an armour boost.
						case 2:
						{
							int duration1 = e.duration;
							if (this.effects == null) {
								this.effects = new global::evtedor.battle.effects.TemporaryEffects(((global::evtedor.battle.effects.EffectFactory) (this) ), global::evtedor.battle.State.instance.scheduler);
							}
							
							this.effects.addEffect(2, duration1);
							break;
						}
						
						
						case 3:
						{
							break;
						}
						
						
					}
					
					break;
				}
				
				
			}
			
		}
		
		
		/// <summary>
		/// Reference counts burn sources. For example, apply, apply, then remove leaves the count
		/// at 1 with no leave event, and a second remove reaches 0 and calls leaveBurn. Calls must
		/// be paired. An unmatched remove drives the count to -1, after which the next apply only
		/// reaches 0 and sends no enter event.
		/// </summary>
		public virtual void burn(bool apply) {
			if (apply) {
				this.burnCount++;
				if (this.burnCount == 1) {
					this.enterBurn();
				}
				
			}
			 else {
				this.burnCount--;
				if (this.burnCount == 0) {
					this.leaveBurn();
				}
				
			}
			
		}
		
		
		public virtual void enterBurn() {
			if (global::evtedor.battle.State.instance.eventHandler != null) {
				global::evtedor.battle.State.instance.eventHandler.ObjectEnterEffectState(this.id, global::evtedor.battle.EffectState.Burn);
			}
			
		}
		
		
		public virtual void leaveBurn() {
			if (global::evtedor.battle.State.instance.eventHandler != null) {
				global::evtedor.battle.State.instance.eventHandler.ObjectLeaveEffectState(this.id, global::evtedor.battle.EffectState.Burn);
			}
			
		}
		
		
		/// <summary>
		/// The reduction percentage is the per-source modifier plus baseArmor plus armorBonus minus
		/// armorPenalty. The per-source modifier is looked up by sourceId and is 0 when there is no
		/// map or no entry. For example, with 30 + 10 − 15 = 25% and damage 200, 150 is taken.
		/// </summary>
		public int takeDamage(int damage, int sourceId, global::evtedor.battle.entities.Target sourceEntity) {
			global::evtedor.battle.BuildingArmor armor = this.armor;
			int sourceModifier;
			if (armor.damageSourceModifiers == null) {
				sourceModifier = 0;
			}
			 else {
				object boxedModifier = armor.damageSourceModifiers.@get(sourceId);
				sourceModifier = ((boxedModifier == null) ? 0 : global::haxe.lang.Runtime.toInt(boxedModifier));
			}
			
			int armorPieceDamageReduction = sourceModifier + armor.baseArmor + armor.armorBonus - armor.armorPenalty;
			// Only the upper bound is enforced. A negative percentage raises damage, so −20% on
			// 200 gives 240.
			if (armorPieceDamageReduction > 100) {
				armorPieceDamageReduction = 100;
			}
			
			// The removed share is truncated toward zero. For example, damage 7 at 25% removes
			// 1.75, truncated to 1, so 6 is taken.
			damage -= ((int) (((int) (damage) * (((double) (armorPieceDamageReduction) / 100))) ) );
			return this.doTakeDamage(damage);
		}
		
		
		/// <summary>
		/// The same per-source and armour sum is capped at 100 first. actionArmor is then added and
		/// the total is capped again. For example, 80 + 30 = 110 becomes 100, so no damage gets
		/// through. Because the first cap is applied before actionArmor, a raw sum of 130 with
		/// actionArmor −30 yields 70, not 100.
		/// </summary>
		public int takeDamageFromAction(int damage, int sourceId) {
			global::evtedor.battle.BuildingArmor armor = this.armor;
			int sourceModifier;
			if (armor.damageSourceModifiers == null) {
				sourceModifier = 0;
			}
			 else {
				object boxedModifier = armor.damageSourceModifiers.@get(sourceId);
				sourceModifier = ((boxedModifier == null) ? 0 : global::haxe.lang.Runtime.toInt(boxedModifier));
			}
			
			int armorPieceDamageReduction = (sourceModifier + armor.baseArmor + armor.armorBonus) - armor.armorPenalty;
			if (armorPieceDamageReduction > 100) {
				armorPieceDamageReduction = 100;
			}
			
			int finalDamageReduction = armorPieceDamageReduction + armor.actionArmor;
			if (finalDamageReduction > 100) {
				finalDamageReduction = 100;
			}
			
			damage -= ((int) (((int) (damage) * (((double) (finalDamageReduction) / 100))) ) );
			return this.doTakeDamage(damage);
		}
		
		
		/// <summary>
		/// Returns the damage passed in, not the health actually lost. A clamp to 1 by the shield
		/// or an already destroyed building does not change the returned amount. Destruction
		/// through this path always grants energy.
		/// </summary>
		public virtual int doTakeDamage(int damage) {
			this.changeHealth(-damage, true);
			return damage;
		}
		
		
		/// <summary>
		/// Runs once per shield. When the time reaches shieldExpireTime it marks the shield expired
		/// and resets the time to -1. For example, a shield activated at 1000 with duration 300
		/// ends on the first update at time 1300 or later.
		/// </summary>
		public override void update() {
			if ((((this.shieldActivated && !(this.shieldExpired)) && (global::evtedor.battle.State.instance.time >= this.shieldExpireTime))) ) {
				this.shieldExpired = true;
				this.shieldExpireTime = -1;
				if (global::evtedor.battle.State.instance.eventHandler != null) {
					global::evtedor.battle.State.instance.eventHandler.ObjectLeaveEffectState(this.id, global::evtedor.battle.EffectState.BuildingShieldActive);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Ignored when health is already 0 or less, so destruction happens only once. A positive
		/// change is capped at stats.health. When health drops to 0 or less, the code keeps the
		/// building alive during an open shield window, starts the shield if it is unused, or
		/// destroys the building.
		/// </summary>
		public virtual void changeHealth(int change, bool addEnergy) {
			if (this.health <= 0) {
				return;
			}
			
			this.health += change;
			if (this.health <= 0) {
				// Inside an open window every lethal hit leaves 1 health. For example, a window
				// ending at 1300 holds the building at a hit landing at 1200.
				if (global::evtedor.battle.State.instance.time < this.shieldExpireTime) {
					this.health = 1;
				}
				 else if ((!(this.shieldActivated) && (this.shieldDuration > 0))) {
					// Starts the shield window at the current time. The BuildingShield state is
					// swapped for BuildingShieldActive.
					this.shieldActivated = true;
					this.shieldExpireTime = global::evtedor.battle.State.instance.time + this.shieldDuration;
					this.health = 1;
					if (global::evtedor.battle.State.instance.eventHandler != null) {
						global::evtedor.battle.State.instance.eventHandler.ObjectLeaveEffectState(this.id, global::evtedor.battle.EffectState.BuildingShield);
						global::evtedor.battle.State.instance.eventHandler.ObjectEnterEffectState(this.id, global::evtedor.battle.EffectState.BuildingShieldActive);
					}
					
				}
				 else {
					// Destruction order: health is set to 0, the occupied rectangle is released,
					// energy is granted, the HQ takes damage, flares are aborted, and
					// ObjectDestroy is reported.
					this.health = 0;
					global::evtedor.battle.State.instance.occupancy.releaseRect(this.minX, this.minY, this.maxX, this.maxY);
					if (addEnergy) {
						// The multiplier is (100 + energyGainBonus − energyGainPenalty) / 100,
						// raised to at least minEnergyGainMultiplier. For example, a bonus of 20
						// gives 1.2 and 360 energy. A penalty of 80 with a floor of 0.5 gives 0.5
						// and 150 energy.
						double multiplier = ((double) (global::System.Math.Max(((((double) ((100 + global::evtedor.battle.State.instance.energyGainBonus - this.stats.energyGainPenalty)) ) / 100)), ((double) (global::evtedor.battle.State.instance.defs.minEnergyGainMultiplier) ))) );
						global::evtedor.battle.State.instance.changeEnergy(((int) (((int) (300 * (multiplier))) ) ));
					}
					
					global::evtedor.battle.State state = global::evtedor.battle.State.instance;
					// The HQ takes damage through its own takeDamage with source id 0, so the HQ's
					// armour reduces it.
					if (state.hq != null) {
						state.hq.takeDamage(state.perBuildingHqDamage, 0, null);
					}
					
					this.abortFlares();
					if (global::evtedor.battle.State.instance.eventHandler != null) {
						global::evtedor.battle.State.instance.eventHandler.ObjectDestroy(this.id);
					}
					
				}
				
			}
			 else if ((this.health > this.stats.health)) {
				this.health = this.stats.health;
			}
			
			// Sent on every change that reaches this point, including destruction with a ratio of
			// 0 after ObjectDestroy, and the capped case.
			if (global::evtedor.battle.State.instance.eventHandler != null) {
				global::evtedor.battle.State.instance.eventHandler.ObjectHealthChange(this.id, (((double) (this.health) )) / (((double) (this.stats.health) )));
			}
			
		}
		
		
		/// <summary>
		/// The four armour callbacks map the start and end of a bonus and a penalty onto the
		/// ArmorIncrease and ArmorDecrease states. They call eventHandler without a null check, and
		/// the constructor registers this building as the armour's handler only when eventHandler
		/// exists.
		/// </summary>
		public virtual void armorBonusGained() {
			global::evtedor.battle.State.instance.eventHandler.ObjectEnterEffectState(this.id, global::evtedor.battle.EffectState.ArmorIncrease);
		}
		
		
		public virtual void armorBonusLost() {
			global::evtedor.battle.State.instance.eventHandler.ObjectLeaveEffectState(this.id, global::evtedor.battle.EffectState.ArmorIncrease);
		}
		
		
		public virtual void armorPenaltyGained() {
			global::evtedor.battle.State.instance.eventHandler.ObjectEnterEffectState(this.id, global::evtedor.battle.EffectState.ArmorDecrease);
		}
		
		
		public virtual void armorPenaltyLost() {
			global::evtedor.battle.State.instance.eventHandler.ObjectLeaveEffectState(this.id, global::evtedor.battle.EffectState.ArmorDecrease);
		}
		
		
		/// <summary>
		/// Numeric write path for the int fields. The casts drop fractions, so 10.9 stores 10.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 1104781824:
				{
					this.burnCount = ((int) (value) );
					return value;
				}
				
				
				case 807474517:
				{
					this.shieldExpireTime = ((int) (value) );
					return value;
				}
				
				
				case 223025373:
				{
					this.shieldDuration = ((int) (value) );
					return value;
				}
				
				
				case 2097555612:
				{
					this.health = ((int) (value) );
					return value;
				}
				
				
				case 1998747356:
				{
					this.extId = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Object write path. effects and armor are cast directly, and the int and bool fields go
		/// through the runtime converters.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 776725698:
				{
					this.effects = ((global::evtedor.battle.effects.TemporaryEffects) (((global::evtedor.battle.effects.TemporaryEffects) (value)) ));
					return value;
				}
				
				
				case 1104781824:
				{
					this.burnCount = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 807474517:
				{
					this.shieldExpireTime = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 203463228:
				{
					this.shieldExpired = global::haxe.lang.Runtime.toBool(value);
					return value;
				}
				
				
				case 1033334696:
				{
					this.shieldActivated = global::haxe.lang.Runtime.toBool(value);
					return value;
				}
				
				
				case 223025373:
				{
					this.shieldDuration = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 629911167:
				{
					this.armor = ((global::evtedor.battle.BuildingArmor) (((global::evtedor.battle.BuildingArmor) (value)) ));
					return value;
				}
				
				
				case 2097555612:
				{
					this.health = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1998747356:
				{
					this.extId = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Method names return Closures bound to this building. Field names return current values,
		/// boxed. Anything else goes to Obstacle.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 2013960910:
				{
					return new global::haxe.lang.Closure(this, "armorPenaltyLost", 2013960910);
				}
				
				
				case 1845241352:
				{
					return new global::haxe.lang.Closure(this, "armorPenaltyGained", 1845241352);
				}
				
				
				case 305947044:
				{
					return new global::haxe.lang.Closure(this, "armorBonusLost", 305947044);
				}
				
				
				case 1296944734:
				{
					return new global::haxe.lang.Closure(this, "armorBonusGained", 1296944734);
				}
				
				
				case 1681121836:
				{
					return new global::haxe.lang.Closure(this, "changeHealth", 1681121836);
				}
				
				
				case 117802505:
				{
					return new global::haxe.lang.Closure(this, "update", 117802505);
				}
				
				
				case 933626753:
				{
					return new global::haxe.lang.Closure(this, "doTakeDamage", 933626753);
				}
				
				
				case 1936009334:
				{
					return new global::haxe.lang.Closure(this, "takeDamageFromAction", 1936009334);
				}
				
				
				case 834513942:
				{
					return new global::haxe.lang.Closure(this, "takeDamage", 834513942);
				}
				
				
				case 1374665958:
				{
					return new global::haxe.lang.Closure(this, "leaveBurn", 1374665958);
				}
				
				
				case 1448614279:
				{
					return new global::haxe.lang.Closure(this, "enterBurn", 1448614279);
				}
				
				
				case 1092621391:
				{
					return new global::haxe.lang.Closure(this, "burn", 1092621391);
				}
				
				
				case 480123551:
				{
					return new global::haxe.lang.Closure(this, "applyEffect", 480123551);
				}
				
				
				case 1104781824:
				{
					return this.burnCount;
				}
				
				
				case 1169898256:
				{
					return new global::haxe.lang.Closure(this, "init", 1169898256);
				}
				
				
				case 776725698:
				{
					return this.effects;
				}
				
				
				case 1776290012:
				{
					return new global::haxe.lang.Closure(this, "isAffectedByResurrection", 1776290012);
				}
				
				
				case 925216382:
				{
					return new global::haxe.lang.Closure(this, "isAffectedByShield", 925216382);
				}
				
				
				case 49846957:
				{
					return new global::haxe.lang.Closure(this, "createEffect", 49846957);
				}
				
				
				case 807474517:
				{
					return this.shieldExpireTime;
				}
				
				
				case 203463228:
				{
					return this.shieldExpired;
				}
				
				
				case 1033334696:
				{
					return this.shieldActivated;
				}
				
				
				case 223025373:
				{
					return this.shieldDuration;
				}
				
				
				case 629911167:
				{
					return this.armor;
				}
				
				
				case 2097555612:
				{
					return this.health;
				}
				
				
				case 1998747356:
				{
					return this.extId;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 1104781824:
				{
					return ((double) (this.burnCount) );
				}
				
				
				case 807474517:
				{
					return ((double) (this.shieldExpireTime) );
				}
				
				
				case 223025373:
				{
					return ((double) (this.shieldDuration) );
				}
				
				
				case 2097555612:
				{
					return ((double) (this.health) );
				}
				
				
				case 1998747356:
				{
					return ((double) (this.extId) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// update and init go through Runtime.slowCallField rather than a direct call. Void methods
		/// break out and return null, while value-returning methods return their result. The
		/// arguments are converted from dynargs by position.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 117802505:
				case 1169898256:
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
				
				
				case 1681121836:
				{
					this.changeHealth(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toBool(dynargs[1]));
					break;
				}
				
				
				case 933626753:
				{
					return this.doTakeDamage(global::haxe.lang.Runtime.toInt(dynargs[0]));
				}
				
				
				case 1936009334:
				{
					return this.takeDamageFromAction(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
				}
				
				
				case 834513942:
				{
					return this.takeDamage(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), ((global::evtedor.battle.entities.Target) (dynargs[2]) ));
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
				
				
				case 1092621391:
				{
					this.burn(global::haxe.lang.Runtime.toBool(dynargs[0]));
					break;
				}
				
				
				case 480123551:
				{
					this.applyEffect(((global::evtedor.battle.effects.Effect) (dynargs[0]) ));
					break;
				}
				
				
				case 1776290012:
				{
					return this.isAffectedByResurrection();
				}
				
				
				case 925216382:
				{
					return this.isAffectedByShield();
				}
				
				
				case 49846957:
				{
					return this.createEffect(global::haxe.lang.Runtime.toInt(dynargs[0]));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Pushes this class's nine field names before the base class's names.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("burnCount");
			baseArr.push("effects");
			baseArr.push("shieldExpireTime");
			baseArr.push("shieldExpired");
			baseArr.push("shieldActivated");
			baseArr.push("shieldDuration");
			baseArr.push("armor");
			baseArr.push("health");
			baseArr.push("extId");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
	}
}
