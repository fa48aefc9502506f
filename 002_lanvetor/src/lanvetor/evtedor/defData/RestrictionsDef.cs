/*
 * Reads a set of optional unlock conditions from a raw object, building each part only when its
 * field is present. Scalar parts land in nullable ints, and object or map parts stay null when
 * absent, so callers must test each property before applying it. openCell and captureCell share
 * the RestrictionsDef_cell type.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Conditions that must hold before something unlocks; every part is optional and an absent part does not restrict.
	/// mapItems maps a map item def id to the minimum level the player must have built.
	/// </summary>
	public class RestrictionsDef {
		public RestrictionsDef(object value) {
			// A present field holding 0 still sets playerLevel to 0. This differs from an absent
			// field, which leaves it null. clanLevel below works the same way.
			if (global::haxe.root.Reflect.hasField(value, "playerLevel")) {
				this._playerLevel = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "playerLevel", 2034350691, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "clanLevel")) {
				this._clanLevel = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "clanLevel", 1998058958, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "mapItems")) {
				// Keys stay as raw ids and each level passes through toInt, so a raw 5 is stored
				// as 5.
				this._mapItems = new global::lanvetor.DispatchingDictionary<string, int, int>(k => k, v => global::haxe.lang.Runtime.toInt(v), global::haxe.lang.Runtime.getField(value, "mapItems", 961485764, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "openCell")) {
				// Both cell conditions are wrapped the same way but read from separate fields, so
				// either may appear without the other.
				this._openCell = new RestrictionsDef_cell(global::haxe.lang.Runtime.getField(value, "openCell", 1660485260, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "captureCell")) {
				this._captureCell = new RestrictionsDef_cell(global::haxe.lang.Runtime.getField(value, "captureCell", 1354881352, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "heroLevel")) {
				// The hero level condition is wrapped in its own type, and HeroLevelRestrictionDef
				// decides its contents.
				this._heroLevel = new HeroLevelRestrictionDef(global::haxe.lang.Runtime.getField(value, "heroLevel", 783688490, true));
			}
		}

		/// <summary>
		/// Nullable, so HasValue tells whether the data carried the field at all.
		/// </summary>
		public global::System.Nullable<int> playerLevel { get { return this._get_playerLevel(); } }

		protected global::System.Nullable<int> _playerLevel;

		protected global::System.Nullable<int> _get_playerLevel() {
			return this._playerLevel;
		}

		public global::System.Nullable<int> clanLevel { get { return this._get_clanLevel(); } }

		protected global::System.Nullable<int> _clanLevel;

		protected global::System.Nullable<int> _get_clanLevel() {
			return this._clanLevel;
		}

		public global::System.Collections.Generic.Dictionary<string, int> mapItems { get { return this._get_mapItems(); } }

		protected global::System.Collections.Generic.Dictionary<string, int> _mapItems;

		protected global::System.Collections.Generic.Dictionary<string, int> _get_mapItems() {
			return this._mapItems;
		}

		public RestrictionsDef_cell openCell { get { return this._get_openCell(); } }

		protected RestrictionsDef_cell _openCell;

		protected RestrictionsDef_cell _get_openCell() {
			return this._openCell;
		}

		public RestrictionsDef_cell captureCell { get { return this._get_captureCell(); } }

		protected RestrictionsDef_cell _captureCell;

		protected RestrictionsDef_cell _get_captureCell() {
			return this._captureCell;
		}

		public HeroLevelRestrictionDef heroLevel { get { return this._get_heroLevel(); } }

		protected HeroLevelRestrictionDef _heroLevel;

		protected HeroLevelRestrictionDef _get_heroLevel() {
			return this._heroLevel;
		}
	}
}
