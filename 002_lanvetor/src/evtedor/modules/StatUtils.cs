/*
 * Builds and updates the loosely typed statistics object `params`, which records what a player
 * spent and received alongside values copied from the data storage. Each spend or receive method
 * creates an array under `productsSpent` or `productsReceived` when it is missing, for either
 * `items` or `virtualCurrencies`. It then finds the first entry whose name matches and either adds
 * to that entry's amount or pushes a new entry built by `createItemProduct` or
 * `createVirutalCurrencyProduct`. `fillPlayerResources` and `fillClanData` copy values found under
 * `storage.data.self` into the same object. `checkParams` then reports whether anything was
 * recorded, using `checkProducts` with the two cached predicate classes at the end of the file.
 */
using System;
using haxe.lang;
using evtedor.core;
namespace evtedor.modules{
	/// <summary>
	/// Holds only static helpers; the instance constructors do no work.
	/// </summary>
	public class StatUtils : global::haxe.lang.HxObject {
		
		public StatUtils(global::haxe.lang.EmptyObject __hx_empty) {
		}
		
		
		public StatUtils() {
			global::evtedor.modules.StatUtils.__hx_ctor_evtedor_modules_StatUtils(this);
		}
		
		
		protected static void __hx_ctor_evtedor_modules_StatUtils(global::evtedor.modules.StatUtils __hx_this) {
		}
		
		
		/// <summary>
		/// Returns `{ item: { itemName, the type, itemAmount } }` as nested dynamic objects. The
		/// amount goes into the numeric-field slot as a double, which is why `itemAmount` is later
		/// read with `getField_f`. The spend and receive methods push this when no entry with the
		/// same name exists yet.
		/// </summary>
		public static object createItemProduct(string itemName, string itemType, int amount) {
			object item = new global::haxe.lang.DynamicObject(new int[]{637266174, 704997741}, new object[]{itemName, itemType}, new int[]{1125178187}, new double[]{((double) (amount) )});
			return new global::haxe.lang.DynamicObject(new int[]{1170195731}, new object[]{item}, new int[]{}, new double[]{});
		}
		
		
		/// <summary>
		/// Same shape for currencies: `{ virtualCurrency: { virtualCurrencyName: res, its currency
		/// type, virtualCurrencyAmount: amount } }`, with the type taken from
		/// `getVirtualCurrencyType`. For example, "real" yields PREMIUM and "wood" yields GRIND.
		/// </summary>
		public static object createVirutalCurrencyProduct(string res, int amount) {
			object product = default(object);
			string currency = global::evtedor.modules.StatUtils.getVirtualCurrencyType(res);
			product = new global::haxe.lang.DynamicObject(new int[]{1216377063, 1284108630}, new object[]{res, currency}, new int[]{1974857588}, new double[]{((double) (amount) )});
			return new global::haxe.lang.DynamicObject(new int[]{339076220}, new object[]{product}, new int[]{}, new double[]{});
		}
		
		
		/// <summary>
		/// Only the exact string "real" maps to "PREMIUM"; every other value, including null and
		/// differently cased input such as "Real", maps to "GRIND".
		/// </summary>
		public static string getVirtualCurrencyType(string res) {
			if ((res == "real")) {
				return "PREMIUM";
			}
			
			return "GRIND";
		}
		
		
		/// <summary>
		/// Copies the player's current resource counts, resource caps and two reputation values
		/// from `storage.data.self` into `params`. Each block re-reads `self` and walks its path
		/// with null checks, so a missing `self`, `player`, `resources` or `resourceLimits` skips
		/// that block without throwing.
		/// </summary>
		public static void fillPlayerResources(object @params, global::evtedor.core.DataStorage storage) {
			object self = global::haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
			object player = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "player", 934865761, true) : null );
			object resources = ( (player != null) ? global::haxe.lang.Runtime.getField(player, "resources", 967890917, true) : null );
			// Only keys present on `resources` are written, so an absent key leaves any earlier
			// value on `params` untouched; "real" is stored as `realsAmt`, with an extra s.
			if ((resources != null)) {
				object resources1 = resources;
				if (global::haxe.root.Reflect.hasField(resources1, "product")) {
					global::haxe.lang.Runtime.setField(@params, "productAmt", 815933977, global::haxe.root.Reflect.@field(resources1, "product"));
				}
				
				if (global::haxe.root.Reflect.hasField(resources1, "bucks")) {
					global::haxe.lang.Runtime.setField(@params, "bucksAmt", 1678310416, global::haxe.root.Reflect.@field(resources1, "bucks"));
				}
				
				if (global::haxe.root.Reflect.hasField(resources1, "wood")) {
					global::haxe.lang.Runtime.setField(@params, "woodAmt", 1641852123, global::haxe.root.Reflect.@field(resources1, "wood"));
				}
				
				if (global::haxe.root.Reflect.hasField(resources1, "stone")) {
					global::haxe.lang.Runtime.setField(@params, "stoneAmt", 67645091, global::haxe.root.Reflect.@field(resources1, "stone"));
				}
				
				if (global::haxe.root.Reflect.hasField(resources1, "iron")) {
					global::haxe.lang.Runtime.setField(@params, "ironAmt", 1432249760, global::haxe.root.Reflect.@field(resources1, "iron"));
				}
				
				if (global::haxe.root.Reflect.hasField(resources1, "real")) {
					global::haxe.lang.Runtime.setField(@params, "realsAmt", 612928947, global::haxe.root.Reflect.@field(resources1, "real"));
				}
				
			}
			
			object self1 = global::haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
			object resourceLimits = ( (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "resourceLimits", 404853830, true) : null );
			// Caps use the same key names with a Max suffix; there is no cap entry for "real", so
			// `realsAmt` gets no matching max here.
			if ((resourceLimits != null)) {
				object resources1 = resourceLimits;
				if (global::haxe.root.Reflect.hasField(resources1, "product")) {
					global::haxe.lang.Runtime.setField(@params, "productAmtMax", 877997579, global::haxe.root.Reflect.@field(resources1, "product"));
				}
				
				if (global::haxe.root.Reflect.hasField(resources1, "bucks")) {
					global::haxe.lang.Runtime.setField(@params, "bucksAmtMax", 1837805684, global::haxe.root.Reflect.@field(resources1, "bucks"));
				}
				
				if (global::haxe.root.Reflect.hasField(resources1, "wood")) {
					global::haxe.lang.Runtime.setField(@params, "woodAmtMax", 1901285513, global::haxe.root.Reflect.@field(resources1, "wood"));
				}
				
				if (global::haxe.root.Reflect.hasField(resources1, "stone")) {
					global::haxe.lang.Runtime.setField(@params, "stoneAmtMax", 79764417, global::haxe.root.Reflect.@field(resources1, "stone"));
				}
				
				if (global::haxe.root.Reflect.hasField(resources1, "iron")) {
					global::haxe.lang.Runtime.setField(@params, "ironAmtMax", 99328228, global::haxe.root.Reflect.@field(resources1, "iron"));
				}
				
			}
			
			object self2 = global::haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
			object reputation = ( (self2 != null) ? global::haxe.lang.Runtime.getField(self2, "reputation", 1779036217, true) : null );
			object val = ( (reputation != null) ? global::haxe.root.Reflect.@field(reputation, "force") : null );
			// Unlike the resource fields, `forceAmt` is always written: a missing reputation or
			// force value becomes 0, and any other value is converted with `Runtime.toInt`.
			global::haxe.lang.Runtime.setField(@params, "forceAmt", 708232413, ((object) (( (val != null) ? global::haxe.lang.Runtime.toInt(val) : 0 )) ));
			object self3 = global::haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
			object reputation1 = ( (self3 != null) ? global::haxe.lang.Runtime.getField(self3, "reputation", 1779036217, true) : null );
			object val1 = ( (reputation1 != null) ? global::haxe.root.Reflect.@field(reputation1, "loyality") : null );
			// Same rule for `loyality`, which is read and written under that spelling; the read
			// key must match the stored data exactly or the value always comes out as 0.
			global::haxe.lang.Runtime.setField(@params, "loyalityAmt", 1065738811, ((object) (( (val1 != null) ? global::haxe.lang.Runtime.toInt(val1) : 0 )) ));
		}
		
		
		/// <summary>
		/// Copies `clanId` and `clanRole` from `storage.data.self` onto `params`, each only when
		/// the value read is non-null. A player without these values leaves the keys absent or at
		/// their prior values.
		/// </summary>
		public static void fillClanData(object @params, global::evtedor.core.DataStorage storage) {
			object self = global::haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
			string clanId = ( (self != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "clanId", 84724049, true)) : null );
			if ((clanId != null)) {
				global::haxe.lang.Runtime.setField(@params, "clanId", 84724049, ((object) (clanId) ));
			}
			
			object self1 = global::haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
			string role = ( (self1 != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self1, "clanRole", 2127176300, true)) : null );
			if ((role != null)) {
				global::haxe.lang.Runtime.setField(@params, "clanRole", 2127176300, ((object) (role) ));
			}
			
		}
		
		
		/// <summary>
		/// Adds `amount` of a named item to `params.productsSpent.items`; `params.productsSpent`
		/// must already exist, since only the `items` array beneath it is created here. Amounts
		/// accumulate: spending 3 and then 2 of the same `itemName` leaves one entry with
		/// `itemAmount` 5.
		/// </summary>
		public static void spendItem(object @params, string itemName, string itemType, int amount) {
			// Creates the array on first use so later calls can push into it.
			if ((((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(@params, "productsSpent", 925862506, true), "items", 1108126720, true)) ) == null)) {
				global::haxe.lang.Runtime.setField(global::haxe.lang.Runtime.getField(@params, "productsSpent", 925862506, true), "items", 1108126720, ((object) (new global::haxe.root.Array(new object[]{})) ));
			}
			
			object prod = default(object);
			global::haxe.root.Array products = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(@params, "productsSpent", 925862506, true), "items", 1108126720, true)) );
			// Guard that throws a wrapped Haxe exception if the array is still null after the step
			// above.
			if ((products == null)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/Stats.hx:207: characters 21-54)");
			}
			
			// Linear search for the first entry whose `item.itemName` equals `itemName`; matching
			// is by name only, so `itemType` is ignored when merging into an existing entry.
			int i = 0;
			while (( i < products.length )) {
				object prod1 = products.__get(i);
				 ++i;
				if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(prod1, "item", 1170195731, true), "itemName", 637266174, true)) == itemName)) {
					prod = prod1;
					break;
				}
				
			}
			
			// With no match, a new entry is appended. With a match, `itemAmount` is read as a
			// double, truncated to int, increased by `amount` and stored back as a double, so a
			// stored 2.7 plus 1 becomes 3.
			if ((prod == null)) {
				products.push(global::evtedor.modules.StatUtils.createItemProduct(itemName, itemType, amount));
			}
			else {
				object item = global::haxe.lang.Runtime.getField(prod, "item", 1170195731, true);
				global::haxe.lang.Runtime.setField_f(item, "itemAmount", 1125178187, ((double) (((int) (global::haxe.lang.Runtime.getField_f(item, "itemAmount", 1125178187, true)) ) + amount) ));
			}
			
		}
		
		
		/// <summary>
		/// Mirror of `spendItem` that records into `params.productsReceived.items`. The same lazy
		/// creation, first-match-by-name search and truncate-then-add accumulation apply, and
		/// `params.productsReceived` must already exist.
		/// </summary>
		public static void receiveItem(object @params, string itemName, string itemType, int amount) {
			if ((((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(@params, "productsReceived", 685203365, true), "items", 1108126720, true)) ) == null)) {
				global::haxe.lang.Runtime.setField(global::haxe.lang.Runtime.getField(@params, "productsReceived", 685203365, true), "items", 1108126720, ((object) (new global::haxe.root.Array(new object[]{})) ));
			}
			
			object prod = default(object);
			global::haxe.root.Array products = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(@params, "productsReceived", 685203365, true), "items", 1108126720, true)) );
			if ((products == null)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/Stats.hx:224: characters 21-57)");
			}
			
			int i = 0;
			while (( i < products.length )) {
				object prod1 = products.__get(i);
				 ++i;
				if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(prod1, "item", 1170195731, true), "itemName", 637266174, true)) == itemName)) {
					prod = prod1;
					break;
				}
				
			}
			
			if ((prod == null)) {
				products.push(global::evtedor.modules.StatUtils.createItemProduct(itemName, itemType, amount));
			}
			else {
				object item = global::haxe.lang.Runtime.getField(prod, "item", 1170195731, true);
				global::haxe.lang.Runtime.setField_f(item, "itemAmount", 1125178187, ((double) (((int) (global::haxe.lang.Runtime.getField_f(item, "itemAmount", 1125178187, true)) ) + amount) ));
			}
			
		}
		
		
		/// <summary>
		/// Records `amount` of the resource `res` under `params.productsSpent.virtualCurrencies`,
		/// keyed by `virtualCurrencyName`. The first time `res` is seen, a new entry is pushed with
		/// its type from `getVirtualCurrencyType`. Later calls add to `virtualCurrencyAmount` with
		/// the same truncate-then-add rule as the item methods.
		/// </summary>
		public static void spendResource(object @params, string res, int amount) {
			if ((((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(@params, "productsSpent", 925862506, true), "virtualCurrencies", 2026450906, true)) ) == null)) {
				global::haxe.lang.Runtime.setField(global::haxe.lang.Runtime.getField(@params, "productsSpent", 925862506, true), "virtualCurrencies", 2026450906, ((object) (new global::haxe.root.Array(new object[]{})) ));
			}
			
			object prod = default(object);
			global::haxe.root.Array products = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(@params, "productsSpent", 925862506, true), "virtualCurrencies", 2026450906, true)) );
			if ((products == null)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/Stats.hx:241: characters 21-66)");
			}
			
			int i = 0;
			while (( i < products.length )) {
				object prod1 = products.__get(i);
				 ++i;
				// Matches on `virtualCurrencyName` only; the currency type set when the entry was
				// created is not revisited.
				if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(prod1, "virtualCurrency", 339076220, true), "virtualCurrencyName", 1216377063, true)) == res)) {
					prod = prod1;
					break;
				}
				
			}
			
			if ((prod == null)) {
				products.push(global::evtedor.modules.StatUtils.createVirutalCurrencyProduct(res, amount));
			}
			else {
				object currency = global::haxe.lang.Runtime.getField(prod, "virtualCurrency", 339076220, true);
				global::haxe.lang.Runtime.setField_f(currency, "virtualCurrencyAmount", 1974857588, ((double) (((int) (global::haxe.lang.Runtime.getField_f(currency, "virtualCurrencyAmount", 1974857588, true)) ) + amount) ));
			}
			
		}
		
		
		/// <summary>
		/// Mirror of `spendResource` for `params.productsReceived.virtualCurrencies`. In both, the
		/// given `amount` is added as is to a running total, whatever its sign.
		/// </summary>
		public static void receiveResource(object @params, string res, int amount) {
			if ((((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(@params, "productsReceived", 685203365, true), "virtualCurrencies", 2026450906, true)) ) == null)) {
				global::haxe.lang.Runtime.setField(global::haxe.lang.Runtime.getField(@params, "productsReceived", 685203365, true), "virtualCurrencies", 2026450906, ((object) (new global::haxe.root.Array(new object[]{})) ));
			}
			
			object prod = default(object);
			global::haxe.root.Array products = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(@params, "productsReceived", 685203365, true), "virtualCurrencies", 2026450906, true)) );
			if ((products == null)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/Stats.hx:258: characters 21-69)");
			}
			
			int i = 0;
			while (( i < products.length )) {
				object prod1 = products.__get(i);
				 ++i;
				if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(prod1, "virtualCurrency", 339076220, true), "virtualCurrencyName", 1216377063, true)) == res)) {
					prod = prod1;
					break;
				}
				
			}
			
			if ((prod == null)) {
				products.push(global::evtedor.modules.StatUtils.createVirutalCurrencyProduct(res, amount));
			}
			else {
				object currency = global::haxe.lang.Runtime.getField(prod, "virtualCurrency", 339076220, true);
				global::haxe.lang.Runtime.setField_f(currency, "virtualCurrencyAmount", 1974857588, ((double) (((int) (global::haxe.lang.Runtime.getField_f(currency, "virtualCurrencyAmount", 1974857588, true)) ) + amount) ));
			}
			
		}
		
		
		/// <summary>
		/// Returns true as soon as `check` gives a truthy value for an element and stops there; a
		/// null or empty array returns false. Each element is passed in the dynamic slot of
		/// `__hx_invoke1_o`, with 0 in the float slot.
		/// </summary>
		public static bool checkProducts(global::haxe.root.Array products, global::haxe.lang.Function check) {
			if ((products == null)) {
				return false;
			}
			
			int i = 0;
			while (( i < products.length )) {
				// The index advances inside the call expression, so each element is tested once in
				// order.
				if (global::haxe.lang.Runtime.toBool(check.__hx_invoke1_o(((double) (0) ), products.__get(i++)))) {
					return true;
				}
				
			}
			
			return false;
		}
		
		
		/// <summary>
		/// Reuses one predicate instance, created on the first call and kept in the static
		/// `__hx_current`, which is true for entries whose `itemAmount` truncated to int is above
		/// 0.
		/// </summary>
		public static bool checkItems(global::haxe.root.Array products) {
			global::evtedor.modules.StatUtils_checkItems_286__Fun check = default(global::evtedor.modules.StatUtils_checkItems_286__Fun);
			if ((global::evtedor.modules.StatUtils_checkItems_286__Fun.__hx_current != null)) {
				check = global::evtedor.modules.StatUtils_checkItems_286__Fun.__hx_current;
			}
			else {
				check = new global::evtedor.modules.StatUtils_checkItems_286__Fun();
				global::evtedor.modules.StatUtils_checkItems_286__Fun.__hx_current = check;
			}
			
			return global::evtedor.modules.StatUtils.checkProducts(products, check);
		}
		
		
		/// <summary>
		/// Same caching pattern with the currency predicate, which tests `virtualCurrencyAmount`
		/// instead.
		/// </summary>
		public static bool checkVirtualCurrencies(global::haxe.root.Array products) {
			global::evtedor.modules.StatUtils_checkVirtualCurrencies_290__Fun check = default(global::evtedor.modules.StatUtils_checkVirtualCurrencies_290__Fun);
			if ((global::evtedor.modules.StatUtils_checkVirtualCurrencies_290__Fun.__hx_current != null)) {
				check = global::evtedor.modules.StatUtils_checkVirtualCurrencies_290__Fun.__hx_current;
			}
			else {
				check = new global::evtedor.modules.StatUtils_checkVirtualCurrencies_290__Fun();
				global::evtedor.modules.StatUtils_checkVirtualCurrencies_290__Fun.__hx_current = check;
			}
			
			return global::evtedor.modules.StatUtils.checkProducts(products, check);
		}
		
		
		/// <summary>
		/// Returns true if any of the four arrays (received items, received currencies, spent
		/// items, spent currencies) has an entry with a positive amount; the &amp;&amp; chain stops
		/// at the first such array. Only when none has one does the result fall back to whether
		/// `productsSpent.realCurrency` is non-null. Example: received items holding only
		/// `itemAmount` 0, the other arrays null or empty and no `realCurrency` gives false; the
		/// same with `realCurrency` set gives true.
		/// </summary>
		public static bool checkParams(object @params) {
			if ((((!(global::evtedor.modules.StatUtils.checkItems(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(@params, "productsReceived", 685203365, true), "items", 1108126720, true)) ))) && !(global::evtedor.modules.StatUtils.checkVirtualCurrencies(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(@params, "productsReceived", 685203365, true), "virtualCurrencies", 2026450906, true)) )))) && !(global::evtedor.modules.StatUtils.checkItems(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(@params, "productsSpent", 925862506, true), "items", 1108126720, true)) )))) && !(global::evtedor.modules.StatUtils.checkVirtualCurrencies(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(@params, "productsSpent", 925862506, true), "virtualCurrencies", 2026450906, true)) ))))) {
				return !((global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(@params, "productsSpent", 925862506, true), "realCurrency", 1845861583, true) == null));
			}
			
			return true;
		}
		
		
	}
}

namespace evtedor.modules{
	/// <summary>
	/// Predicate used by `checkItems`; `__hx_current` holds the single shared instance.
	/// </summary>
	public class StatUtils_checkItems_286__Fun : global::haxe.lang.Function {
		public  StatUtils_checkItems_286__Fun() : base(1, 0) {
		}
		
		
		/// <summary>
		/// Filled by `checkItems` on its first call and null until then.
		/// </summary>
		public static global::evtedor.modules.StatUtils_checkItems_286__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// If the dynamic argument is undefined, the boxed float argument is used instead;
			// `checkProducts` always passes the element as the dynamic one.
			object item = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : __fn_dyn1);
			// True only when the amount truncated to int is at least 1, so 0.9 counts as nothing.
			return ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(item, "item", 1170195731, true), "itemAmount", 1125178187, true)) ) > 0;
		}
		
		
	}
}

namespace evtedor.modules{
	/// <summary>
	/// Currency counterpart of the item predicate, reading `virtualCurrency.virtualCurrencyAmount`;
	/// its `__hx_current` is filled by `checkVirtualCurrencies`.
	/// </summary>
	public class StatUtils_checkVirtualCurrencies_290__Fun : global::haxe.lang.Function {
		public  StatUtils_checkVirtualCurrencies_290__Fun() : base(1, 0) {
		}
		
		
		public static global::evtedor.modules.StatUtils_checkVirtualCurrencies_290__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object item = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : __fn_dyn1);
			// Same truncation rule: an amount of 0.5 gives 0 and is not counted.
			return ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(item, "virtualCurrency", 339076220, true), "virtualCurrencyAmount", 1974857588, true)) ) > 0;
		}
		
		
	}
}
