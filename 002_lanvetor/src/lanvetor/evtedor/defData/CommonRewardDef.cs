/*
 * Holds the parts of a reward read from a decoded object and keeps them current through path-based
 * change dispatch. Chests, consumables, hero parts and resources are DispatchingDictionary maps,
 * while heroAbilities and heroes are arrays. The constructor builds only the parts the object
 * contains and leaves the others null. Dispatch either replaces a whole part and raises that
 * part's event, or, for the four dictionary parts, passes the remaining path into the dictionary
 * so a single entry can change. Each dictionary gets its key and value converters from cached
 * function objects that are created on first use and then shared.
 */
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
	public class CommonRewardDef : global::lanvetor.IDispatcher {

		/// <summary>
		/// Each block is guarded by hasField. A reward that lists only resources leaves the other
		/// five fields null, and their properties return null.
		/// </summary>
		public CommonRewardDef(object value) {
			if (global::haxe.root.Reflect.hasField(value, "chests")) {
				// The ?? returns the cached instance, or creates and stores one on first use.
				// Later constructions reuse that same converter object.
				global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_6 chestsKeyFun = global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_6.__hx_current ?? (global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_6.__hx_current = new global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_6());
				global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_5 chestsValueFun = global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_5.__hx_current ?? (global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_5.__hx_current = new global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_5());
				// The dictionary receives three things: a key converter that returns its string
				// unchanged, a value converter that goes through Runtime.toInt, and the raw chests
				// object to read from.
				this._chests = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(new global::System.Func<string, string>(chestsKeyFun.Delegate), new global::System.Func<object, int>(chestsValueFun.Delegate), global::haxe.lang.Runtime.getField(value, "chests", 974865042, true));
			}

			// Consumables follow the same pattern with their own pair of cached converters.
			if (global::haxe.root.Reflect.hasField(value, "consumables")) {
				global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_4 consumablesKeyFun = global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_4.__hx_current ?? (global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_4.__hx_current = new global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_4());
				global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_3 consumablesValueFun = global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_3.__hx_current ?? (global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_3.__hx_current = new global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_3());
				this._consumables = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(new global::System.Func<string, string>(consumablesKeyFun.Delegate), new global::System.Func<object, int>(consumablesValueFun.Delegate), global::haxe.lang.Runtime.getField(value, "consumables", 1021241968, true));
			}

			if (global::haxe.root.Reflect.hasField(value, "heroAbilities")) {
				// The field must be a haxe Array, and each entry keeps its index in the result.
				global::haxe.root.Array _this = ((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(value, "heroAbilities", 2106764590, true)));
				int _this1 = _this.length;
				this._heroAbilities = new global::lanvetor.evtedor.defData.HeroAbilityReward[_this1];
				// Counts down from the length to 0, as the other array builds do. An empty array
				// gives a zero-length result, not null.
				while (_this1-- > 0) {
					this._heroAbilities[_this1] = new global::lanvetor.evtedor.defData.HeroAbilityReward(_this.__get(_this1));
				}
			}

			// heroParts follows the chests pattern with its own converter pair.
			if (global::haxe.root.Reflect.hasField(value, "heroParts")) {
				global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_2 heroPartsKeyFun = global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_2.__hx_current ?? (global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_2.__hx_current = new global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_2());
				global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_1 heroPartsValueFun = global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_1.__hx_current ?? (global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_1.__hx_current = new global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_1());
				this._heroParts = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(new global::System.Func<string, string>(heroPartsKeyFun.Delegate), new global::System.Func<object, int>(heroPartsValueFun.Delegate), global::haxe.lang.Runtime.getField(value, "heroParts", 2041093830, true));
			}

			if (global::haxe.root.Reflect.hasField(value, "heroes")) {
				// Built like heroAbilities, but from HeroBoostRewardDef entries.
				global::haxe.root.Array _this2 = ((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(value, "heroes", 138740456, true)));
				int _this3 = _this2.length;
				this._heroes = new global::lanvetor.evtedor.defData.HeroBoostRewardDef[_this3];
				while (_this3-- > 0) {
					this._heroes[_this3] = new global::lanvetor.evtedor.defData.HeroBoostRewardDef(_this2.__get(_this3));
				}
			}

			// Resources use the last converter pair. Like the other maps, the field stays null
			// when the data has no "resources" field.
			if (global::haxe.root.Reflect.hasField(value, "resources")) {
				global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_0 resourcesKeyFun = global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_0.__hx_current ?? (global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_0.__hx_current = new global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun_0());
				global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun resourcesValueFun = global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun.__hx_current ?? (global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun.__hx_current = new global::lanvetor.evtedor.defData.CommonRewardDef_new_711__Fun());
				this._resources = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(new global::System.Func<string, string>(resourcesKeyFun.Delegate), new global::System.Func<object, int>(resourcesValueFun.Delegate), global::haxe.lang.Runtime.getField(value, "resources", 967890917, true));
			}
		}

		/// <summary>
		/// Each event carries the field's new value after a whole-field replace, and that value may
		/// be null. Changes forwarded into a dictionary raise none of these events here.
		/// </summary>
		public event System.Action<DispatchingDictionary<string, int, System.Nullable<int>>> resourcesChanged;

		public event System.Action<global::lanvetor.evtedor.defData.HeroBoostRewardDef[]> heroesChanged;

		public event System.Action<DispatchingDictionary<string, int, System.Nullable<int>>> heroPartsChanged;

		public event System.Action<global::lanvetor.evtedor.defData.HeroAbilityReward[]> heroAbilitiesChanged;

		public event System.Action<DispatchingDictionary<string, int, System.Nullable<int>>> consumablesChanged;

		public event System.Action<DispatchingDictionary<string, int, System.Nullable<int>>> chestsChanged;

		/// <summary>
		/// Routes one change by popping the next path name and switching on it. When no names
		/// remain below it, the whole field is replaced. When more remain, dictionary fields
		/// forward the rest and array fields throw. For a two-name stack with "resources" on top,
		/// the pop leaves one name, tail is true, and resources.Dispatch receives that name and the
		/// value.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string _g = path.Pop();
			// tail is computed after the pop, so it tells whether any names remain below the
			// current one.
			bool tail = path.Count > 0;
			switch (_g) {
			case "chests": {
				// Without a tail the whole map is replaced. With a tail the rest of the path goes
				// to the current chests dictionary, which must not be null, and the result of that
				// call is not used.
				if (!(tail)) {
					// Starts as null, so a null value clears chests instead of building an empty
					// dictionary.
					global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> chestsVal = null;
					if (value != null) {
						// These Dispatch-side converters are separate cached classes from the
						// constructor's, but they behave the same way: the key is returned
						// unchanged and the value goes through Runtime.toInt.
						global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_6 keyFun = global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_6.__hx_current ?? (global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_6.__hx_current = new global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_6());
						global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_5 valueFun = global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_5.__hx_current ?? (global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_5.__hx_current = new global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_5());
						chestsVal = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(new global::System.Func<string, string>(keyFun.Delegate), new global::System.Func<object, int>(valueFun.Delegate), value);
					}

					// The old dictionary object is swapped out, not updated, so anyone still
					// holding it keeps the old contents.
					this._chests = chestsVal;
					// The event fires after the field is set, so a handler reading chests sees the
					// new map.
					if (this.chestsChanged != null) {
						this.chestsChanged(this._chests);
					}
				} else {
					((this.chests)).Dispatch(path, value);
				}
				// Reached after either branch, so a forwarded change also counts as handled and
				// the method returns true.
				break;
			}
			case "consumables": {
				// Mirrors chests: a one-name path replaces the map, and a deeper path is forwarded
				// to the current consumables map.
				if (!(tail)) {
					global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> consumablesVal = null;
					if (value != null) {
						global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_4 keyFun1 = global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_4.__hx_current ?? (global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_4.__hx_current = new global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_4());
						global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_3 valueFun1 = global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_3.__hx_current ?? (global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_3.__hx_current = new global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_3());
						consumablesVal = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(new global::System.Func<string, string>(keyFun1.Delegate), new global::System.Func<object, int>(valueFun1.Delegate), value);
					}

					this._consumables = consumablesVal;
					if (this.consumablesChanged != null) {
						this.consumablesChanged(this._consumables);
					}
				} else {
					((this.consumables)).Dispatch(path, value);
				}
				break;
			}
			case "heroAbilities": {
				if (!(tail)) {
					// Array fields accept no nested paths. A null value clears the field, and any
					// other value must be a haxe Array.
					global::lanvetor.evtedor.defData.HeroAbilityReward[] tmp = null;
					if (value == null) {
						tmp = null;
					} else {
						global::haxe.root.Array arrVal = ((global::haxe.root.Array)(value));
						int _this = arrVal.length;
						global::lanvetor.evtedor.defData.HeroAbilityReward[] result = new global::lanvetor.evtedor.defData.HeroAbilityReward[_this];
						while (_this-- > 0) {
							// The array is rebuilt in full from the new data, and no entries of
							// the previous array are reused.
							result[_this] = new global::lanvetor.evtedor.defData.HeroAbilityReward(arrVal.__get(_this));
						}

						tmp = result;
					}

					this._heroAbilities = tmp;
					if (this.heroAbilitiesChanged != null) {
						this.heroAbilitiesChanged(this._heroAbilities);
					}
				} else {
					// Thrown after the name was popped, so the path stack is one name shorter.
					throw new global::System.Exception("Invalid change dispatch: heroAbilities");
				}
				break;
			}
			case "heroParts": {
				// Same replace-or-forward rule as chests, applied to the heroParts map.
				if (!(tail)) {
					global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> heroPartsVal = null;
					if (value != null) {
						global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_2 keyFun2 = global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_2.__hx_current ?? (global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_2.__hx_current = new global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_2());
						global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_1 valueFun2 = global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_1.__hx_current ?? (global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_1.__hx_current = new global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_1());
						heroPartsVal = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(new global::System.Func<string, string>(keyFun2.Delegate), new global::System.Func<object, int>(valueFun2.Delegate), value);
					}

					this._heroParts = heroPartsVal;
					if (this.heroPartsChanged != null) {
						this.heroPartsChanged(this._heroParts);
					}
				} else {
					((this.heroParts)).Dispatch(path, value);
				}
				break;
			}
			case "heroes": {
				// Same as heroAbilities, but built from HeroBoostRewardDef entries.
				if (!(tail)) {
					global::lanvetor.evtedor.defData.HeroBoostRewardDef[] tmp1 = null;
					if (value == null) {
						tmp1 = null;
					} else {
						global::haxe.root.Array arrVal1 = ((global::haxe.root.Array)(value));
						int _this1 = arrVal1.length;
						global::lanvetor.evtedor.defData.HeroBoostRewardDef[] result1 = new global::lanvetor.evtedor.defData.HeroBoostRewardDef[_this1];
						while (_this1-- > 0) {
							result1[_this1] = new global::lanvetor.evtedor.defData.HeroBoostRewardDef(arrVal1.__get(_this1));
						}

						tmp1 = result1;
					}

					this._heroes = tmp1;
					if (this.heroesChanged != null) {
						this.heroesChanged(this._heroes);
					}
				} else {
					throw new global::System.Exception("Invalid change dispatch: heroes");
				}
				break;
			}
			case "resources": {
				// Same replace-or-forward rule as chests, applied to the resources map.
				if (!(tail)) {
					global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> resourcesVal = null;
					if (value != null) {
						global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_0 keyFun3 = global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_0.__hx_current ?? (global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_0.__hx_current = new global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun_0());
						global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun valueFun3 = global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun.__hx_current ?? (global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun.__hx_current = new global::lanvetor.evtedor.defData.CommonRewardDef_Dispatch_711__Fun());
						resourcesVal = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(new global::System.Func<string, string>(keyFun3.Delegate), new global::System.Func<object, int>(valueFun3.Delegate), value);
					}

					this._resources = resourcesVal;
					if (this.resourcesChanged != null) {
						this.resourcesChanged(this._resources);
					}
				} else {
					((this.resources)).Dispatch(path, value);
				}
				break;
			}
			default:
			{
				// Pushing the name back leaves the stack as it was, so a caller that gets false
				// can try another handler with the same path.
				path.Push(_g);
				return false;
			}
			}

			return true;
		}

		/// <summary>
		/// The properties return the stored references directly and are null for any part the data
		/// never supplied.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> resources {
			get {
				return this._get_resources();
			}
		}

		public global::lanvetor.evtedor.defData.HeroBoostRewardDef[] heroes {
			get {
				return this._get_heroes();
			}
		}

		public global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> heroParts {
			get {
				return this._get_heroParts();
			}
		}

		public global::lanvetor.evtedor.defData.HeroAbilityReward[] heroAbilities {
			get {
				return this._get_heroAbilities();
			}
		}

		public global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> consumables {
			get {
				return this._get_consumables();
			}
		}

		public global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> chests {
			get {
				return this._get_chests();
			}
		}

		/// <summary>
		/// Written only by the constructor and by Dispatch. A null means the part was absent or was
		/// cleared by a null dispatch.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _chests;
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _consumables;
		protected global::lanvetor.evtedor.defData.HeroAbilityReward[] _heroAbilities;
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _heroParts;
		protected global::lanvetor.evtedor.defData.HeroBoostRewardDef[] _heroes;
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _resources;
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _get_chests() {
			return this._chests;
		}

		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _get_consumables() {
			return this._consumables;
		}

		protected global::lanvetor.evtedor.defData.HeroAbilityReward[] _get_heroAbilities() {
			return this._heroAbilities;
		}

		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _get_heroParts() {
			return this._heroParts;
		}

		protected global::lanvetor.evtedor.defData.HeroBoostRewardDef[] _get_heroes() {
			return this._heroes;
		}

		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _get_resources() {
			return this._resources;
		}
	}
}
