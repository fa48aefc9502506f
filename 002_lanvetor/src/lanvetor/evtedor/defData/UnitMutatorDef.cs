/*
 * Reads a unit mutator from a dynamic object. Unlike UnitDef, every field except unitId is
 * optional, so an object holding only unitId yields an instance whose other properties are all
 * null. When present, abilityEffects becomes a string array and levels becomes an array of
 * UnitMutatorLevelDef built here, both keeping source order and length. The properties return the
 * stored values without copies.
 */
using System;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData {
	public class UnitMutatorDef {
		protected string[] _abilityEffects;
		protected string _battlePrefabId;
		protected string _icon;
		/// <summary>
		/// Null when the source has no levels key and a zero-length array when it has an empty one,
		/// so callers must treat the two cases separately.
		/// </summary>
		protected UnitMutatorLevelDef[] _levels;
		protected string _prefabId;
		protected string _smallIcon;
		/// <summary>
		/// The one value read without a hasField guard.
		/// </summary>
		protected string _unitId;
		public UnitMutatorDef(object value) {
			// Each optional block below either fills its field or leaves it null; no default
			// strings or empty arrays are substituted.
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
			
			if (haxe.root.Reflect.hasField(value, "battlePrefabId")) {
				this._battlePrefabId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "battlePrefabId", 1042166999, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "icon")) {
				this._icon = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "icon", 1169352569, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "levels")) {
				global::haxe.root.Array levelsArray = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, "levels", 609205871, true)) );
				// The array length matches the source, so levels[i] wraps source element i.
				UnitMutatorLevelDef[] levelList = new UnitMutatorLevelDef[levelsArray.length];
				{
					int levelIdx = 0;
					while (levelIdx < levelsArray.length) {
						levelList[levelIdx] = new global::lanvetor.evtedor.defData.UnitMutatorLevelDef(levelsArray.__get(levelIdx));
						++levelIdx;
					}
					
				}
				
				this._levels = levelList;
			}
			
			if (haxe.root.Reflect.hasField(value, "prefabId")) {
				this._prefabId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "prefabId", 1744026495, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "smallIcon")) {
				this._smallIcon = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "smallIcon", 1827435488, true));
			}
			
			this._unitId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "unitId", 1670689663, true));
		}
		
		
		public string unitId {
			get {
				return this._get_unitId();
			}
		}
		
		
		public string smallIcon {
			get {
				return this._get_smallIcon();
			}
		}
		
		
		public string prefabId {
			get {
				return this._get_prefabId();
			}
		}
		
		
		/// <summary>
		/// May return null, so callers iterating levels need a null check first.
		/// </summary>
		public UnitMutatorLevelDef[] levels {
			get {
				return this._get_levels();
			}
		}
		
		
		public string icon {
			get {
				return this._get_icon();
			}
		}
		
		
		public string battlePrefabId {
			get {
				return this._get_battlePrefabId();
			}
		}
		
		
		/// <summary>
		/// The same null-or-array rule as levels applies to abilityEffects.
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
		
		
		protected string _get_icon() {
			return this._icon;
		}
		
		
		protected UnitMutatorLevelDef[] _get_levels() {
			return this._levels;
		}
		
		
		protected string _get_prefabId() {
			return this._prefabId;
		}
		
		
		protected string _get_smallIcon() {
			return this._smallIcon;
		}
		
		
		protected string _get_unitId() {
			return this._unitId;
		}
		
		
	}
}
