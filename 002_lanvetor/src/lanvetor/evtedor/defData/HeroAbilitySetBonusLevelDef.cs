/*
 * Describes one rank of a set bonus: an optional list of ability ids, a required abilitiesLevel, a
 * required list of effect ids and optional offerSettings. HeroAbilitySetBonusDef builds one
 * instance per entry of its ranks array, and each array here is copied element by element into a
 * string array in source order.
 */
using lanvetor.evtedor.defData;
using System;
using haxe.root;



namespace lanvetor.evtedor.defData {
	public class HeroAbilitySetBonusLevelDef   {
		
		public HeroAbilitySetBonusLevelDef(object value){
			// Unlike effects, abilities is optional. Without the key _abilities stays null,
			// whereas an empty source array gives a zero-length array.
			if (global::haxe.root.Reflect.hasField(value, "abilities")) {
				global::haxe.root.Array abilityArray = ( (global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "abilities", 1370543240, true)) );
				int abilityCount = abilityArray.length;
				string[] abilityIds = new string[abilityCount];
				while (( abilityCount-- > 0 )) {
					abilityIds[abilityCount] = global::haxe.lang.Runtime.toString(abilityArray.__get(abilityCount));
				}
				
				this._abilities = abilityIds;
			}
			
			// getField_f returns a double and the cast truncates it, so 2.0 and 2.9 both become 2.
			this._abilitiesLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "abilitiesLevel", 518538204, true)) );
			{
				global::haxe.root.Array effectArray = ( (global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "effects", 776725698, true)) );
				int effectCount = effectArray.length;
				string[] effectIds = new string[effectCount];
				// Same back-to-front copy as abilities: with two effects it writes index 1, then
				// 0.
				while (( effectCount-- > 0 )) {
					effectIds[effectCount] = global::haxe.lang.Runtime.toString(effectArray.__get(effectCount));
				}
				
				this._effects = effectIds;
			}
			
			// offerSettings stays null when absent. When present,
			// HeroAbilitySetBonusLevelDef_offerSettings requires both realCost and weight inside
			// it.
			if (global::haxe.root.Reflect.hasField(value, "offerSettings")) {
				this._offerSettings = new global::lanvetor.evtedor.defData.HeroAbilitySetBonusLevelDef_offerSettings(global::haxe.lang.Runtime.getField(value, "offerSettings", 2066487967, true));
			}
			
		}
		
		protected string[] _abilities;
		protected int _abilitiesLevel;
		protected string[] _effects;
		protected global::lanvetor.evtedor.defData.HeroAbilitySetBonusLevelDef_offerSettings _offerSettings;
		
		public global::lanvetor.evtedor.defData.HeroAbilitySetBonusLevelDef_offerSettings offerSettings { get {
			return this._get_offerSettings();
		}}
		
		public string[] effects { get {
			return this._get_effects();
		}}
		
		public int abilitiesLevel { get {
			return this._get_abilitiesLevel();
		}}
		
		public string[] abilities { get {
			return this._get_abilities();
		}}
		
		protected string[] _get_abilities() {
			return this._abilities;
		}
		
		
		protected int _get_abilitiesLevel() {
			return this._abilitiesLevel;
		}
		
		
		protected string[] _get_effects() {
			return this._effects;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroAbilitySetBonusLevelDef_offerSettings _get_offerSettings() {
			return this._offerSettings;
		}
		
		
	}
}
