/*
 * Reads a chest definition from an untyped object. name, desc, icon, buyCost, rewardCategories and
 * prefabId are read unconditionally and must exist, while the pack data, the free and tutorial
 * flags, limited, rewardLogic and uiOrder are read only when their key exists and otherwise stay
 * null. Nested objects are handed to the ChestLimitedDef, ChestDef_rewardLogic and
 * ChestRewardCategory constructors. After construction every property returns the stored value, so
 * its dictionaries and arrays are shared with all callers.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// A chest that can be bought or won: its costs, view texts, when it is sold and the categories its rewards are drawn from.
	/// </summary>
	public class ChestDef {
		public ChestDef(object value) {
			this._name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", 1224700491, true));
			this._desc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "desc", 1114005073, true));
			this._icon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "icon", 1169352569, true));
			// buyCost keeps its keys as given and turns each value into an int with Runtime.toInt.
			this._buyCost = new global::lanvetor.DispatchingDictionary<string, int, int>(k => k, v => global::haxe.lang.Runtime.toInt(v), global::haxe.lang.Runtime.getField(value, "buyCost", 185780403, true));
			// packAmount and packCost are read independently, so either may be set without the
			// other; a missing one stays null.
			if (global::haxe.root.Reflect.hasField(value, "packAmount")) {
				this._packAmount = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "packAmount", 396330385, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "packCost")) {
				this._packCost = new global::lanvetor.DispatchingDictionary<string, int, int>(k => k, v => global::haxe.lang.Runtime.toInt(v), global::haxe.lang.Runtime.getField(value, "packCost", 629580230, true));
			}
			// free and tutorial are Nullable<bool>, so an absent key gives null, which is distinct
			// from false; a test such as free == true treats both null and false as not free.
			if (global::haxe.root.Reflect.hasField(value, "free")) {
				this._free = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "free", 1136827564, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "tutorial")) {
				this._tutorial = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "tutorial", 45453214, true));
			}
			// limited and rewardLogic are parsed into their own types only when present, and a
			// missing key leaves the reference null, so callers must check it before use.
			if (global::haxe.root.Reflect.hasField(value, "limited")) {
				this._limited = new ChestLimitedDef(global::haxe.lang.Runtime.getField(value, "limited", 250870874, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "rewardLogic")) {
				this._rewardLogic = new ChestDef_rewardLogic(global::haxe.lang.Runtime.getField(value, "rewardLogic", 119692143, true));
			}
			// Each group of reward categories is an array in the data, kept in its order.
			this._rewardCategories = new global::lanvetor.DispatchingDictionary<string, ChestRewardCategory[], ChestRewardCategory[]>(k => k, v => {
				// For each key, the raw value is cast to an array and each element becomes a
				// ChestRewardCategory at the same index. An empty group gives an empty array, and
				// a value that is not an array makes the cast throw.
				global::haxe.root.Array<object> group = ((global::haxe.root.Array<object>) (v) );
				ChestRewardCategory[] categories = new ChestRewardCategory[group.length];
				for (int i = 0; i < group.length; i++) categories[i] = new ChestRewardCategory(group[i]);
				return categories;
			}, global::haxe.lang.Runtime.getField(value, "rewardCategories", 2097871659, true));
			// prefabId is required, unlike uiOrder just below it.
			this._prefabId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "prefabId", 1744026495, true));
			// uiOrder stays null when absent, so any ordering by it must decide where chests
			// without a value go.
			if (global::haxe.root.Reflect.hasField(value, "uiOrder")) {
				this._uiOrder = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "uiOrder", 1159104922, true));
			}
		}

		public string name { get { return this._get_name(); } }

		protected string _name;

		protected string _get_name() {
			return this._name;
		}

		public string desc { get { return this._get_desc(); } }

		protected string _desc;

		protected string _get_desc() {
			return this._desc;
		}

		public string icon { get { return this._get_icon(); } }

		protected string _icon;

		protected string _get_icon() {
			return this._icon;
		}

		public global::System.Collections.Generic.Dictionary<string, int> buyCost { get { return this._get_buyCost(); } }

		protected global::System.Collections.Generic.Dictionary<string, int> _buyCost;

		protected global::System.Collections.Generic.Dictionary<string, int> _get_buyCost() {
			return this._buyCost;
		}

		public global::System.Nullable<int> packAmount { get { return this._get_packAmount(); } }

		protected global::System.Nullable<int> _packAmount;

		protected global::System.Nullable<int> _get_packAmount() {
			return this._packAmount;
		}

		public global::System.Collections.Generic.Dictionary<string, int> packCost { get { return this._get_packCost(); } }

		protected global::System.Collections.Generic.Dictionary<string, int> _packCost;

		protected global::System.Collections.Generic.Dictionary<string, int> _get_packCost() {
			return this._packCost;
		}

		public global::System.Nullable<bool> free { get { return this._get_free(); } }

		protected global::System.Nullable<bool> _free;

		protected global::System.Nullable<bool> _get_free() {
			return this._free;
		}

		public global::System.Nullable<bool> tutorial { get { return this._get_tutorial(); } }

		protected global::System.Nullable<bool> _tutorial;

		protected global::System.Nullable<bool> _get_tutorial() {
			return this._tutorial;
		}

		public ChestLimitedDef limited { get { return this._get_limited(); } }

		protected ChestLimitedDef _limited;

		protected ChestLimitedDef _get_limited() {
			return this._limited;
		}

		public ChestDef_rewardLogic rewardLogic { get { return this._get_rewardLogic(); } }

		protected ChestDef_rewardLogic _rewardLogic;

		protected ChestDef_rewardLogic _get_rewardLogic() {
			return this._rewardLogic;
		}

		/// <summary>
		/// Returns the stored dictionary itself, so changes made through it are seen by every
		/// holder of this chest.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, ChestRewardCategory[]> rewardCategories { get { return this._get_rewardCategories(); } }

		protected global::System.Collections.Generic.Dictionary<string, ChestRewardCategory[]> _rewardCategories;

		protected global::System.Collections.Generic.Dictionary<string, ChestRewardCategory[]> _get_rewardCategories() {
			return this._rewardCategories;
		}

		public string prefabId { get { return this._get_prefabId(); } }

		protected string _prefabId;

		protected string _get_prefabId() {
			return this._prefabId;
		}

		public global::System.Nullable<int> uiOrder { get { return this._get_uiOrder(); } }

		protected global::System.Nullable<int> _uiOrder;

		protected global::System.Nullable<int> _get_uiOrder() {
			return this._uiOrder;
		}
	}
}
