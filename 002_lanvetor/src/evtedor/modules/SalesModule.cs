/*
 * Runs time-limited sales whose state lives in the player's storage under self: it builds sale
 * records from definitions, decides which are active, and runs a separate resource offer that has
 * its own cooldowns and purchase. updateSales drives the main flow. It removes stored sales that
 * tryFinishSale finds inactive, asks getCurrentSaleDefs which definitions may show, and passes
 * each one to setCurrentSale with a category that getSaleCategoryIdx picks from money spent.
 * Resource offers are created by updateResourceSales or tryStartTriggeredResourceSale through
 * startResourceSale, and are used up by purchaseResourceSale. The only field the class holds is
 * context, which the reflective __hx_ methods also expose by hash.
 */
using System;
using haxe.root;
using haxe.lang;

namespace evtedor.modules
{
	/// <summary>
	/// Reads and writes only through context.storage, context.defs and context.modules, so a
	/// Context must be set before any method runs.
	/// </summary>
	public class SalesModule : haxe.lang.HxObject
	{
		/// <summary>
		/// Leaves context unassigned, so an instance built this way cannot run any sale method
		/// until context is set, for example through __hx_setField.
		/// </summary>
		public SalesModule(haxe.lang.EmptyObject empty)
		{
		}
		
		
		/// <summary>
		/// Hands construction to the static helper below, which only stores ctx.
		/// </summary>
		public SalesModule(Context ctx) : base()
		{
			global::evtedor.modules.SalesModule.__hx_ctor_evtedor_modules_SalesModule(this, ctx);
		}
		
		
		protected static void __hx_ctor_evtedor_modules_SalesModule(global::evtedor.modules.SalesModule __hx_this, Context ctx)
		{
			__hx_this.context = ctx;
		}
		
		
		/// <summary>
		/// Returns the index of the chosen category, or -1 when none qualifies. A non-paying player
		/// gets the first item that has no moneySpent field. A paying player gets the last item in
		/// a rising run whose moneySpent is at most the player's; a missing moneySpent counts as 0.
		/// Example: thresholds 0, 100 and 500 with moneySpent 250 give indexes 0 and then 1, and
		/// 500 stops the loop, so the result is 1. An empty array gives -1.
		/// </summary>
		public virtual int getSaleCategoryIdx(global::haxe.root.Array items, int moneySpent, bool isPaying)
		{
			int categoryIdx = - 1;
			int i = 0;
			int count = items.length;
			while (i < count)
			{
				int idx = i++;
				// When the player is not paying, only the null check matters, and items that do
				// have a threshold are passed over without any effect.
				if (! isPaying && global::haxe.lang.Runtime.getField(items.__get(idx), "moneySpent", 1204563214, true) == null)
				{
					categoryIdx = idx;
					break;
				}
				
				if (isPaying)
				{
					object requiredMoney = global::haxe.lang.Runtime.getField(items.__get(idx), "moneySpent", 1204563214, true);
					// The comparison breaks at the first threshold above moneySpent, so items
					// after it are never examined, even ones with lower thresholds; the list is
					// expected to rise.
					if (moneySpent < (requiredMoney != null ? global::haxe.lang.Runtime.toInt(requiredMoney) : 0))
					{
						break;
					}
					
					categoryIdx = idx;
				}
				
			}
			
			return categoryIdx;
		}
		
		
		/// <summary>
		/// Creates a stored sale once per saleId: a sale that already exists under self.sales is
		/// left unchanged, and nothing is written when no category qualifies. typeDataGenerator
		/// turns the chosen category into the sale's type object. onSuccess is optional and
		/// receives the same category after the write.
		/// </summary>
		public virtual void setCurrentSale(string saleId, global::haxe.root.Array categories, int moneySpent, bool isPaying, double startTime, double duration, string slot, global::haxe.lang.Function typeDataGenerator, global::haxe.lang.Function onSuccess)
		{
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object sales = self != null ? global::haxe.lang.Runtime.getField(self, "sales", 2005185548, true) : null;
			// Because an existing record blocks re-creation, a sale's category and times stay
			// fixed until tryFinishSale deletes it.
			if ((sales != null ? global::haxe.root.Reflect.field(sales, saleId) : null) != null)
			{
				return;
			}
			
			int categoryIdx = this.getSaleCategoryIdx(categories, moneySpent, isPaying);
			if (categoryIdx < 0)
			{
				return;
			}
			
			object category = categories.__get(categoryIdx);
			object saleData = default(object);
			// The generator runs before anything is written, so whatever it returns is stored as
			// is.
			object type = typeDataGenerator.__hx_invoke1_o(0.0, category);
			// The record holds the id, slot and type as object fields, and the start time,
			// duration and category index as numeric fields. isSaleActive later reads startTime,
			// duration and type from it, and tryDropSaleGem reads id.
			saleData = new global::haxe.lang.DynamicObject(new int[]{23515, 1280695806, 1292432058}, new object[]{saleId, slot, type}, new int[]{99632527, 344854356, 435467071}, new double[]{startTime, duration, ((double) (categoryIdx) )});
			// The storage path self.sales.<saleId> is the key that findSale, getActiveChestSale
			// and tryFinishSale look up by id.
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "sales", saleId}), saleData);
			if (onSuccess != null)
			{
				onSuccess.__hx_invoke1_o(0.0, category);
			}
			
			return;
		}
		
		
		/// <summary>
		/// Deletes the stored sale only when it exists and isSaleActive says it is no longer active
		/// at time, so missing ids and live sales are left untouched.
		/// </summary>
		public virtual void tryFinishSale(string saleId, double time)
		{
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object sales = self != null ? global::haxe.lang.Runtime.getField(self, "sales", 2005185548, true) : null;
			object saleData = sales != null ? global::haxe.root.Reflect.field(sales, saleId) : null;
			if ((saleData != null) && ! this.isSaleActive(saleData, time))
			{
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "sales", saleId}));
			}
		}
		
		
		/// <summary>
		/// Starts at most one triggered resource offer. It requires resourceSales.enabled and a
		/// player with no recorded IAP purchases, where a missing counter counts as 0. It then
		/// looks for the first offer whose hqLevel equals the stored headquarters level.
		/// </summary>
		public virtual void tryStartTriggeredResourceSale(double time)
		{
			object data = this.context.defs._get(new global::haxe.root.Array(new object[]{"resourceSales"}));
			if (! global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(data, "enabled", 2117141633, true)))
			{
				return;
			}
			
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object purchasedCounter = self != null ? global::haxe.lang.Runtime.getField(self, "counterIapPurchased", 1033356775, true) : null;
			if ((purchasedCounter != null ? global::haxe.lang.Runtime.toInt(purchasedCounter) : 0) > 0)
			{
				return;
			}
			
			int offerIdx = 0;
			global::haxe.root.Array offers = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(data, "triggeredOffers", 1302212174, true)) );
			while (offerIdx < offers.length)
			{
				object offer = offers.__get(offerIdx);
				++offerIdx;
				// The stored headquarters level defaults to -1 when it is missing, so no offer
				// matches unless its hqLevel is -1.
				int headquartersLevel = ((int) (global::haxe.lang.Runtime.getField_f(offer, "hqLevel", 412912059, true)) );
				object levelsSelf = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				object levels = levelsSelf != null ? global::haxe.lang.Runtime.getField(levelsSelf, "levels", 609205871, true) : null;
				object headquarters = levels != null ? global::haxe.root.Reflect.field(levels, "headquarters") : null;
				if (headquartersLevel != (headquarters != null ? global::haxe.lang.Runtime.toInt(headquarters) : -1))
				{
					continue;
				}
				
				bool shouldStartOffer = true;
				object saleSelf = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				object currentSale = saleSelf != null ? global::haxe.lang.Runtime.getField(saleSelf, "resourceSale", 330336885, true) : null;
				// An existing resourceSale blocks the start only while its endTime is later than
				// time; an expired one that has not yet been deleted does not block.
				if (currentSale != null && global::haxe.lang.Runtime.getField_f(currentSale, "endTime", 790726024, true) > time)
				{
					shouldStartOffer = false;
				}
				
				if (! shouldStartOffer)
				{
					break;
				}
				else
				{
					// The offer's resource limit comes from the player module and serves as the
					// cap on the resource amount that startResourceSale may offer.
					this.startResourceSale(time, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offer, "resource", 312499406, true)), this.context.modules.player.getResourceLimit(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offer, "resource", 312499406, true))));
				}
				
				// Both branches leave the loop after the first level match, so later matching
				// offers are never tried, even when the first one was blocked.
				break;
			}
		}
		
		
		/// <summary>
		/// Builds and stores self.resourceSale for offerResource. It picks a settings category from
		/// IAP money spent, takes the largest budget whose exchanged resource amount fits within
		/// resLimit, rounds that amount up, draws a discount and a duration at random, and sets a
		/// short cooldown that runs from the sale's end.
		/// </summary>
		public virtual void startResourceSale(double time, string offerResource, int resLimit)
		{
			object data = this.context.defs._get(new global::haxe.root.Array(new object[]{"resourceSales"}));
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object moneySpentValue = self != null ? global::haxe.lang.Runtime.getField(self, "moneySpentIapPurchased", 1884821241, true) : null;
			int moneySpent = moneySpentValue != null ? global::haxe.lang.Runtime.toInt(moneySpentValue) : 0;
			// isPaying is moneySpent > 0, so a player with no recorded spend gets the first
			// category without a moneySpent field. The category index is computed on a copy of
			// settings but read from the settings array itself.
			int idx = this.getSaleCategoryIdx(((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(data, "settings", 188579043, true)) ))) ), moneySpent, moneySpent > 0);
			object category = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(data, "settings", 188579043, true)) ).__get(idx);
			int offerGoldCost = - 1;
			int offerResCost = - 1;
			int budgetIdx = 0;
			global::haxe.root.Array budgets = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(category, "budgets", 191673038, true)) );
			// Budgets are walked in order, and the loop stops at the first one whose exchanged
			// amount exceeds resLimit. Example: gold budgets 100, 200 and 400 that exchange to
			// 500, 1000 and 2000 with resLimit 1500 keep 200 gold and 1000 resources.
			while (budgetIdx < budgets.length)
			{
				int curGoldCost = global::haxe.lang.Runtime.toInt(budgets.__get(budgetIdx));
				budgetIdx++;
				int curResCost = this.context.modules.resourceExchange.exchangeGold(offerResource, curGoldCost);
				if (curResCost > resLimit)
				{
					break;
				}
				
				offerGoldCost = curGoldCost;
				offerResCost = curResCost;
			}
			
			// If even the first budget exceeds the limit, both costs stay at -1 and no sale is
			// stored.
			if (offerGoldCost == - 1)
			{
				return;
			}
			
			// The keys of roundUp are numeric thresholds as strings, and each maps to a rounding
			// step. After sorting with the comparator, the loop keeps the last key whose parsed
			// value is at most offerResCost, stopping at the first larger one. With keys in rising
			// order, this is the largest threshold reached.
			global::haxe.root.Array roundsOrder = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(data, "roundUp", 219116105, true));
			roundsOrder.sort(new SalesModule_startResourceSale_121__Fun());
			// The first sorted key is the fallback when offerResCost is below every threshold.
			string roundingPrecision = global::haxe.lang.Runtime.toString(roundsOrder.__get(0));
			int roundIdx = 0;
			while (roundIdx < roundsOrder.length)
			{
				string curPrecision = global::haxe.lang.Runtime.toString(roundsOrder.__get(roundIdx));
				roundIdx++;
				if (offerResCost >= ((int) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Std.parseInt(curPrecision))) ))
				{
					roundingPrecision = curPrecision;
				}
				else
				{
					break;
				}
				
			}
			
			offerResCost = this.roundUp(offerResCost, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(data, "roundUp", 219116105, true), roundingPrecision)));
			// The discount percentage comes from a weighted random choice over the keys of the
			// category's discounts, parsed to an int; the weight function reads from category.
			int offerDiscount = ((int) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.toString(this.context.modules.random.weightedRandom(global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(category, "discounts", 1453005970, true)), new SalesModule_startResourceSale_133__Fun(category)))))) );
			global::haxe.root.Array durations = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(data, "durations", 1740593823, true)) );
			int durationCount = durations.length;
			// random() is scaled by the number of durations and truncated to pick an index. The
			// sale ends at time plus that duration.
			double endTime = time + global::haxe.lang.Runtime.toDouble(durations.__get(((int) (this.context.modules.random.random() * durationCount) )));
			object sessionSelf = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object sessionNumberValue = sessionSelf != null ? (object) global::haxe.lang.Runtime.getField_f(sessionSelf, "sessionNumber", 294139583, true) : null;
			int sessionNumber = 0;
			// A stored sessionNumber is required, and without it the method throws before anything
			// is written.
			if (sessionNumberValue != null)
			{
				sessionNumber = global::haxe.lang.Runtime.toInt(sessionNumberValue);
			}
			else
			{
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/SalesModule.hx:144: characters 27-73)");
			}
			
			// purchaseResourceSale reads resourceType, resourceAmount, group (the category index),
			// discount, endTime and goldCost back from this record. The session number is stored
			// alongside them.
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "resourceSale"}), new global::haxe.lang.DynamicObject(new int[]{342620840}, new object[]{offerResource}, new int[]{19558726, 88341268, 435467071, 728763585, 790726024, 2052410637}, new double[]{offerResCost, sessionNumber, ((double) (idx) ), offerDiscount, endTime, offerGoldCost}));
			// The cooldown ends shortCooldown after the sale itself ends, and updateResourceSales
			// will not start another offer before then.
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "resourceSaleCooldown"}), endTime + global::haxe.lang.Runtime.getField_f(data, "shortCooldown", 1972267079, true));
		}
		
		
		/// <summary>
		/// Rounds value up to the next multiple of precision and leaves exact multiples unchanged.
		/// Example: 1234 with precision 100 gives base 1200 and remainder 34, so the result is
		/// 1300; 1200 stays 1200. precision must be non-zero, because it is a divisor.
		/// </summary>
		public virtual int roundUp(int value, int precision)
		{
			int baseCost = (value / precision) * precision;
			// For negative values, integer division truncates toward zero, so the remainder is
			// never positive and value is returned unchanged.
			if ((value - baseCost) > 0)
			{
				value = baseCost + precision;
			}
			
			return value;
		}
		
		
		/// <summary>
		/// Runs every update of the resource offer. It first deletes an expired resourceSale. If
		/// the feature is enabled, its restriction is met and no cooldown is running, it picks the
		/// eligible resource that is least full relative to its limit and calls startResourceSale
		/// for it.
		/// </summary>
		public virtual void updateResourceSales(double time)
		{
			object data = this.context.defs._get(new global::haxe.root.Array(new object[]{"resourceSales"}));
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object currentSale = self != null ? global::haxe.lang.Runtime.getField(self, "resourceSale", 330336885, true) : null;
			// Expiry here is strictly later than endTime, which matches purchaseResourceSale: a
			// purchase at exactly endTime is still accepted.
			if (currentSale != null && time > global::haxe.lang.Runtime.getField_f(currentSale, "endTime", 790726024, true))
			{
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "resourceSale"}));
			}
			
			bool stopUpdate = false;
			if (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(data, "enabled", 2117141633, true)))
			{
				object restriction = global::haxe.lang.Runtime.getField(data, "restriction", 996864012, true);
				// A missing restriction means the feature is not blocked; only a present
				// restriction that areRestrictionsMet rejects stops the update.
				stopUpdate = restriction != null && ! this.context.modules.restrictions.areRestrictionsMet(restriction);
			}
			else
			{
				stopUpdate = true;
			}
			
			if (stopUpdate)
			{
				return;
			}
			
			bool updateRes = true;
			object cooldownSelf = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object cooldown = cooldownSelf != null ? global::haxe.lang.Runtime.getField(cooldownSelf, "resourceSaleCooldown", 569610048, true) : null;
			// While the stored cooldown is later than time, nothing starts. This also covers a
			// live offer, because startResourceSale sets the cooldown past the sale's end.
			if (cooldown != null && global::haxe.lang.Runtime.toDouble(cooldown) > time)
			{
				updateRes = false;
			}
			
			if (! updateRes)
			{
				return;
			}
			
			// Candidates are the configured resource keys that also have an entry in
			// self.resourceLimits. Removing from a copy lets the loop walk the keys array without
			// skipping items.
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(data, "resources", 967890917, true));
			global::haxe.root.Array offers = ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(keys)) );
			int keyIdx = 0;
			while (keyIdx < keys.length)
			{
				string curRes = global::haxe.lang.Runtime.toString(keys.__get(keyIdx));
				keyIdx++;
				object limitsSelf = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				object resourceLimits = limitsSelf != null ? global::haxe.lang.Runtime.getField(limitsSelf, "resourceLimits", 404853830, true) : null;
				if ((resourceLimits != null ? global::haxe.root.Reflect.field(resourceLimits, curRes) : null) == null)
				{
					offers.remove(curRes);
				}
				
			}
			
			if (offers.length == 0)
			{
				return;
			}
			
			// Each candidate's limit is recorded in limits so that the chosen resource's limit can
			// be passed to startResourceSale.
			object limits = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			// The fill ratio starts at 1.0, so a resource above its limit is never chosen over one
			// at or below it. If every candidate is skipped, the first candidate is used.
			double minPercent = 1.0;
			string minRes = global::haxe.lang.Runtime.toString(offers.__get(0));
			int offerIdx = 0;
			while (offerIdx < offers.length)
			{
				string curRes = global::haxe.lang.Runtime.toString(offers.__get(offerIdx));
				offerIdx++;
				global::haxe.root.Reflect.setField(limits, curRes, this.context.modules.player.getResourceLimit(curRes));
				// A zero limit would make the ratio divide by zero, so such resources are skipped
				// for selection, although they still remain the default when listed first.
				if (global::haxe.lang.Runtime.eq(global::haxe.root.Reflect.field(limits, curRes), 0))
				{
					continue;
				}
				
				object playerSelf = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				object player = playerSelf != null ? global::haxe.lang.Runtime.getField(playerSelf, "player", 934865761, true) : null;
				object resources = player != null ? global::haxe.lang.Runtime.getField(player, "resources", 967890917, true) : null;
				object resAmount = resources != null ? global::haxe.root.Reflect.field(resources, curRes) : null;
				// Example: 300 owned against a limit of 1000 gives 0.3. Missing amounts count as
				// 0. Because the test is strict, a later resource with an equal ratio replaces an
				// earlier one.
				double curPercent = (resAmount != null ? global::haxe.lang.Runtime.toInt(resAmount) : 0) / global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(limits, curRes));
				if (curPercent > minPercent)
				{
					continue;
				}
				
				minRes = curRes;
				minPercent = curPercent;
			}
			
			this.startResourceSale(time, minRes, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(limits, minRes)));
		}
		
		
		/// <summary>
		/// Buys the stored resource offer and returns the amount the player module reports as
		/// added, or 0 when no offer exists. An offer past its endTime throws with a message
		/// holding both times. After payment, the offer is removed and the long cooldown is
		/// started.
		/// </summary>
		public virtual int purchaseResourceSale(double time)
		{
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object offer = self != null ? global::haxe.lang.Runtime.getField(self, "resourceSale", 330336885, true) : null;
			if (offer != null)
			{
				if (time > global::haxe.lang.Runtime.getField_f(offer, "endTime", 790726024, true))
				{
					throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Время акции истекло: ", global::haxe.lang.Runtime.toString(time)), " > "), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField_f(offer, "endTime", 790726024, true))));
				}
				
				// Cost is goldCost reduced by discount percent and truncated. Example: discount 30
				// and goldCost 250 give 70 * 250 / 100.0 = 175.0, so the cost is 175.
				int cost = ((int) ((100 - ((int) (global::haxe.lang.Runtime.getField_f(offer, "discount", 728763585, true)) )) * ((int) (global::haxe.lang.Runtime.getField_f(offer, "goldCost", 2052410637, true)) ) / 100.0) );
				// The same reason object tags both the spend and the grant, so both changes are
				// recorded against this offer, its group and its discount.
				ResourceChangeReason changeReason = ResourceChangeReason.ResourceSaleOffer(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offer, "resourceType", 342620840, true)), global::haxe.root.Std.@string(((int) (global::haxe.lang.Runtime.getField_f(offer, "group", 435467071, true)) )), ((int) (global::haxe.lang.Runtime.getField_f(offer, "discount", 728763585, true)) ), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offer, "resourceType", 342620840, true)), ((int) (global::haxe.lang.Runtime.getField_f(offer, "resourceAmount", 19558726, true)) ));
				this.context.modules.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", cost), changeReason, false, null);
				int boughtRes = this.context.modules.player.addOneResource(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offer, "resourceType", 342620840, true)), ((int) (global::haxe.lang.Runtime.getField_f(offer, "resourceAmount", 19558726, true)) ), changeReason);
				object pickupSelf = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				object pickupRes = pickupSelf != null ? global::haxe.lang.Runtime.getField(pickupSelf, "resourceSalePickupRes", 1664973839, true) : null;
				object pickedUp = pickupRes != null ? global::haxe.root.Reflect.field(pickupRes, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offer, "resourceType", 342620840, true))) : null;
				// self.resourceSalePickupRes keeps a running total per resource type: the earlier
				// value, or 0, plus the amount just bought.
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "resourceSalePickupRes", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offer, "resourceType", 342620840, true))}), (pickedUp != null ? global::haxe.lang.Runtime.toInt(pickedUp) : 0) + boughtRes);
				// After a purchase the cooldown runs longCooldown past the offer's original
				// endTime, not past the purchase time.
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "resourceSaleCooldown"}), global::haxe.lang.Runtime.getField_f(offer, "endTime", 790726024, true) + global::haxe.lang.Runtime.toDouble(this.context.defs._get(new global::haxe.root.Array(new object[]{"resourceSales", "longCooldown"}))));
				// The offer is deleted last, so it is still readable by the lines above that build
				// the reason, the pickup total and the cooldown.
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "resourceSale"}));
				return boughtRes;
			}
			
			return 0;
		}
		
		
		/// <summary>
		/// Drops stored sales that are no longer active, then makes sure each definition returned
		/// by getCurrentSaleDefs has a stored sale. The single field name of a definition's type
		/// chooses the category list, the slot and the callbacks passed to setCurrentSale. Because
		/// setCurrentSale ignores existing ids, repeated calls are harmless for sales already
		/// stored.
		/// </summary>
		public virtual void updateSales(double time)
		{
			// roundUpByPeriod is built once and used only by the gemAuto case, where it turns the
			// periods array into an int passed to both callbacks.
			global::haxe.lang.Function roundUpByPeriod = new SalesModule_updateSales_231__Fun(this);
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object currentSales = self != null ? global::haxe.lang.Runtime.getField(self, "sales", 2005185548, true) : null;
			if (currentSales != null)
			{
				int saleIdx = 0;
				// The keys are fetched before the loop starts, and tryFinishSale may delete
				// entries while it runs.
				global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(currentSales);
				while (saleIdx < keys.length)
				{
					string idx = global::haxe.lang.Runtime.toString(keys.__get(saleIdx++));
					this.tryFinishSale(idx, time);
				}
				
			}
			
			object saleDefs = this.getCurrentSaleDefs(time);
			int defIdx = 0;
			global::haxe.root.Array defKeys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(saleDefs);
			while (defIdx < defKeys.length)
			{
				string idx = global::haxe.lang.Runtime.toString(defKeys.__get(defIdx));
				defIdx++;
				object currentSaleDef = global::haxe.root.Reflect.field(saleDefs, idx);
				object moneySelf = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				object moneySpentValue = moneySelf != null ? global::haxe.lang.Runtime.getField(moneySelf, "moneySpentIapPurchased", 1884821241, true) : null;
				int moneySpent = moneySpentValue != null ? global::haxe.lang.Runtime.toInt(moneySpentValue) : 0;
				object purchaseSelf = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				object recentPurchaseTime = purchaseSelf != null ? global::haxe.lang.Runtime.getField(purchaseSelf, "recentIapPurchasedTime", 380164403, true) : null;
				// Paying status lasts payingStatusExpirationTime after the most recent IAP
				// purchase. Example: a purchase at 1000 and an expiration of 86400 leave the
				// player paying until time 87400. A missing purchase time counts as 0.
				bool paying = (recentPurchaseTime != null ? global::haxe.lang.Runtime.toDouble(recentPurchaseTime) : 0.0) + global::haxe.lang.Runtime.getField_f(currentSaleDef, "payingStatusExpirationTime", 311416648, true) > time;
				object type = global::haxe.lang.Runtime.getField(currentSaleDef, "type", 1292432058, true);
				// A type object is expected to hold a single field whose name picks the variant,
				// and only its first field is read.
				switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(type).__get(0)))
				{
					case "chests":
					{
						// Each case passes a copy of the category array, so getSaleCategoryIdx and
						// the generator work on a copy rather than the definition array itself.
						this.setCurrentSale(idx, ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(type, "chests", 974865042, true)) ))) ), moneySpent, paying, global::haxe.lang.Runtime.getField_f(currentSaleDef, "startTime", 99632527, true), global::haxe.lang.Runtime.getField_f(currentSaleDef, "duration", 344854356, true), "chests", new SalesModule_updateSales_254__Fun(), null);
						break;
					}
					
					
					case "craft":
					{
						this.setCurrentSale(idx, ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(type, "craft", 1280292000, true)) ))) ), moneySpent, paying, global::haxe.lang.Runtime.getField_f(currentSaleDef, "startTime", 99632527, true), global::haxe.lang.Runtime.getField_f(currentSaleDef, "duration", 344854356, true), "craft", new SalesModule_updateSales_285__Fun(), null);
						break;
					}
					
					
					case "gem":
					{
						object gem = global::haxe.lang.Runtime.getField(type, "gem", 5144719, true);
						// Gem sales go to the inapps slot and receive an onSuccess callback built
						// from the gem data, the definition and this module, which runs once the
						// sale is stored.
						this.setCurrentSale(idx, ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(gem, "values", 1337394146, true)) ))) ), moneySpent, paying, global::haxe.lang.Runtime.getField_f(currentSaleDef, "startTime", 99632527, true), global::haxe.lang.Runtime.getField_f(currentSaleDef, "duration", 344854356, true), "inapps", new SalesModule_updateSales_262__Fun(gem), new SalesModule_updateSales_263__Fun(gem, currentSaleDef, this));
						break;
					}
					
					
					case "gemAuto":
					{
						object gemAuto = global::haxe.lang.Runtime.getField(type, "gemAuto", 187400094, true);
						int timeRounded = ((int) (roundUpByPeriod.__hx_invoke1_f(0.0, ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(gemAuto, "periods", 2094628946, true)) ))) );
						// Unlike the other types, gemAuto uses the current time rather than the
						// definition's startTime as the start, so its window opens when the sale
						// is first created.
						this.setCurrentSale(idx, ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(gemAuto, "values", 1337394146, true)) ))) ), moneySpent, paying, time, global::haxe.lang.Runtime.getField_f(currentSaleDef, "duration", 344854356, true), "inapps", new SalesModule_updateSales_268__Fun(gemAuto, timeRounded), new SalesModule_updateSales_269__Fun(gemAuto, time, timeRounded, this));
						break;
					}
					
					
					case "products":
					{
						this.setCurrentSale(idx, ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(type, "products", 1307662948, true)) ))) ), moneySpent, paying, global::haxe.lang.Runtime.getField_f(currentSaleDef, "startTime", 99632527, true), global::haxe.lang.Runtime.getField_f(currentSaleDef, "duration", 344854356, true), "inapps", new SalesModule_updateSales_258__Fun(), null);
						break;
					}
					
					
					case "research":
					{
						this.setCurrentSale(idx, ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(type, "research", 1130777435, true)) ))) ), moneySpent, paying, global::haxe.lang.Runtime.getField_f(currentSaleDef, "startTime", 99632527, true), global::haxe.lang.Runtime.getField_f(currentSaleDef, "duration", 344854356, true), "research", new SalesModule_updateSales_294__Fun(), null);
						break;
					}
					
					
					case "skillRerandom":
					{
						this.setCurrentSale(idx, ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(type, "skillRerandom", 984062119, true)) ))) ), moneySpent, paying, global::haxe.lang.Runtime.getField_f(currentSaleDef, "startTime", 99632527, true), global::haxe.lang.Runtime.getField_f(currentSaleDef, "duration", 344854356, true), "skillRerandom", new SalesModule_updateSales_310__Fun(), null);
						break;
					}
					
					
					case "upgrades":
					{
						this.setCurrentSale(idx, ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(type, "upgrades", 1749832791, true)) ))) ), moneySpent, paying, global::haxe.lang.Runtime.getField_f(currentSaleDef, "startTime", 99632527, true), global::haxe.lang.Runtime.getField_f(currentSaleDef, "duration", 344854356, true), "upgrades", new SalesModule_updateSales_276__Fun(), null);
						break;
					}
					
					
					default:
					{
						// A type name not handled above throws and ends the loop, so definitions
						// after it in key order are not processed on that call.
						throw haxe.lang.HaxeException.wrap("invalid choice");
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Returns an object that maps definition ids to their definitions for the sales that may
		/// show at time. It is empty until the main tutorial is done. Disabled definitions are
		/// skipped. Others show when time lies within startTime to startTime + duration, with both
		/// ends included.
		/// </summary>
		public virtual object getCurrentSaleDefs(double time)
		{
			object sales = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			if (! (this.context.modules.tutorial.checkMainTutorialDone()))
			{
				return sales;
			}
			
			object @defs = this.context.defs._get(new global::haxe.root.Array(new object[]{"sales"}));
			int defIdx = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(@defs);
			while (defIdx < keys.length)
			{
				string idx = global::haxe.lang.Runtime.toString(keys.__get(defIdx));
				defIdx++;
				object currentDefs = global::haxe.root.Reflect.field(@defs, idx);
				object disabled = global::haxe.lang.Runtime.getField(currentDefs, "disabled", 2080653692, true);
				if ((disabled != null) && global::haxe.lang.Runtime.toBool(disabled))
				{
					continue;
				}
				
				double startTime = global::haxe.lang.Runtime.getField_f(currentDefs, "startTime", 99632527, true);
				bool show = ((startTime <= time) && (time <= (startTime + global::haxe.lang.Runtime.getField_f(currentDefs, "duration", 344854356, true))));
				switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(currentDefs, "type", 1292432058, true)).__get(0)))
				{
					// A gem sale also needs time to be past self.gemSaleCooldown; a missing
					// cooldown counts as 0.
					case "gem":
					{
						if (show)
						{
							object gemSelf = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
							object gemCooldown = gemSelf != null ? global::haxe.lang.Runtime.getField(gemSelf, "gemSaleCooldown", 1139331201, true) : null;
							show = time > (gemCooldown != null ? global::haxe.lang.Runtime.toDouble(gemCooldown) : 0.0);
						}
						else
						{
							show = false;
						}
						
						break;
					}
					
					
					// gemAuto ignores the definition's time window, so only the shared gem
					// cooldown controls it.
					case "gemAuto":
					{
						object autoSelf = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
						object autoCooldown = autoSelf != null ? global::haxe.lang.Runtime.getField(autoSelf, "gemSaleCooldown", 1139331201, true) : null;
						show = time > (autoCooldown != null ? global::haxe.lang.Runtime.toDouble(autoCooldown) : 0.0);
						break;
					}
					
					
					default:
					{
						break;
					}
					
				}
				
				if (show)
				{
					global::haxe.root.Reflect.setField(sales, idx, currentDefs);
				}
				
			}
			
			return sales;
		}
		
		
		/// <summary>
		/// A sale is active from startTime up to, but not including, startTime + duration. For
		/// example, start 100 with duration 50 is active for 100 &lt;= time &lt; 150. Gem and
		/// products sales additionally stop counting once bought is true.
		/// </summary>
		public virtual bool isSaleActive(object saleData, double time)
		{
			double start = global::haxe.lang.Runtime.getField_f(saleData, "startTime", 99632527, true);
			double endTime = start + global::haxe.lang.Runtime.getField_f(saleData, "duration", 344854356, true);
			bool active = ((time >= start) && (time < endTime));
			object boughtValue = global::haxe.lang.Runtime.getField(saleData, "bought", 1712863787, true);
			bool bought = ( (boughtValue != null) && global::haxe.lang.Runtime.toBool(boughtValue) );
			object type = global::haxe.lang.Runtime.getField(saleData, "type", 1292432058, true);
			switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(type).__get(0)))
			{
				case "gem":
				{
					object gemEndTime = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(type, "gem", 5144719, true), "gemEndTime", 1847717049, true);
					if (gemEndTime != null)
					{
						// Once a gem has dropped, the end is the later of gemEndTime and the
						// normal end, so a drop can extend the sale but never shorten it.
						active = ! bought && ((time >= start) && (time < global::System.Math.Max(global::haxe.lang.Runtime.toDouble(gemEndTime), endTime)));
					}
					
					break;
				}
				
				
				case "products":
				{
					active = ( ! bought && active );
					break;
				}
				
				
				default:
				{
					break;
				}
				
			}
			
			return active;
		}
		
		
		/// <summary>
		/// Delegates to findSale with a predicate built from time, slot and this module, returning
		/// the first matching stored sale or null.
		/// </summary>
		public virtual object getFirstActiveSaleBySlot(string slot, double time)
		{
			return this.findSale(new SalesModule_getFirstActiveSaleBySlot_368__Fun(time, slot, this));
		}
		
		
		/// <summary>
		/// Delegates to findSale with a predicate built only from slot, so it does not depend on
		/// the time.
		/// </summary>
		public virtual object getFirstSaleBySlot(string slot)
		{
			return this.findSale(new SalesModule_getFirstSaleBySlot_372__Fun(slot));
		}
		
		
		/// <summary>
		/// Returns the first stored sale, in ordered key order, for which predicate returns a
		/// truthy value. It returns null when there are no sales or none match.
		/// </summary>
		public virtual object findSale(global::haxe.lang.Function predicate)
		{
			object foundSale = default(object);
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object sales = self != null ? global::haxe.lang.Runtime.getField(self, "sales", 2005185548, true) : null;
			if (sales != null)
			{
				int saleIdx = 0;
				global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(sales);
				while (saleIdx < keys.length)
				{
					object curSale = global::haxe.root.Reflect.field(sales, global::haxe.lang.Runtime.toString(keys.__get(saleIdx++)));
					if (global::haxe.lang.Runtime.toBool(predicate.__hx_invoke1_o(0.0, curSale)))
					{
						foundSale = curSale;
						break;
					}
					
				}
				
			}
			
			return foundSale;
		}
		
		
		/// <summary>
		/// Looks only at the first active inapps sale. A gem sale yields gem.values only while
		/// gemEndTime is later than time, and a missing gemEndTime counts as 0. A products sale
		/// yields products.values. Every other type, or no sale, yields null.
		/// </summary>
		public virtual object getActiveIapSaleType(double time)
		{
			object sale = this.getFirstActiveSaleBySlot("inapps", time);
			if (sale == null)
			{
				return null;
			}
			
			object type = global::haxe.lang.Runtime.getField(sale, "type", 1292432058, true);
			switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(type).__get(0)))
			{
				case "gem":
				{
					object gem = global::haxe.lang.Runtime.getField(type, "gem", 5144719, true);
					object gemEndTime = global::haxe.lang.Runtime.getField(gem, "gemEndTime", 1847717049, true);
					if ((gemEndTime != null ? global::haxe.lang.Runtime.toDouble(gemEndTime) : 0.0) > time)
					{
						return global::haxe.lang.Runtime.getField(gem, "values", 1337394146, true);
					}
					else
					{
						return null;
					}
					
				}
				
				
				case "products":
				{
					return global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(type, "products", 1307662948, true), "values", 1337394146, true);
				}
				
				
				default:
				{
					return null;
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Returns the first active stored sale whose type is chests and whose chests.values has a
		/// field named chestId, or null if there is none.
		/// </summary>
		public virtual object getActiveChestSale(string chestId, double time)
		{
			object chestSale = default(object);
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object sales = self != null ? global::haxe.lang.Runtime.getField(self, "sales", 2005185548, true) : null;
			if (sales != null)
			{
				int saleIdx = 0;
				global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(sales);
				while (saleIdx < keys.length)
				{
					object curSale = global::haxe.root.Reflect.field(sales, global::haxe.lang.Runtime.toString(keys.__get(saleIdx++)));
					if (! this.isSaleActive(curSale, time))
					{
						continue;
					}
					
					object type = global::haxe.lang.Runtime.getField(curSale, "type", 1292432058, true);
					if ((global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(type).__get(0)) == "chests") && global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(type, "chests", 974865042, true), "values", 1337394146, true), chestId))
					{
						chestSale = curSale;
						break;
					}
					
				}
				
			}
			
			return chestSale;
		}
		
		
		/// <summary>
		/// Gives an active gem sale a chance to drop its gem once. A sale whose gem already has
		/// gemEndTime is left alone, so later calls return early. On a successful roll, the sale's
		/// type is replaced by a copy of the gem with gemEndTime set to time + gemDuration.
		/// </summary>
		public virtual void tryDropSaleGem(double time)
		{
			object gemSale = this.getActiveGemSale(time);
			if (gemSale == null)
			{
				return;
			}
			
			object type = global::haxe.lang.Runtime.getField(gemSale, "type", 1292432058, true);
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(type).__get(0)) == "gem")
			{
				object gem = global::haxe.lang.Runtime.getField(type, "gem", 5144719, true);
				if (global::haxe.lang.Runtime.getField(gem, "gemEndTime", 1847717049, true) != null)
				{
					return;
				}
				
				// If random() returns values in [0, 1), chance falls between 0 and 99, and 30 of
				// those 100 outcomes pass the test below.
				int chance = ((int) (( this.context.modules.random.random() * 100.0 )) );
				if (chance < 30)
				{
					object gemData = global::evtedor.core.CopyObject.copyObjectDynamic(gem);
					global::haxe.lang.Runtime.setField(gemData, "gemEndTime", 1847717049, time + global::haxe.lang.Runtime.getField_f(gem, "gemDuration", 1978135299, true));
					// The write targets self.sales.<id>.type, so the other fields of the sale
					// record are kept. A copy is written so that the stored gem object read above
					// is not changed in place.
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "sales", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(gemSale, "id", 23515, true)), "type"}), new global::haxe.lang.DynamicObject(new int[]{5144719}, new object[]{gemData}, new int[]{}, new double[]{}));
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Returns the first active inapps sale only when its type is gem; otherwise it returns
		/// null, even if a later inapps sale is a gem.
		/// </summary>
		public virtual object getActiveGemSale(double time)
		{
			object sale = this.getFirstActiveSaleBySlot("inapps", time);
			if (sale == null)
			{
				return null;
			}
			
			object type = global::haxe.lang.Runtime.getField(sale, "type", 1292432058, true);
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(type).__get(0)) == "gem")
			{
				return sale;
			}
			
			return null;
		}
		
		
		/// <summary>
		/// Checks that a product may be bought now and records the active IAP sale type as
		/// self.tempIapSale, or clears it. An unknown productId throws. A product with a truthy
		/// discount flag requires a sale type whose first field is discount and some value under it
		/// equal to productId; otherwise it throws.
		/// </summary>
		public virtual void saveProductSale(string productId, double time)
		{
			// saleType is the values object returned by getActiveIapSaleType, or null when no gem
			// or products sale is running.
			object saleType = this.getActiveIapSaleType(time);
			object productDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"products", productId}));
			if (productDef == null)
			{
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/SalesModule.hx:460: characters 23-67)");
			}
			
			object discount = global::haxe.lang.Runtime.getField(productDef, "discount", 728763585, true);
			if ((discount != null) && global::haxe.lang.Runtime.toBool(discount))
			{
				bool good = false;
				if ((saleType != null) && (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(saleType).__get(0)) == "discount"))
				{
					object discounts = global::haxe.lang.Runtime.getField(saleType, "discount", 728763585, true);
					int discountIdx = 0;
					global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(discounts);
					while (discountIdx < keys.length)
					{
						string saleProductId = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(discounts, global::haxe.lang.Runtime.toString(keys.__get(discountIdx++))));
						if (saleProductId == productId)
						{
							good = true;
							break;
						}
						
					}
					
				}
				
				if ( ! (good) )
				{
					throw haxe.lang.HaxeException.wrap("Нельзя купить скидочный продукт, когда нет активной распродажи");
				}
				
			}
			
			object wallSelf = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			string sr_wall_id = wallSelf != null ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(wallSelf, "srPaymentWallId", 738365196, true)) : null;
			// When the player has a stored payment wall id with a payment record, a product listed
			// in it under type Emerald is refused unless a gem sale is active.
			if (sr_wall_id != null)
			{
				object paymentsSelf = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				object sr_payments = paymentsSelf != null ? global::haxe.lang.Runtime.getField(paymentsSelf, "srPayments", 1498190444, true) : null;
				object sr_payment = sr_payments != null ? global::haxe.root.Reflect.field(sr_payments, sr_wall_id) : null;
				if (sr_payment != null)
				{
					if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(sr_payment, "products", 1307662948, true), productId) && (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(sr_payment, "type", 1292432058, true)) == "Emerald") && this.getActiveGemSale(time) == null)
					{
						throw haxe.lang.HaxeException.wrap("Нельзя купить скидочный продукт SR, когда нет активной распродажи");
					}
					
				}
				
			}
			
			// With no active sale type, any earlier tempIapSale is deleted, so the stored value
			// always reflects the most recent check.
			if (saleType != null)
			{
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tempIapSale"}), saleType);
			}
			else
			{
				object tempSelf = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				if ((tempSelf != null ? global::haxe.lang.Runtime.getField(tempSelf, "tempIapSale", 1900678027, true) : null) != null)
				{
					this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "tempIapSale"}));
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Reflective setter. Its only own case is the hash that __hx_getField also maps to
		/// context; all other hashes go to the base class.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties)
		{
			if (hash == 427267567)
			{
				this.context = ((global::evtedor.Context) (value) );
				return value;
			}
			
			return base.__hx_setField(@field, hash, value, handleProperties);
		}
		
		
		/// <summary>
		/// Reflective getter. Each method hash returns a Closure bound to this instance, and the
		/// context hash returns the field itself; unknown hashes go to the base class.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 357002521:
				{
					return new global::haxe.lang.Closure(this, "saveProductSale", 357002521);
				}
				
				
				case 954996506:
				{
					return new global::haxe.lang.Closure(this, "getActiveGemSale", 954996506);
				}
				
				
				case 1762376286:
				{
					return new global::haxe.lang.Closure(this, "tryDropSaleGem", 1762376286);
				}
				
				
				case 471408460:
				{
					return new global::haxe.lang.Closure(this, "getActiveChestSale", 471408460);
				}
				
				
				case 2146958589:
				{
					return new global::haxe.lang.Closure(this, "getActiveIapSaleType", 2146958589);
				}
				
				
				case 518098784:
				{
					return new global::haxe.lang.Closure(this, "findSale", 518098784);
				}
				
				
				case 2058610102:
				{
					return new global::haxe.lang.Closure(this, "getFirstSaleBySlot", 2058610102);
				}
				
				
				case 2138250908:
				{
					return new global::haxe.lang.Closure(this, "getFirstActiveSaleBySlot", 2138250908);
				}
				
				
				case 1965457463:
				{
					return new global::haxe.lang.Closure(this, "isSaleActive", 1965457463);
				}
				
				
				case 2108009112:
				{
					return new global::haxe.lang.Closure(this, "getCurrentSaleDefs", 2108009112);
				}
				
				
				case 1562189123:
				{
					return new global::haxe.lang.Closure(this, "updateSales", 1562189123);
				}
				
				
				case 591783894:
				{
					return new global::haxe.lang.Closure(this, "purchaseResourceSale", 591783894);
				}
				
				
				case 978293909:
				{
					return new global::haxe.lang.Closure(this, "updateResourceSales", 978293909);
				}
				
				
				case 219116105:
				{
					return new global::haxe.lang.Closure(this, "roundUp", 219116105);
				}
				
				
				case 819746295:
				{
					return new global::haxe.lang.Closure(this, "startResourceSale", 819746295);
				}
				
				
				case 1488521221:
				{
					return new global::haxe.lang.Closure(this, "tryStartTriggeredResourceSale", 1488521221);
				}
				
				
				case 449935765:
				{
					return new global::haxe.lang.Closure(this, "tryFinishSale", 449935765);
				}
				
				
				case 748525278:
				{
					return new global::haxe.lang.Closure(this, "setCurrentSale", 748525278);
				}
				
				
				case 244238498:
				{
					return new global::haxe.lang.Closure(this, "getSaleCategoryIdx", 244238498);
				}
				
				
				case 427267567:
				{
					return this.context;
				}
				
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Reflective call. It converts dynargs to each method's parameter types. Methods without a
		/// result break out of the switch and return null, while the others return their result.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				case 357002521:
				{
					this.saveProductSale(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
					break;
				}
				
				
				case 954996506:
				{
					return this.getActiveGemSale(global::haxe.lang.Runtime.toDouble(dynargs[0]));
				}
				
				
				case 1762376286:
				{
					this.tryDropSaleGem(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					break;
				}
				
				
				case 471408460:
				{
					return this.getActiveChestSale(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
				}
				
				
				case 2146958589:
				{
					return this.getActiveIapSaleType(global::haxe.lang.Runtime.toDouble(dynargs[0]));
				}
				
				
				case 518098784:
				{
					return this.findSale(((global::haxe.lang.Function) (dynargs[0]) ));
				}
				
				
				case 2058610102:
				{
					return this.getFirstSaleBySlot(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 2138250908:
				{
					return this.getFirstActiveSaleBySlot(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
				}
				
				
				case 1965457463:
				{
					return this.isSaleActive(dynargs[0], global::haxe.lang.Runtime.toDouble(dynargs[1]));
				}
				
				
				case 2108009112:
				{
					return this.getCurrentSaleDefs(global::haxe.lang.Runtime.toDouble(dynargs[0]));
				}
				
				
				case 1562189123:
				{
					this.updateSales(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					break;
				}
				
				
				case 591783894:
				{
					return this.purchaseResourceSale(global::haxe.lang.Runtime.toDouble(dynargs[0]));
				}
				
				
				case 978293909:
				{
					this.updateResourceSales(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					break;
				}
				
				
				case 219116105:
				{
					return this.roundUp(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
				}
				
				
				case 819746295:
				{
					this.startResourceSale(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]));
					break;
				}
				
				
				case 1488521221:
				{
					this.tryStartTriggeredResourceSale(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					break;
				}
				
				
				case 449935765:
				{
					this.tryFinishSale(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
					break;
				}
				
				
				case 748525278:
				{
					this.setCurrentSale(global::haxe.lang.Runtime.toString(dynargs[0]), ((global::haxe.root.Array) (dynargs[1]) ), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toBool(dynargs[3]), global::haxe.lang.Runtime.toDouble(dynargs[4]), global::haxe.lang.Runtime.toDouble(dynargs[5]), global::haxe.lang.Runtime.toString(dynargs[6]), ((global::haxe.lang.Function) (dynargs[7]) ), ((global::haxe.lang.Function) (dynargs[8]) ));
					break;
				}
				
				
				case 244238498:
				{
					return this.getSaleCategoryIdx(((global::haxe.root.Array) (dynargs[0]) ), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toBool(dynargs[2]));
				}
				
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			
			return null;
		}
		
		
		/// <summary>
		/// Lists context as this class's only field before adding the base class fields.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr)
		{
			baseArr.push("context");
			base.__hx_getFields(baseArr);
		}
		
		
		/// <summary>
		/// Shared by every method as the route to storage, definitions and the other modules; it is
		/// set once by the constructor helper or through __hx_setField.
		/// </summary>
		public global::evtedor.Context context;
		
	}
}
