/*
 * Extends UnitDefBase with placement and level data. The base constructor first reads the shared
 * stats from the same dynamic object. This constructor then reads the required prefab ids, desc,
 * requiredSpace and a levels array, plus the optional abilityEffects, hidden and restriction. Each
 * entry of levels becomes a UnitLevelDef built eagerly here, so one unit carries its whole level
 * table. The properties return the stored values without copying.
 */
using System;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData {
	public class UnitDef : UnitDefBase {
		protected string[] _abilityEffects;
		protected string _battlePrefabId;
		protected string _desc;
		/// <summary>
		/// Null when the source lacks hidden, which callers can tell apart from false.
		/// </summary>
		protected global::System.Nullable<bool> _hidden;
		protected UnitLevelDef[] _levels;
		protected string _placementPrefabId;
		protected int _requiredSpace;
		protected RestrictionsDef _restriction;
		public UnitDef(object value) : base(value) {
			// When abilityEffects is absent the field stays null; when it is present but empty it
			// becomes a zero-length array.
			if (haxe.root.Reflect.hasField(value, "abilityEffects")) {
				global::haxe.root.Array effectsArray = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, "abilityEffects", 1159304248, true)) );
				string[] effectList = new string[effectsArray.length];
				{
					int effectIdx = 0;
					while (effectIdx < effectsArray.length) {
						effectList[effectIdx] = global::haxe.lang.Runtime.toString(effectsArray.__get(effectIdx));
						++effectIdx;
					}
					
				}
				
				this._abilityEffects = effectList;
			}
			
			this._battlePrefabId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "battlePrefabId", 1042166999, true));
			this._desc = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "desc", 1114005073, true));
			if (haxe.root.Reflect.hasField(value, "hidden")) {
				this._hidden = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "hidden", 1284898666, true))) );
			}
			
			// levels is required and read without a guard. Its order is kept, so levels[0] is
			// built from the first source entry.
			global::haxe.root.Array levelsArray = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, "levels", 609205871, true)) );
			UnitLevelDef[] levelList = new UnitLevelDef[levelsArray.length];
			{
				int levelIdx = 0;
				while (levelIdx < levelsArray.length) {
					levelList[levelIdx] = new global::lanvetor.evtedor.defData.UnitLevelDef(levelsArray.__get(levelIdx));
					++levelIdx;
				}
				
			}
			
			this._levels = levelList;
			this._placementPrefabId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "placementPrefabId", 1637355140, true));
			// Cast from the double that getField_f returns, so a fractional 2.5 becomes 2.
			this._requiredSpace = ((int)(haxe.lang.Runtime.getField_f(value, "requiredSpace", 975901415, true)) );
			if (haxe.root.Reflect.hasField(value, "restriction")) {
				this._restriction = new global::lanvetor.evtedor.defData.RestrictionsDef(haxe.lang.Runtime.getField(value, "restriction", 996864012, true));
			}
			
		}
		
		
		public RestrictionsDef restriction {
			get {
				return this._get_restriction();
			}
		}
		
		
		public int requiredSpace {
			get {
				return this._get_requiredSpace();
			}
		}
		
		
		public string placementPrefabId {
			get {
				return this._get_placementPrefabId();
			}
		}
		
		
		/// <summary>
		/// Returns the stored array itself, shared with every other reader of this definition.
		/// </summary>
		public UnitLevelDef[] levels {
			get {
				return this._get_levels();
			}
		}
		
		
		public global::System.Nullable<bool> hidden {
			get {
				return this._get_hidden();
			}
		}
		
		
		public string desc {
			get {
				return this._get_desc();
			}
		}
		
		
		public string battlePrefabId {
			get {
				return this._get_battlePrefabId();
			}
		}
		
		
		/// <summary>
		/// Null or an array depending on whether the source had abilityEffects, so callers reading
		/// it must allow for null.
		/// </summary>
		public string[] abilityEffects {
			get {
				return this._get_abilityEffects();
			}
		}
		
		
		protected string[] _get_abilityEffects() {
			return this._abilityEffects;
		}
		
		
		protected string _get_battlePrefabId() {
			return this._battlePrefabId;
		}
		
		
		protected string _get_desc() {
			return this._desc;
		}
		
		
		protected global::System.Nullable<bool> _get_hidden() {
			return this._hidden;
		}
		
		
		protected UnitLevelDef[] _get_levels() {
			return this._levels;
		}
		
		
		protected string _get_placementPrefabId() {
			return this._placementPrefabId;
		}
		
		
		protected int _get_requiredSpace() {
			return this._requiredSpace;
		}
		
		
		protected RestrictionsDef _get_restriction() {
			return this._restriction;
		}
		
		
	}
}
