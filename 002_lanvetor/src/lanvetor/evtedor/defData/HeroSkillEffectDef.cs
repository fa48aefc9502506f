/*
 * Describes one skill effect as up to twelve optional parts. Each part is read only when its key
 * is present in the raw object and is otherwise left null. Most parts are built directly with
 * their own constructors, but energyGainIncrease and temporaryBuffCellConsumableIncrease go
 * through ChildClassFactory by class name and are cast to MultiplierSkillDef. Three keys,
 * resGenIncrease, rewardIncrease and safeboxIncrease, share the RewardIncreaseSkillDef type. The
 * checks are independent, so any number of parts may be set together, and consumers read each
 * property and skip the nulls.
 */
using System;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class HeroSkillEffectDef {
		
		public HeroSkillEffectDef(Object value) {
			// Every block follows the same pattern: Reflect.hasField guards the read, so a missing
			// key just leaves the field null.
			if (global::haxe.root.Reflect.hasField(value, "abilAddBoost")) {
				this._abilAddBoost = new lanvetor.evtedor.defData.AbilAddSkillDef(((Object) (Runtime.getField(value, "abilAddBoost", 622336102, true)) ));
			}
			
			// The checks run in alphabetical key order, but each block writes only its own field,
			// so the order does not affect the result.
			if (global::haxe.root.Reflect.hasField(value, "abilMultBoost")) {
				this._abilMultBoost = new lanvetor.evtedor.defData.AbilMultSkillDef(((Object) (Runtime.getField(value, "abilMultBoost", 1629511023, true)) ));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "energyGainIncrease")) {
				// The factory gets the class name as a string along with the raw value. Its result
				// is cast to MultiplierSkillDef, so an object of an unrelated type would raise
				// InvalidCastException here.
				this._energyGainIncrease = ((lanvetor.evtedor.defData.MultiplierSkillDef) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.MultiplierSkillDef", Runtime.getField(value, "energyGainIncrease", 2084962377, true))) );
			}
			
			if (global::haxe.root.Reflect.hasField(value, "explodeOnDeathBoost")) {
				this._explodeOnDeathBoost = new lanvetor.evtedor.defData.ExplodeOnDeathSkillDef(((Object) (Runtime.getField(value, "explodeOnDeathBoost", 1938023119, true)) ));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "rangeActionArmor")) {
				this._rangeActionArmor = new lanvetor.evtedor.defData.RangeActionArmorSkillDef(((Object) (Runtime.getField(value, "rangeActionArmor", 710914092, true)) ));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "rangeBuildingBoost")) {
				this._rangeBuildingBoost = new lanvetor.evtedor.defData.RangeBuildingBoostSkillDef(((Object) (Runtime.getField(value, "rangeBuildingBoost", 1528064018, true)) ));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "rangeUnitArmor")) {
				this._rangeUnitArmor = new lanvetor.evtedor.defData.RangeUnitArmorSkillDef(((Object) (Runtime.getField(value, "rangeUnitArmor", 1551880158, true)) ));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "resGenIncrease")) {
				this._resGenIncrease = new lanvetor.evtedor.defData.RewardIncreaseSkillDef(((Object) (Runtime.getField(value, "resGenIncrease", 664142578, true)) ));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "rewardIncrease")) {
				// rewardIncrease, resGenIncrease and safeboxIncrease are parsed by the same
				// RewardIncreaseSkillDef constructor; only the key they come from tells them
				// apart.
				this._rewardIncrease = new lanvetor.evtedor.defData.RewardIncreaseSkillDef(((Object) (Runtime.getField(value, "rewardIncrease", 1266981457, true)) ));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "safeboxIncrease")) {
				this._safeboxIncrease = new lanvetor.evtedor.defData.RewardIncreaseSkillDef(((Object) (Runtime.getField(value, "safeboxIncrease", 741397696, true)) ));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "temporaryBuffCellConsumableIncrease")) {
				// Built the same way as energyGainIncrease, through the factory and a cast to
				// MultiplierSkillDef.
				this._temporaryBuffCellConsumableIncrease = ((lanvetor.evtedor.defData.MultiplierSkillDef) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.MultiplierSkillDef", Runtime.getField(value, "temporaryBuffCellConsumableIncrease", 1229996267, true))) );
			}
			
			if (global::haxe.root.Reflect.hasField(value, "unitBoost")) {
				this._unitBoost = new lanvetor.evtedor.defData.UnitBoostSkillDef(((Object) (Runtime.getField(value, "unitBoost", 903556607, true)) ));
			}
			
		}
		
		
		/// <summary>
		/// Null when the raw effect had no unitBoost key; the same holds for every property of this
		/// class.
		/// </summary>
		public lanvetor.evtedor.defData.UnitBoostSkillDef unitBoost{
			get{
				return this._get_unitBoost();
			}
		}
		
		
		public lanvetor.evtedor.defData.MultiplierSkillDef temporaryBuffCellConsumableIncrease{
			get{
				return this._get_temporaryBuffCellConsumableIncrease();
			}
		}
		
		
		/// <summary>
		/// Shares its type with rewardIncrease and resGenIncrease, so code that handles one
		/// RewardIncreaseSkillDef can serve all three. The three are still stored separately.
		/// </summary>
		public lanvetor.evtedor.defData.RewardIncreaseSkillDef safeboxIncrease{
			get{
				return this._get_safeboxIncrease();
			}
		}
		
		
		public lanvetor.evtedor.defData.RewardIncreaseSkillDef rewardIncrease{
			get{
				return this._get_rewardIncrease();
			}
		}
		
		
		public lanvetor.evtedor.defData.RewardIncreaseSkillDef resGenIncrease{
			get{
				return this._get_resGenIncrease();
			}
		}
		
		
		public lanvetor.evtedor.defData.RangeUnitArmorSkillDef rangeUnitArmor{
			get{
				return this._get_rangeUnitArmor();
			}
		}
		
		
		public lanvetor.evtedor.defData.RangeBuildingBoostSkillDef rangeBuildingBoost{
			get{
				return this._get_rangeBuildingBoost();
			}
		}
		
		
		public lanvetor.evtedor.defData.RangeActionArmorSkillDef rangeActionArmor{
			get{
				return this._get_rangeActionArmor();
			}
		}
		
		
		public lanvetor.evtedor.defData.ExplodeOnDeathSkillDef explodeOnDeathBoost{
			get{
				return this._get_explodeOnDeathBoost();
			}
		}
		
		
		/// <summary>
		/// The cast accepts MultiplierSkillDef or any type derived from it, so the runtime type may
		/// be more specific than the declared one.
		/// </summary>
		public lanvetor.evtedor.defData.MultiplierSkillDef energyGainIncrease{
			get{
				return this._get_energyGainIncrease();
			}
		}
		
		
		public lanvetor.evtedor.defData.AbilMultSkillDef abilMultBoost{
			get{
				return this._get_abilMultBoost();
			}
		}
		
		
		public lanvetor.evtedor.defData.AbilAddSkillDef abilAddBoost{
			get{
				return this._get_abilAddBoost();
			}
		}
		
		
		/// <summary>
		/// The getters are protected and non-virtual, and the public properties only forward to
		/// them, so every read returns the field as the constructor set it.
		/// </summary>
		protected  lanvetor.evtedor.defData.AbilAddSkillDef _get_abilAddBoost(){
			return this._abilAddBoost;
		}
		
		
		protected  lanvetor.evtedor.defData.AbilMultSkillDef _get_abilMultBoost(){
			return this._abilMultBoost;
		}
		
		
		protected  lanvetor.evtedor.defData.MultiplierSkillDef _get_energyGainIncrease(){
			return this._energyGainIncrease;
		}
		
		
		protected  lanvetor.evtedor.defData.ExplodeOnDeathSkillDef _get_explodeOnDeathBoost(){
			return this._explodeOnDeathBoost;
		}
		
		
		protected  lanvetor.evtedor.defData.RangeActionArmorSkillDef _get_rangeActionArmor(){
			return this._rangeActionArmor;
		}
		
		
		protected  lanvetor.evtedor.defData.RangeBuildingBoostSkillDef _get_rangeBuildingBoost(){
			return this._rangeBuildingBoost;
		}
		
		
		protected  lanvetor.evtedor.defData.RangeUnitArmorSkillDef _get_rangeUnitArmor(){
			return this._rangeUnitArmor;
		}
		
		
		protected  lanvetor.evtedor.defData.RewardIncreaseSkillDef _get_resGenIncrease(){
			return this._resGenIncrease;
		}
		
		
		protected  lanvetor.evtedor.defData.RewardIncreaseSkillDef _get_rewardIncrease(){
			return this._rewardIncrease;
		}
		
		
		protected  lanvetor.evtedor.defData.RewardIncreaseSkillDef _get_safeboxIncrease(){
			return this._safeboxIncrease;
		}
		
		
		protected  lanvetor.evtedor.defData.MultiplierSkillDef _get_temporaryBuffCellConsumableIncrease(){
			return this._temporaryBuffCellConsumableIncrease;
		}
		
		
		protected  lanvetor.evtedor.defData.UnitBoostSkillDef _get_unitBoost(){
			return this._unitBoost;
		}
		
		
		/// <summary>
		/// The fields are protected and are written here only in the constructor; a subclass could
		/// assign them directly.
		/// </summary>
		protected  lanvetor.evtedor.defData.AbilAddSkillDef _abilAddBoost;
		
		protected  lanvetor.evtedor.defData.AbilMultSkillDef _abilMultBoost;
		
		protected  lanvetor.evtedor.defData.MultiplierSkillDef _energyGainIncrease;
		
		protected  lanvetor.evtedor.defData.ExplodeOnDeathSkillDef _explodeOnDeathBoost;
		
		protected  lanvetor.evtedor.defData.RangeActionArmorSkillDef _rangeActionArmor;
		
		protected  lanvetor.evtedor.defData.RangeBuildingBoostSkillDef _rangeBuildingBoost;
		
		protected  lanvetor.evtedor.defData.RangeUnitArmorSkillDef _rangeUnitArmor;
		
		protected  lanvetor.evtedor.defData.RewardIncreaseSkillDef _resGenIncrease;
		
		protected  lanvetor.evtedor.defData.RewardIncreaseSkillDef _rewardIncrease;
		
		protected  lanvetor.evtedor.defData.RewardIncreaseSkillDef _safeboxIncrease;
		
		protected  lanvetor.evtedor.defData.MultiplierSkillDef _temporaryBuffCellConsumableIncrease;
		
		protected  lanvetor.evtedor.defData.UnitBoostSkillDef _unitBoost;
	}
}
