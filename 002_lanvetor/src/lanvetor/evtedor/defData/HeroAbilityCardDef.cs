/*
 * Extends a hero boost consumable with an ability type, a per-level effect list and two optional
 * values, setId and weight, all read once in the constructor after the base constructor has run.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class HeroAbilityCardDef : HeroBoostConsumableDef {
		protected string _abilityType;
				
		protected HeroAbilityCardLevelDef[] _levels;
				
		protected string _setId;
				
		/// <summary>
		/// Nullable so a card without a weight field reads as null instead of 0.
		/// </summary>
		protected int? _weight;
				
		public HeroAbilityCardDef(object value) : base(value) {
			_abilityType = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "abilityType", 1780915588, true));
			haxe.root.Array levels = (haxe.root.Array)haxe.lang.Runtime.getField(value, "levels", 609205871, true);
			int levels_ec = levels.length;
			// Levels are built from the last index down, so levels[0] comes from the source's
			// first entry, and an empty source gives no levels.
			var levels_el = new HeroAbilityCardLevelDef[levels_ec];
			while (levels_ec-- > 0) levels_el[levels_ec] = new HeroAbilityCardLevelDef(levels.__get(levels_ec));
			_levels = levels_el;
			if (haxe.root.Reflect.hasField(value, "setId")) {
				_setId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "setId", 2049935389, true));
			}
			if (haxe.root.Reflect.hasField(value, "weight")) {
				// The weight is converted with Runtime.toInt only when the field exists.
				_weight = (int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "weight", 27685240, true));
			}
		}
		
		public int? weight {
			get {
				return _get_weight();
			}
		}
		
		
		public string setId {
			get {
				return _get_setId();
			}
		}
		
		
		public HeroAbilityCardLevelDef[] levels {
			get {
				return _get_levels();
			}
		}
		
		
		public string abilityType {
			get {
				return _get_abilityType();
			}
		}
		
		
		protected string _get_abilityType() {
			return _abilityType;
		}
		
		
		protected HeroAbilityCardLevelDef[] _get_levels() {
			return _levels;
		}
		
		
		protected string _get_setId() {
			return _setId;
		}
		
		
		protected int? _get_weight() {
			return _weight;
		}
	}
}
