/*
 * Shared base for offer generators: it keeps four collaborators (definitions, random source,
 * offers module and data storage) and supplies helpers that a subclass calls while building an
 * offer. The helpers pick a random pack duration, derive a bonus budget from tier and
 * payment-status settings, and turn a budget into a boost consumable or a set of chests.
 * createOffer, getType and getTypeSlot throw here, so each concrete generator must override them.
 * getPackDuration calls getType, so it only works in such a subclass. The __hx_ methods let the
 * dynamic runtime read, write and invoke these members by field-name hash.
 */
using System;


#line default
namespace evtedor.modules.offerGenerators {
	public class OfferGeneratorBase : haxe.lang.HxObject, haxe.lang.IHxObject, global::evtedor.modules.offerGenerators.IOfferGenerator {
		
		/// <summary>
		/// Leaves all four collaborator fields null; a subclass chaining to this constructor must
		/// assign them afterwards, for example by calling a static constructor helper.
		/// </summary>
		public OfferGeneratorBase(haxe.lang.EmptyObject empty) {
		}
		
		/// <summary>
		/// Field setup lives in the static helper below, so a subclass can chain to the empty
		/// constructor and still run the same assignments on its own instance.
		/// </summary>
		public OfferGeneratorBase(global::evtedor.core.DefStorage defs, global::evtedor.modules.RandomModule random, global::evtedor.modules.OffersModule offers, global::evtedor.core.DataStorage storage) {
			global::evtedor.modules.offerGenerators.OfferGeneratorBase.__hx_ctor_evtedor_modules_offerGenerators_OfferGeneratorBase(this, defs, random, offers, storage);
		}
		
		/// <summary>
		/// Stores the references as given with no null checks, so a missing collaborator only fails
		/// when a helper first uses it.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_offerGenerators_OfferGeneratorBase(global::evtedor.modules.offerGenerators.OfferGeneratorBase __hx_this, global::evtedor.core.DefStorage defs, global::evtedor.modules.RandomModule random, global::evtedor.modules.OffersModule offers, global::evtedor.core.DataStorage storage) {
			__hx_this.defs = defs;
			__hx_this.random = random;
			__hx_this.offers = offers;
			__hx_this.storage = storage;
		}
		
		
		/// <summary>
		/// Definition tree queried by key path through _get; the helpers here treat a null result
		/// as a missing setting and either throw or fall back.
		/// </summary>
		public  global::evtedor.core.DefStorage defs;
		
		/// <summary>
		/// random() is multiplied by a list length and truncated to an index throughout, so it is
		/// used as a value in [0, 1).
		/// </summary>
		public  global::evtedor.modules.RandomModule random;
		
		/// <summary>
		/// Not read by the helpers in this class; subclasses use it to publish the offer they
		/// build.
		/// </summary>
		public  global::evtedor.modules.OffersModule offers;
		
		/// <summary>
		/// Read only by generateOfferBudget, which looks up per-player payment data under
		/// data.self.srPayments.
		/// </summary>
		public  global::evtedor.core.DataStorage storage;
		
		/// <summary>
		/// Entry point that each concrete generator overrides; the base throws. tier is a dynamic
		/// object: its tier field keys the budget settings and its optional srData field points at
		/// stored payment data.
		/// </summary>
		public virtual  void createOffer(object tier, string paymentStatus, double time) {
			throw global::haxe.lang.HaxeException.wrap("createOffer not implemented");
		}
		
		
		/// <summary>
		/// getPackDuration uses the returned string as the key under offerSettings.local.durations,
		/// so an override is needed before that helper runs.
		/// </summary>
		public virtual  string getType() {
			throw global::haxe.lang.HaxeException.wrap("getType not implemented");
		}
		
		
		public virtual  string getTypeSlot() {
			throw global::haxe.lang.HaxeException.wrap("getSlotType not implemented");
		}
		
		
		/// <summary>
		/// Picks one entry uniformly from offerSettings.local.durations.&lt;type&gt; and throws
		/// when that list is absent. Example: durations [3, 7] and random() = 0.6 give index
		/// int(0.6 * 2) = 1, so 7 is returned.
		/// </summary>
		public virtual  double getPackDuration() {
			global::haxe.root.Array durations = ((global::haxe.root.Array) (this.defs._get(new global::haxe.root.Array(new object[]{"offerSettings", "local", "durations", this.getType()}))) );
			if (durations != null) {
			}
			 else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/OfferGeneratorBase.hx:46: characters 25-82)");
			}
			int durationsLength = durations.length;
			return global::haxe.lang.Runtime.toDouble(durations.__get(((int) (this.random.random() * durationsLength) )));
		}
		
		
		/// <summary>
		/// Reads the scientificRevenue.isActive flag through Runtime.toBool; nothing in this class
		/// calls it.
		/// </summary>
		public virtual  bool isScientificRevenue() {
			return global::haxe.lang.Runtime.toBool(this.defs._get(new global::haxe.root.Array(new object[]{"scientificRevenue", "isActive"})));
		}
		
		
		/// <summary>
		/// Builds the offer's bonus numbers in four steps: find the budget settings for tier.tier
		/// and the payment status; pick one bonus percentage and one flat bonus at random from that
		/// status; compute creditExchange from the tier's product price; and, when tier carries
		/// srData, replace the two bonuses with values stored for the player. Throws if the tier
		/// has no settings or no usdPrice, or if srData points to a product that storage lacks.
		/// Returns a dynamic object holding the three numbers as float fields.
		/// </summary>
		public virtual  object generateOfferBudget(object tier, string paymentStatus) {
			object settingsValue = this.defs._get(new global::haxe.root.Array(new object[]{"offerSettings", "local", "budgetSettings", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(tier, "tier", 1291633954, true))}));
			object budgetSettings = ( ( settingsValue != null ) ? (settingsValue) : (null) );
			if (budgetSettings == null) {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Нет настроек паков для тира ", global::haxe.root.Std.@string(tier)), " / "), paymentStatus));
			}
			// An unknown payment status is logged and then replaced by payedVeryLongAgo when that
			// entry exists, or otherwise by a randomly chosen status key.
			if (!(global::haxe.root.Reflect.hasField(budgetSettings, paymentStatus))) {
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Нет настроек пака платежного статуса для ", global::haxe.root.Std.@string(tier)), " и статуса "), paymentStatus), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"generateOfferBudget", "evtedor.modules.offerGenerators.OfferGeneratorBase", "OfferGeneratorBase.hx"}, new int[]{1981972957}, new double[]{((double) (60) )}));
				if (global::haxe.root.Reflect.hasField(budgetSettings, "payedVeryLongAgo")) {
					paymentStatus = "payedVeryLongAgo";
				}
				 else {
					global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(budgetSettings);
					int keysLength = keys.length;
					paymentStatus = global::haxe.lang.Runtime.toString(keys.__get(((int) (this.random.random() * keysLength) )));
				}
			}
			// The chosen status entry must provide bonusPct and bonusReal arrays and a
			// coversionRate number; these are read without null checks.
			object status = ((object) (global::haxe.root.Reflect.field(budgetSettings, paymentStatus)) );
			object productUSDPrice = this.defs._get(new global::haxe.root.Array(new object[]{"productValues", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(tier, "tier", 1291633954, true)), "usdPrice"}));
			int productPrice = 0;
			if (productUSDPrice != null) {
				productPrice = global::haxe.lang.Runtime.toInt(productUSDPrice);
			}
			 else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/OfferGeneratorBase.hx:64: characters 36-86)");
			}
			// usdPrice is divided by 100 and rounded to an integer; for example, 499 gives 4.99
			// and then 5.
			int usdAdjust = global::haxe.root.Math.round(((double) (productPrice) ) / 100.0);
			global::haxe.root.Array bonusPctOptions = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(status, "bonusPct", 310530498, true)) );
			int bonusPctOptionsLength = bonusPctOptions.length;
			int bonusPct = global::haxe.lang.Runtime.toInt(bonusPctOptions.__get(((int) (this.random.random() * bonusPctOptionsLength) )));
			global::haxe.root.Array bonusRealOptions = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(status, "bonusReal", 551098781, true)) );
			int bonusRealOptionsLength = bonusRealOptions.length;
			int bonusReal = global::haxe.lang.Runtime.toInt(bonusRealOptions.__get(((int) (this.random.random() * bonusRealOptionsLength) )));
			// coversionRate is truncated to int before use, and the whole result is truncated
			// toward zero. Example: usdAdjust 5, bonusPct 20, coversionRate 100 and bonusReal 10
			// give 5 * 0.2 * 100 - 10 = 90.
			int creditExchange = ((int) (usdAdjust * (bonusPct / 100.0) * ((int) (global::haxe.lang.Runtime.getField_f(status, "coversionRate", 1560142572, true)) ) - bonusReal) );
			global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.toString(((object) (creditExchange) )) + " = " + global::haxe.lang.Runtime.toString(((object) (usdAdjust) )) + " * (" + global::haxe.lang.Runtime.toString(((object) (bonusPct) )) + " / 100)" + " * " + global::haxe.lang.Runtime.toString(((object) (((int) (global::haxe.lang.Runtime.getField_f(status, "coversionRate", 1560142572, true)) )) )) + " - " + global::haxe.lang.Runtime.toString(((object) (bonusReal) )), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"generateOfferBudget", "evtedor.modules.offerGenerators.OfferGeneratorBase", "OfferGeneratorBase.hx"}, new int[]{1981972957}, new double[]{((double) (69) )}));
			// With srData present, bonusPct and bonusReal are taken from
			// storage.data.self.srPayments[wallId].products[sku]; the price-based creditExchange
			// computed above is returned unchanged.
			object data = global::haxe.lang.Runtime.getField(tier, "srData", 1274356329, true);
			if (data != null) {
				// Each step of the path is null-propagated, so any missing link leaves product
				// null and reaches the throw below.
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object srPayments = ( (( selfData != null )) ? (global::haxe.lang.Runtime.getField(selfData, "srPayments", 1498190444, true)) : (null) );
				object wall = ((object) (( (( srPayments != null )) ? (global::haxe.root.Reflect.field(srPayments, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(data, "wallId", 906720133, true)))) : (((object) (null) ))) ));
				object products = ((object) (( (( wall != null )) ? (global::haxe.lang.Runtime.getField(wall, "products", 1307662948, true)) : (((object) (null) ))) ));
				object product = ((object) (( (( products != null )) ? (global::haxe.root.Reflect.field(products, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(data, "sku", 5742813, true)))) : (((object) (null) ))) ));
				object productData = null;
				if (product != null) {
					productData = product;
				}
				 else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/OfferGeneratorBase.hx:72: characters 29-100)");
				}
				object percent = global::haxe.lang.Runtime.getField(productData, "percent", 2027596485, true);
				// A stored product without percent or adjustment yields 0 for that bonus instead
				// of the random pick.
				bonusPct = ( (( percent != null )) ? (global::haxe.lang.Runtime.toInt(percent)) : (0) );
				object adjustment = global::haxe.lang.Runtime.getField(productData, "adjustment", 9831853, true);
				bonusReal = ( (( adjustment != null )) ? (global::haxe.lang.Runtime.toInt(adjustment)) : (0) );
			}
			return new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{310530498, 551098781, 1329795589}, new double[]{bonusPct, bonusReal, creditExchange});
		}
		
		
		/// <summary>
		/// Chooses the boost consumable whose affordable count for the budget lies closest to 10,
		/// rounds that count to a multiple of 5, and returns an object with the consumable id and
		/// count. It returns null when the rounded count is under 5. Entries without an exp field
		/// are skipped; the local exp is the affordable count, not that field. Example: budget 600
		/// with costs 50 and 70 gives counts 12 and 8; the tie goes to 8, which rounds to 10.
		/// </summary>
		public virtual  object createBoostConsumablesReward(int budget) {
			global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat("remaining boost budget = ", global::haxe.lang.Runtime.toString(((object) (budget) ))), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"createBoostConsumablesReward", "evtedor.modules.offerGenerators.OfferGeneratorBase", "OfferGeneratorBase.hx"}, new int[]{1981972957}, new double[]{((double) (80) )}));
			string closestBoostId = default(string);
			int closestBoostExp = 0;
			object boostConsumables = this.defs._get(new global::haxe.root.Array(new object[]{"heroBoostConsumables"}));
			{
				int keyIndex = 0;
				global::haxe.root.Array ids = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(boostConsumables);
				while (keyIndex < ids.length) {
					string id = global::haxe.lang.Runtime.toString(ids.__get(keyIndex));
					keyIndex++;
					object boostConsumable = ((object) (global::haxe.root.Reflect.field(boostConsumables, id)) );
					if (global::haxe.lang.Runtime.getField(boostConsumable, "exp", 5049501, true) == null) {
						continue;
					}
					// realCost is truncated to int before dividing, and the quotient is truncated
					// too, so 600 / 70 = 8.57 becomes 8.
					int exp = ((int) (((double) (((double) (budget) ) / ((double) (((int) (global::haxe.lang.Runtime.getField_f(boostConsumable, "realCost", 82918603, true)) ))) )) ) );
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(id, ": "), global::haxe.lang.Runtime.toString(((object) (exp) ))), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"createBoostConsumablesReward", "evtedor.modules.offerGenerators.OfferGeneratorBase", "OfferGeneratorBase.hx"}, new int[]{1981972957}, new double[]{((double) (90) )}));
					// Keeps the first candidate, then switches if the new count is closer to 10,
					// or equally close and not larger. So on a tie such as 8 vs 12 the smaller count
					// wins, whatever the key order.
					if (( (( closestBoostId == null )) || (( global::System.Math.Abs(((double) (((((double) (exp) )) - 10))) ) < global::System.Math.Abs(((double) (((((double) (closestBoostExp) )) - 10))) ) )) || (((( global::System.Math.Abs(((double) (((((double) (exp) )) - 10))) ) == global::System.Math.Abs(((double) (((((double) (closestBoostExp) )) - 10))) )) && ((( exp <= closestBoostExp )))))) )) {
						closestBoostId = id;
						closestBoostExp = exp;
					}
				}
			}
			global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), "rounding closest to 5", ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"createBoostConsumablesReward", "evtedor.modules.offerGenerators.OfferGeneratorBase", "OfferGeneratorBase.hx"}, new int[]{1981972957}, new double[]{((double) (97) )}));
			// Example: 12 becomes round(2.4) * 5 = 10, while 2 becomes 0 and leads to the null
			// return. If no entry had exp, the id stays null and the count stays 0, so null is
			// returned as well.
			closestBoostExp = global::haxe.root.Math.round(((double) (closestBoostExp) ) / 5.0) * 5;
			if (closestBoostExp >= 5) {
				return new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{closestBoostId}, new int[]{1248019663}, new double[]{closestBoostExp});
			}
			return default(global::haxe.root.Array);
		}
		
		
		/// <summary>
		/// Sorts the configured generatedChests ids by real buy cost, most expensive first, then
		/// walks them. Each of the first two ids gets as many chests as the remaining budget buys,
		/// and their cost is subtracted. On the third id the method picks one random id from the
		/// third onward, adds as many of it as the remaining budget buys, and stops. Example:
		/// budget 1000 with costs 400, 150, 50 and 20 gives two of the first and one of the second,
		/// then either one 50 chest or two 20 chests. Returns null when nothing was bought.
		/// </summary>
		public virtual  global::haxe.root.Array createChestReward(int budget) {
			global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat("chest budget = ", global::haxe.lang.Runtime.toString(((object) (budget) ))), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"createChestReward", "evtedor.modules.offerGenerators.OfferGeneratorBase", "OfferGeneratorBase.hx"}, new int[]{1981972957}, new double[]{((double) (110) )}));
			object chests = this.defs._get(new global::haxe.root.Array(new object[]{"chests"}));
			global::haxe.root.Array generatedChestsKeyArray = ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array) (this.defs._get(new global::haxe.root.Array(new object[]{"offerSettings", "local", "generatedChests"}))) ))) );
			global::haxe.ds.ArraySort.sort(generatedChestsKeyArray, new global::evtedor.modules.offerGenerators.OfferGeneratorBase_createChestReward_114__Fun(chests));
			global::haxe.root.Array answer = new global::haxe.root.Array();
			int i = 0;
			{
				int keyIndex = 0;
				global::haxe.root.Array keys = generatedChestsKeyArray;
				while (keyIndex < keys.length) {
					string id = global::haxe.lang.Runtime.toString(keys.__get(keyIndex));
					keyIndex++;
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat("remaining chest budget = ", global::haxe.lang.Runtime.toString(((object) (budget) ))), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"createChestReward", "evtedor.modules.offerGenerators.OfferGeneratorBase", "OfferGeneratorBase.hx"}, new int[]{1981972957}, new double[]{((double) (126) )}));
					// i advances for every id visited, including ones skipped below as
					// unaffordable, so the random bundle step always happens at the third
					// position, however many chests were bought before it.
					if (i++ >= 2) {
						// slice(2, null) takes every id from the third onward, so the random pick
						// can be any of the cheaper chests, not just the current one.
						global::haxe.root.Array bundleToCount = generatedChestsKeyArray.slice(2, null);
						global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), bundleToCount, ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"createChestReward", "evtedor.modules.offerGenerators.OfferGeneratorBase", "OfferGeneratorBase.hx"}, new int[]{1981972957}, new double[]{((double) (130) )}));
						int bundleToCountLength = bundleToCount.length;
						string bundleId = global::haxe.lang.Runtime.toString(bundleToCount.__get(((int) (this.random.random() * bundleToCountLength) )));
						object bundleBuyCost = ((object) (global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(chests, bundleId), "buyCost", 185780403, true)) );
						object bundleRealCost = global::haxe.root.Reflect.field(bundleBuyCost, "real");
						// A non-positive real cost yields a count of 0 instead of a division. The
						// budget is not reduced after this final pick, and break ends the walk.
						int bundleCount = ((int) (global::haxe.lang.Runtime.toInt(bundleRealCost)) ) <= 0 ? 0 : ((int) (((double) (budget) / global::haxe.lang.Runtime.toDouble(bundleRealCost))) );
						global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("add ", global::haxe.lang.Runtime.toString(((object) (bundleCount) ))), " "), bundleId), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"createChestReward", "evtedor.modules.offerGenerators.OfferGeneratorBase", "OfferGeneratorBase.hx"}, new int[]{1981972957}, new double[]{((double) (134) )}));
						if (bundleCount > 0) {
							answer.push(new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{bundleId}, new int[]{1248019663}, new double[]{bundleCount}));
						}
						break;
					}
					object buyCost = ((object) (global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(chests, id), "buyCost", 185780403, true)) );
					object realCost = global::haxe.root.Reflect.field(buyCost, "real");
					// The quotient is truncated; when the remaining budget is below this chest's
					// cost, the id is skipped and the budget carries over to the next, cheaper id.
					int count = ((int) (((double) (budget) / global::haxe.lang.Runtime.toDouble(realCost))) );
					if (count <= 0) {
						continue;
					}
					budget -= ((int) (count * ((int) (global::haxe.lang.Runtime.toInt(realCost)) )) );
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("add ", global::haxe.lang.Runtime.toString(((object) (count) ))), " "), id), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"createChestReward", "evtedor.modules.offerGenerators.OfferGeneratorBase", "OfferGeneratorBase.hx"}, new int[]{1981972957}, new double[]{((double) (149) )}));
					answer.push(new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{id}, new int[]{1248019663}, new double[]{count}));
				}
			}
			// An empty result becomes null instead of an empty array.
			if (answer.length > 0) {
				return answer;
			}
			return default(global::haxe.root.Array);
		}
		
		
		/// <summary>
		/// Dynamic write path: the four cases map field-name hashes to the collaborator fields with
		/// a cast, and any other hash is passed to the base class.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1151917883:
					{
						this.storage = ((global::evtedor.core.DataStorage) (value) );
						return value;
					}
					
					
					case 1614086999:
					{
						this.offers = ((global::evtedor.modules.OffersModule) (value) );
						return value;
					}
					
					
					case 932127235:
					{
						this.random = ((global::evtedor.modules.RandomModule) (value) );
						return value;
					}
					
					
					case 1114002190:
					{
						this.defs = ((global::evtedor.core.DefStorage) (value) );
						return value;
					}
					
					
					default:
					{
						return base.__hx_setField(@field, hash, value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Method hashes return a Closure bound to this, so a dynamic call goes through
		/// __hx_invokeField and reaches any subclass override; field hashes return the collaborator
		/// itself.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1228216180:
					{
						return new global::haxe.lang.Closure(this, "createChestReward", 1228216180);
					}
					
					
					case 991463288:
					{
						return new global::haxe.lang.Closure(this, "createBoostConsumablesReward", 991463288);
					}
					
					
					case 1404687244:
					{
						return new global::haxe.lang.Closure(this, "generateOfferBudget", 1404687244);
					}
					
					
					case 61795305:
					{
						return new global::haxe.lang.Closure(this, "isScientificRevenue", 61795305);
					}
					
					
					case 820246787:
					{
						return new global::haxe.lang.Closure(this, "getPackDuration", 820246787);
					}
					
					
					case 1595188366:
					{
						return new global::haxe.lang.Closure(this, "getTypeSlot", 1595188366);
					}
					
					
					case 529244784:
					{
						return new global::haxe.lang.Closure(this, "getType", 529244784);
					}
					
					
					case 1454316800:
					{
						return new global::haxe.lang.Closure(this, "createOffer", 1454316800);
					}
					
					
					case 1151917883:
					{
						return this.storage;
					}
					
					
					case 1614086999:
					{
						return this.offers;
					}
					
					
					case 932127235:
					{
						return this.random;
					}
					
					
					case 1114002190:
					{
						return this.defs;
					}
					
					
					default:
					{
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Unpacks dynargs with runtime conversions before calling the typed method; createOffer
		/// returns nothing, so its case breaks and the method returns null.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 1228216180:
					{
						return this.createChestReward(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
					}
					
					
					case 991463288:
					{
						return this.createBoostConsumablesReward(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
					}
					
					
					case 1404687244:
					{
						return this.generateOfferBudget(dynargs[0], global::haxe.lang.Runtime.toString(dynargs[1]));
					}
					
					
					case 61795305:
					{
						return this.isScientificRevenue();
					}
					
					
					case 820246787:
					{
						return this.getPackDuration();
					}
					
					
					case 1595188366:
					{
						return this.getTypeSlot();
					}
					
					
					case 529244784:
					{
						return this.getType();
					}
					
					
					case 1454316800:
					{
						this.createOffer(dynargs[0], global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]));
						break;
					}
					
					
					default:
					{
						return base.__hx_invokeField(@field, hash, dynargs);
					}
					
				}
				
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Adds this class's instance field names for reflection, then lets the base class append
		/// its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("storage");
			baseArr.push("offers");
			baseArr.push("random");
			baseArr.push("defs");
			base.__hx_getFields(baseArr);
		}
		
	}
}


#line default
