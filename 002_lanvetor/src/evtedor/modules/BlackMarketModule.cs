/*
 * Runs the black market: it keeps a rotating set of lots and their stock under
 * self.blackMarketState in storage, and sells them for reputation and optional resources.
 * refreshItems either seeds that state or replaces it, charging an escalating "real" fee when
 * forced, and delegates lot selection to generateItems. generateItems filters the lot definitions
 * by restrictions and then draws a weighted random subset. buyItem depends on state written by
 * refreshItems: it reads the stock, the auto-refresh deadline and the per-lot purchase counters,
 * takes payment through the player module, and then grants the chest, consumable or hero part. The
 * remaining overrides give the Haxe runtime reflective access to the module's dependencies and
 * methods.
 */
using System;

namespace evtedor.modules {
	/// <summary>
	/// Holds no game state of its own; every read and write goes through storage, and every rule
	/// value comes from defs.
	/// </summary>
	public class BlackMarketModule : haxe.lang.HxObject {
		/// <summary>
		/// Creates an instance without assigning any dependency, so every module field stays null
		/// until it is set.
		/// </summary>
		public BlackMarketModule(haxe.lang.EmptyObject empty) {
		}
		
		/// <summary>
		/// Delegates to the static constructor body so that subclasses can share the same
		/// initialisation.
		/// </summary>
		public BlackMarketModule(evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, global::evtedor.modules.RandomModule random, global::evtedor.modules.PlayerModule player, global::evtedor.modules.heroes.HeroesModule heroes, global::evtedor.modules.ConsumablesModule consumables, global::evtedor.modules.chests.ChestsModule chests, global::evtedor.modules.RestrictionsModule restrictions) {
			unchecked {
				#line 22 "src/evtedor/modules/BlackMarketModule.hx"
				global::evtedor.modules.BlackMarketModule.__hx_ctor_evtedor_modules_BlackMarketModule(this, storage, defs, random, player, heroes, consumables, chests, restrictions);
			}
		}
		
		
		/// <summary>
		/// Assigns the eight collaborators in order; nothing is validated, so a null dependency
		/// only fails later, when a method uses it.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_BlackMarketModule(global::evtedor.modules.BlackMarketModule __hx_this, evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, global::evtedor.modules.RandomModule random, global::evtedor.modules.PlayerModule player, global::evtedor.modules.heroes.HeroesModule heroes, global::evtedor.modules.ConsumablesModule consumables, global::evtedor.modules.chests.ChestsModule chests, global::evtedor.modules.RestrictionsModule restrictions) {
			unchecked {
				#line 30 "src/evtedor/modules/BlackMarketModule.hx"
				__hx_this.storage = storage;
				#line 31 "src/evtedor/modules/BlackMarketModule.hx"
				__hx_this.defs = defs;
				#line 32 "src/evtedor/modules/BlackMarketModule.hx"
				__hx_this.random = random;
				#line 33 "src/evtedor/modules/BlackMarketModule.hx"
				__hx_this.player = player;
				#line 34 "src/evtedor/modules/BlackMarketModule.hx"
				__hx_this.heroes = heroes;
				#line 35 "src/evtedor/modules/BlackMarketModule.hx"
				__hx_this.consumables = consumables;
				#line 36 "src/evtedor/modules/BlackMarketModule.hx"
				__hx_this.chests = chests;
				#line 37 "src/evtedor/modules/BlackMarketModule.hx"
				__hx_this.restrictions = restrictions;
			}
		}
		
		
		/// <summary>
		/// Rebuilds the market state. Without a saved state it just generates lots and writes
		/// refreshNumber 0 with a deadline of time plus the configured period. With a saved state,
		/// a call before the deadline throws unless it is forced or a saved lot has lost its
		/// definition.
		/// </summary>
		public virtual void refreshItems(double time, bool force) {
			unchecked {
				#line 42 "src/evtedor/modules/BlackMarketModule.hx"
				global::evtedor.modules.BlackMarketModule _gthis = this;
				#line 43 "src/evtedor/modules/BlackMarketModule.hx"
				int newRefreshNumber = 0;
				#line 44 "src/evtedor/modules/BlackMarketModule.hx"
				// A single period from blackMarketSettings; it is used both for a fresh deadline
				// and for stepping a stale one forward.
				double autoRefreshPeriod = global::haxe.lang.Runtime.toDouble(this.defs._get(new global::haxe.root.Array<object>(new object[]{"blackMarketSettings", "autoRefreshPeriod"})));
				#line 45 "src/evtedor/modules/BlackMarketModule.hx"
				// Default deadline, kept for a forced refresh and for a first refresh with no
				// saved state.
				double autoRefreshTime = ( time + autoRefreshPeriod );
				#line 46 "src/evtedor/modules/BlackMarketModule.hx"
				object itemsFromSave = null;
				#line 47 "src/evtedor/modules/BlackMarketModule.hx"
				object _g = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				#line 47 "src/evtedor/modules/BlackMarketModule.hx"
				object _g1 = ( (_g == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(_g, "blackMarketState", 704762678, true) );
				#line 47 "src/evtedor/modules/BlackMarketModule.hx"
				// Everything in this branch needs an earlier state; newRefreshNumber stays 0
				// unless the refresh is forced.
				if (( _g1 != null )) {
					#line 48 "src/evtedor/modules/BlackMarketModule.hx"
					object blackMarketStateFromSave = _g1;
					#line 50 "src/evtedor/modules/BlackMarketModule.hx"
					bool allLotsDefinitionsExist = false;
					{
						#line 50 "src/evtedor/modules/BlackMarketModule.hx"
						int _g2 = 0;
						#line 50 "src/evtedor/modules/BlackMarketModule.hx"
						// The flag turns true as soon as any saved lot id has no entry under
						// blackMarketLots, so lots removed from the definitions allow an early
						// refresh.
						global::haxe.root.Array<object> _g3 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(blackMarketStateFromSave, "items", 1108126720, true));
						#line 50 "src/evtedor/modules/BlackMarketModule.hx"
						while (( ( _g2 < _g3.length ) )) {
							#line 50 "src/evtedor/modules/BlackMarketModule.hx"
							object id = _g3[_g2];
							#line 50 "src/evtedor/modules/BlackMarketModule.hx"
							 ++ _g2;
							#line 53 "src/evtedor/modules/BlackMarketModule.hx"
							if (( this.defs._get(new global::haxe.root.Array<object>(new object[]{"blackMarketLots", global::haxe.lang.Runtime.toString(id)})) == null )) {
								#line 54 "src/evtedor/modules/BlackMarketModule.hx"
								allLotsDefinitionsExist = true;
								#line 55 "src/evtedor/modules/BlackMarketModule.hx"
								break;
							}
						}
					}
					#line 58 "src/evtedor/modules/BlackMarketModule.hx"
					// Throws only if all three hold: the deadline has not passed, the refresh is
					// not forced, and every saved lot still has its definition.
					if (( ( ( time < global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(blackMarketStateFromSave, "autoRefreshTime", 798162009, true)) ) && ( ! (force) ) ) && ( ! (allLotsDefinitionsExist) ) )) {
						#line 59 "src/evtedor/modules/BlackMarketModule.hx"
						throw haxe.lang.HaxeException.wrap("Слишком рано для автообновления товаров чёрного рынка");
					}
					#line 62 "src/evtedor/modules/BlackMarketModule.hx"
					if (force) {
						#line 63 "src/evtedor/modules/BlackMarketModule.hx"
						global::haxe.root.Array<int> costs = ((global::haxe.root.Array<int>) (this.defs._get(new global::haxe.root.Array<object>(new object[]{"blackMarketSettings", "forceRefreshCosts"}))) );
						#line 64 "src/evtedor/modules/BlackMarketModule.hx"
						// The fee index is the saved refreshNumber clamped to the last entry. With
						// costs [10, 20, 50] and refreshNumber 1, the fee is 20; at refreshNumber
						// 5 it stays 50.
						int cost = ((int) (costs[((int) (global::System.Math.Min(((double) (((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(blackMarketStateFromSave, "refreshNumber", 531966724, true))) ))), ((double) (( costs.length - 1 ))))) )]) );
						#line 65 "src/evtedor/modules/BlackMarketModule.hx"
						// The next counter is one more than the saved one, clamped the same way.
						// With three costs it stops at 2 and never goes past the last index.
						newRefreshNumber = ((int) (global::System.Math.Min(((double) (( global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(blackMarketStateFromSave, "refreshNumber", 531966724, true)) + 1 ))), ((double) (( costs.length - 1 ))))) );
						#line 67 "src/evtedor/modules/BlackMarketModule.hx"
						// The fee is charged in the "real" resource before any state is written,
						// so a failed spend leaves the old lots in place.
						this.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (cost) )), global::evtedor.ResourceChangeReason.BlackMarketRefresh(newRefreshNumber), ((object) (false) ), default(object));
					}
					else if (( time >= global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(blackMarketStateFromSave, "autoRefreshTime", 798162009, true)) )) {
						#line 70 "src/evtedor/modules/BlackMarketModule.hx"
						// An automatic refresh keeps the old schedule rather than restarting from
						// the current time.
						autoRefreshTime = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(blackMarketStateFromSave, "autoRefreshTime", 798162009, true));
						#line 71 "src/evtedor/modules/BlackMarketModule.hx"
						// The loop adds at least one period and stops once the deadline reaches
						// the current time. With a saved deadline of 100, a period of 50 and time
						// 220, it goes 150, 200, 250 and ends at 250.
						do {
							#line 71 "src/evtedor/modules/BlackMarketModule.hx"
							autoRefreshTime += autoRefreshPeriod;
						}
						while (( autoRefreshTime < time ));
					}
					#line 75 "src/evtedor/modules/BlackMarketModule.hx"
					// The old lot ids go to generateItems, which leaves out any id already in
					// them, so the new set never repeats a lot from the previous one.
					itemsFromSave = global::haxe.lang.Runtime.getField(blackMarketStateFromSave, "items", 1108126720, true);
				}
				#line 77 "src/evtedor/modules/BlackMarketModule.hx"
				// Writes the whole state at once: the new items, the counter and the deadline.
				object s = new global::haxe.lang.DynamicObject(new int[]{1108126720}, new object[]{this.generateItems(itemsFromSave)}, new int[]{531966724, 798162009}, new double[]{((double) (newRefreshNumber) ), autoRefreshTime});
				#line 80 "src/evtedor/modules/BlackMarketModule.hx"
				this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "blackMarketState"}), s);
				#line 81 "src/evtedor/modules/BlackMarketModule.hx"
				// Must come after the state write above, because that write replaces
				// blackMarketState and would discard an itemsSold object set earlier; this empties
				// the per-lot purchase counters on every refresh.
				this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "blackMarketState", "itemsSold"}), ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) ));
			}
		}
		
		
		/// <summary>
		/// Buys count units of lot id from the current set. It checks state, deadline, presence and
		/// stock first, then pays, then grants the goods, and only after that updates the counters
		/// and stock. It returns a heroPart notification object, or null for other lot kinds.
		/// </summary>
		public virtual object buyItem(double time, string id, int count, bool spendReal) {
			unchecked {
				#line 88 "src/evtedor/modules/BlackMarketModule.hx"
				object pendingProgressionNotifications = null;
				#line 90 "src/evtedor/modules/BlackMarketModule.hx"
				object _g = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				#line 90 "src/evtedor/modules/BlackMarketModule.hx"
				object _g1 = ( (_g == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(_g, "blackMarketState", 704762678, true) );
				#line 90 "src/evtedor/modules/BlackMarketModule.hx"
				object blackMarketStateFromSave = default(object);
				#line 90 "src/evtedor/modules/BlackMarketModule.hx"
				// A purchase needs a state written earlier by refreshItems.
				if (( _g1 == null )) {
					#line 90 "src/evtedor/modules/BlackMarketModule.hx"
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/BlackMarketModule.hx:70: characters 15-56)");
				}
				else {
					#line 90 "src/evtedor/modules/BlackMarketModule.hx"
					blackMarketStateFromSave = _g1;
				}
				#line 96 "src/evtedor/modules/BlackMarketModule.hx"
				// The strict comparison still allows a purchase exactly at the deadline; any later
				// time throws until the lots are refreshed.
				if (( time > global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(blackMarketStateFromSave, "autoRefreshTime", 798162009, true)) )) {
					#line 97 "src/evtedor/modules/BlackMarketModule.hx"
					throw haxe.lang.HaxeException.wrap("Нельзя купить старые товары");
				}
				#line 100 "src/evtedor/modules/BlackMarketModule.hx"
				// The id must be a key of the current items, not only of the definitions.
				if (( ! (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(blackMarketStateFromSave, "items", 1108126720, true), id)) )) {
					#line 101 "src/evtedor/modules/BlackMarketModule.hx"
					throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Попытка купить товар ", global::haxe.lang.Runtime.concat("", id)), ", не существующий в списке"));
				}
				#line 103 "src/evtedor/modules/BlackMarketModule.hx"
				object itemsCount = global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(blackMarketStateFromSave, "items", 1108126720, true), id);
				#line 103 "src/evtedor/modules/BlackMarketModule.hx"
				// Zero and negative counts are rejected before the stock comparison.
				if (( count <= 0 )) {
					#line 103 "src/evtedor/modules/BlackMarketModule.hx"
					throw haxe.lang.HaxeException.wrap("Некорректное количество товара для покупки");
				}
				#line 103 "src/evtedor/modules/BlackMarketModule.hx"
				// Stock of 3 with a count of 3 passes and leaves 0; a count of 4 throws.
				if (( global::haxe.lang.Runtime.toInt(itemsCount) < count )) {
					#line 104 "src/evtedor/modules/BlackMarketModule.hx"
					throw haxe.lang.HaxeException.wrap("Недостаточное количество товара для покупки");
				}
				#line 107 "src/evtedor/modules/BlackMarketModule.hx"
				// A lot in the saved set whose definition has since been removed fails here.
				object lotDefinition = this.defs._get(new global::haxe.root.Array<object>(new object[]{"blackMarketLots", id}));
				#line 108 "src/evtedor/modules/BlackMarketModule.hx"
				if (( lotDefinition != null )) {
				}
				else {
					#line 108 "src/evtedor/modules/BlackMarketModule.hx"
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/BlackMarketModule.hx:82: characters 16-52)");
				}
				#line 113 "src/evtedor/modules/BlackMarketModule.hx"
				// Holds how many earlier buyItem calls were made for this lot since the last
				// refresh; 0 when there are none.
				int reputationCostMultiplier = 0;
				{
					#line 114 "src/evtedor/modules/BlackMarketModule.hx"
					global::haxe.root.Array<object> reputationCostArray = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(lotDefinition, "reputationCost", 1278667558, true)) );
					#line 116 "src/evtedor/modules/BlackMarketModule.hx"
					// itemsSold can be absent in a state written before counters existed; the
					// multiplier then stays 0.
					if (( global::haxe.lang.Runtime.getField(blackMarketStateFromSave, "itemsSold", 1526987316, true) != null )) {
						#line 117 "src/evtedor/modules/BlackMarketModule.hx"
						object _g2 = global::haxe.lang.Runtime.getField(blackMarketStateFromSave, "itemsSold", 1526987316, true);
						#line 117 "src/evtedor/modules/BlackMarketModule.hx"
						if (( _g2 == null )) {
							#line 117 "src/evtedor/modules/BlackMarketModule.hx"
							throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/BlackMarketModule.hx:90: characters 21-43)");
						}
						#line 118 "src/evtedor/modules/BlackMarketModule.hx"
						object itemsSold = _g2;
						#line 119 "src/evtedor/modules/BlackMarketModule.hx"
						if (global::haxe.root.Reflect.hasField(itemsSold, id)) {
							#line 120 "src/evtedor/modules/BlackMarketModule.hx"
							reputationCostMultiplier = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(itemsSold, id));
						}
					}
					#line 123 "src/evtedor/modules/BlackMarketModule.hx"
					// The price tier is the number of earlier purchase calls for this lot, clamped
					// to the last entry. For example, with three tiers of reputation costs, the
					// first call pays the first tier per unit, the second the second, and the third
					// and later the third.
					object reputationCost = ( ( ( reputationCostMultiplier > ( reputationCostArray.length - 1 ) ) ) ? (reputationCostArray[( reputationCostArray.length - 1 )]) : (reputationCostArray[reputationCostMultiplier]) );
					#line 125 "src/evtedor/modules/BlackMarketModule.hx"
					object reason = global::evtedor.ResourceChangeReason.BlackMarketBuying(id);
					#line 125 "src/evtedor/modules/BlackMarketModule.hx"
					object progressionNotifications = null;
					#line 129 "src/evtedor/modules/BlackMarketModule.hx"
					// The reputation tier and count go to ResourceTools.mul, and spendReal is
					// passed through to the player module.
					this.player.spendReputation(global::evtedor.ResourceTools.mul(reputationCost, count), ((global::evtedor.ResourceChangeReason) (reason) ), spendReal);
					#line 131 "src/evtedor/modules/BlackMarketModule.hx"
					object resourceCost = lotDefinition;
					{
						#line 132 "src/evtedor/modules/BlackMarketModule.hx"
						global::haxe.root.Array<object> costArray = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(resourceCost, "resourcesCost", 2143885522, true)) );
						#line 134 "src/evtedor/modules/BlackMarketModule.hx"
						// resourcesCost is optional; when present, its tier uses the same clamped
						// index as the reputation cost, so both price lists escalate together.
						if (( costArray != null )) {
							#line 135 "src/evtedor/modules/BlackMarketModule.hx"
							object costItem = ( (( reputationCostMultiplier > ( costArray.length - 1 ) )) ? (costArray[( costArray.length - 1 )]) : (costArray[reputationCostMultiplier]) );
							#line 135 "src/evtedor/modules/BlackMarketModule.hx"
							object costReason = global::evtedor.ResourceChangeReason.BlackMarketBuying(id);
							#line 135 "src/evtedor/modules/BlackMarketModule.hx"
							object costSpendReal = spendReal;
							#line 137 "src/evtedor/modules/BlackMarketModule.hx"
							this.player.spendResources(global::evtedor.ResourceTools.mul(costItem, count), costReason, costSpendReal, default(object));
						}
					}
					#line 141 "src/evtedor/modules/BlackMarketModule.hx"
					// The lot kind is the first field name of the definition's id object, and that
					// field's value is the concrete item id.
					switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(lotDefinition, "id", 23515, true)).__get(0))) {
						case "chest":
						{
							#line 143 "src/evtedor/modules/BlackMarketModule.hx"
							object chestId = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(lotDefinition, "id", 23515, true), "chest", 1169598145, true);
							#line 143 "src/evtedor/modules/BlackMarketModule.hx"
							object chestOpenImmediately = ((object) (true) );
							#line 169 "src/evtedor/modules/BlackMarketModule.hx"
							// Chests are added with the openImmediately flag set to true and the
							// purchase time.
							this.chests.addChests(global::haxe.lang.Runtime.toString(chestId), time, count, new global::haxe.lang.DynamicObject(new int[]{1359485147}, new object[]{chestOpenImmediately}, new int[]{}, new double[]{}));
							#line 169 "src/evtedor/modules/BlackMarketModule.hx"
							break;
						}
						
						
						case "consumable":
						{
							#line 170 "src/evtedor/modules/BlackMarketModule.hx"
							object consumableId = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(lotDefinition, "id", 23515, true), "consumable", 1612784803, true);
							#line 170 "src/evtedor/modules/BlackMarketModule.hx"
							object consumableReason = global::evtedor.ResourceChangeReason.BlackMarketBuying(id);
							#line 172 "src/evtedor/modules/BlackMarketModule.hx"
							// Consumables are credited with the same purchase reason as the
							// payment.
							this.consumables.addOneConsumable(global::haxe.lang.Runtime.toString(consumableId), count, ((global::evtedor.ResourceChangeReason) (consumableReason) ));
							#line 172 "src/evtedor/modules/BlackMarketModule.hx"
							break;
						}
						
						
						case "heroPart":
						{
							#line 147 "src/evtedor/modules/BlackMarketModule.hx"
							string heroPartId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(lotDefinition, "id", 23515, true), "heroPart", 1472908557, true));
							#line 148 "src/evtedor/modules/BlackMarketModule.hx"
							object heroPartOpenImmediately = ((object) (true) );
							#line 151 "src/evtedor/modules/BlackMarketModule.hx"
							// The result of adding parts gives the hero id, which
							// convertAddHeroPartsResult needs to build the notification returned
							// to the caller.
							object progressHeroPartResult = this.heroes.addHeroParts(heroPartId, count, new global::haxe.lang.DynamicObject(new int[]{1359485147}, new object[]{heroPartOpenImmediately}, new int[]{}, new double[]{}), time);
							#line 156 "src/evtedor/modules/BlackMarketModule.hx"
							object heroId = global::haxe.lang.Runtime.getField(progressHeroPartResult, "heroId", 138734197, true);
							#line 156 "src/evtedor/modules/BlackMarketModule.hx"
							object notification = this.heroes.convertAddHeroPartsResult(((int) (global::haxe.lang.Runtime.toInt(heroId)) ), heroPartId, progressHeroPartResult);
							#line 160 "src/evtedor/modules/BlackMarketModule.hx"
							progressionNotifications = new global::haxe.lang.DynamicObject(new int[]{1472908557}, new object[]{notification}, new int[]{}, new double[]{});
							#line 160 "src/evtedor/modules/BlackMarketModule.hx"
							break;
						}
						
						
						default:
						{
							#line 172 "src/evtedor/modules/BlackMarketModule.hx"
							// An unknown kind throws after payment has already been taken, and the
							// stock and counters are left unchanged.
							throw haxe.lang.HaxeException.wrap("invalid choice");
						}
						
					}
					
					#line 174 "src/evtedor/modules/BlackMarketModule.hx"
					pendingProgressionNotifications = progressionNotifications;
				}
				#line 176 "src/evtedor/modules/BlackMarketModule.hx"
				// Creates the counter map when it is missing, so the next path write has a parent
				// object.
				if (( global::haxe.lang.Runtime.getField(blackMarketStateFromSave, "itemsSold", 1526987316, true) == null )) {
					#line 177 "src/evtedor/modules/BlackMarketModule.hx"
					this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "blackMarketState", "itemsSold"}), ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) ));
				}
				#line 181 "src/evtedor/modules/BlackMarketModule.hx"
				// The counter grows by one for each call, whatever the count. Buying 5 units in
				// one call moves the lot one price tier; five calls of 1 unit move it five.
				this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "blackMarketState", "itemsSold", id}), ((object) (( reputationCostMultiplier + 1 )) ));
				#line 182 "src/evtedor/modules/BlackMarketModule.hx"
				// Writes back the stock minus count, which the check above keeps at zero or more.
				this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "blackMarketState", "items", id}), ((object) (( global::haxe.lang.Runtime.toInt(itemsCount) - count )) ));
				#line 184 "src/evtedor/modules/BlackMarketModule.hx"
				// Stays null unless a heroPart lot was bought.
				return pendingProgressionNotifications;
			}
		}
		
		
		/// <summary>
		/// Selects the lots for a new set. items is the previous set or null, and its ids are
		/// excluded. The result maps each chosen id to the stock count from its definition.
		/// </summary>
		public virtual object generateItems(object items) {
			unchecked {
				#line 187 "src/evtedor/modules/BlackMarketModule.hx"
				global::evtedor.modules.BlackMarketModule _gthis = this;
				#line 188 "src/evtedor/modules/BlackMarketModule.hx"
				object availableLotsIdsDefinitions = this.defs._get(new global::haxe.root.Array<object>(new object[]{"blackMarketLots"}));
				#line 189 "src/evtedor/modules/BlackMarketModule.hx"
				global::haxe.root.Array<string> availableIdsArray = new global::haxe.root.Array<string>(new string[]{});
				#line 191 "src/evtedor/modules/BlackMarketModule.hx"
				int lotIndex = 0;
				#line 191 "src/evtedor/modules/BlackMarketModule.hx"
				// Lots are visited in orderedKeys order, which fixes the order of the candidate
				// list handed to the weighted draw.
				global::haxe.root.Array<object> _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(availableLotsIdsDefinitions);
				#line 191 "src/evtedor/modules/BlackMarketModule.hx"
				while (( ( lotIndex < _g.length ) )) {
					#line 191 "src/evtedor/modules/BlackMarketModule.hx"
					string id = global::haxe.lang.Runtime.toString(_g[lotIndex]);
					#line 191 "src/evtedor/modules/BlackMarketModule.hx"
					 ++ lotIndex;
					#line 192 "src/evtedor/modules/BlackMarketModule.hx"
					object definition = global::haxe.root.Reflect.field(availableLotsIdsDefinitions, id);
					#line 195 "src/evtedor/modules/BlackMarketModule.hx"
					bool restrictionMinSuits = false;
					#line 196 "src/evtedor/modules/BlackMarketModule.hx"
					bool restrictionMaxSuits = false;
					#line 198 "src/evtedor/modules/BlackMarketModule.hx"
					// A lot is excluded when restrictionMin exists and is not yet met.
					object _g1 = global::haxe.lang.Runtime.getField(definition, "restrictionMin", 1848928486, true);
					#line 198 "src/evtedor/modules/BlackMarketModule.hx"
					if (( _g1 != null )) {
						#line 200 "src/evtedor/modules/BlackMarketModule.hx"
						restrictionMinSuits = ( ! (_gthis.restrictions.areRestrictionsMet(_g1)) );
					}
					#line 204 "src/evtedor/modules/BlackMarketModule.hx"
					object _g2 = global::haxe.lang.Runtime.getField(definition, "restrictionMax", 1848926712, true);
					#line 204 "src/evtedor/modules/BlackMarketModule.hx"
					// A lot is also excluded when restrictionMax exists and is already met; a lot
					// with neither restriction always passes these checks.
					if (( _g2 != null )) {
						#line 206 "src/evtedor/modules/BlackMarketModule.hx"
						restrictionMaxSuits = _gthis.restrictions.areRestrictionsMet(_g2);
					}
					#line 209 "src/evtedor/modules/BlackMarketModule.hx"
					// A null items argument, which is the first refresh, excludes nothing.
					if (( ( items == null ) || ( ! (global::haxe.root.Reflect.hasField(items, id)) ) )) {
						#line 210 "src/evtedor/modules/BlackMarketModule.hx"
						if (( ( ! (restrictionMinSuits) ) && ( ! (restrictionMaxSuits) ) )) {
							#line 217 "src/evtedor/modules/BlackMarketModule.hx"
							bool consumableBoostRestrictionSuits = false;
							#line 218 "src/evtedor/modules/BlackMarketModule.hx"
							// A consumable lot must also have a heroBoostConsumables entry. A
							// missing entry throws and aborts the whole refresh, but only for lots
							// that passed the checks above.
							if (( global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(definition, "id", 23515, true)).__get(0)) == "consumable" )) {
								#line 219 "src/evtedor/modules/BlackMarketModule.hx"
								object consumableId = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(definition, "id", 23515, true), "consumable", 1612784803, true);
								#line 220 "src/evtedor/modules/BlackMarketModule.hx"
								object _g3 = _gthis.defs._get(new global::haxe.root.Array<object>(new object[]{"heroBoostConsumables", global::haxe.lang.Runtime.toString(consumableId)}));
								#line 220 "src/evtedor/modules/BlackMarketModule.hx"
								if (( _g3 != null )) {
								}
								else {
									#line 220 "src/evtedor/modules/BlackMarketModule.hx"
									throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/BlackMarketModule.hx:137: characters 24-68)");
								}
								#line 222 "src/evtedor/modules/BlackMarketModule.hx"
								object heroBoostConsumableDefinition = _g3;
								#line 224 "src/evtedor/modules/BlackMarketModule.hx"
								object _g4 = global::haxe.lang.Runtime.getField(heroBoostConsumableDefinition, "restriction", 996864012, true);
								#line 224 "src/evtedor/modules/BlackMarketModule.hx"
								if (( _g4 != null )) {
									#line 225 "src/evtedor/modules/BlackMarketModule.hx"
									// The consumable lot is dropped when the boost's own
									// restriction exists and is not met.
									consumableBoostRestrictionSuits = ( ! (_gthis.restrictions.areRestrictionsMet(_g4)) );
								}
							}
							#line 230 "src/evtedor/modules/BlackMarketModule.hx"
							if ( !  ( consumableBoostRestrictionSuits ) ) {
								#line 231 "src/evtedor/modules/BlackMarketModule.hx"
								availableIdsArray.push(id);
							}
						}
					}
				}
				#line 237 "src/evtedor/modules/BlackMarketModule.hx"
				// When the candidates number fewer than lotsCount, the result holds all of them; a
				// lotsCount of zero or less gives an empty set.
				int lotsToTakeCount = global::haxe.lang.Runtime.toInt(this.defs._get(new global::haxe.root.Array<object>(new object[]{"blackMarketSettings", "lotsCount"})));
				#line 238 "src/evtedor/modules/BlackMarketModule.hx"
				object result = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
				{
					#line 240 "src/evtedor/modules/BlackMarketModule.hx"
					global::evtedor.modules.BlackMarketModule_generateItems_156__Fun getWeight = new global::evtedor.modules.BlackMarketModule_generateItems_156__Fun(availableLotsIdsDefinitions);
					#line 241 "src/evtedor/modules/BlackMarketModule.hx"
					// The loop stops when the result reaches lotsCount keys or the candidates run
					// out.
					while (( ( availableIdsArray.length > 0 ) && ( global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(result).length < lotsToTakeCount ) )) {
						#line 242 "src/evtedor/modules/BlackMarketModule.hx"
						string chosenId = global::haxe.lang.Runtime.toString(this.random.weightedRandom(availableIdsArray, getWeight));
						#line 243 "src/evtedor/modules/BlackMarketModule.hx"
						// The stock comes from the lot's count field and is truncated to an int.
						global::haxe.root.Reflect.setField(result, chosenId, ((object) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(availableLotsIdsDefinitions, chosenId), "count", 1248019663, true))) ));
						#line 244 "src/evtedor/modules/BlackMarketModule.hx"
						// Removing the chosen id draws without replacement, so no lot appears
						// twice and the loop always ends.
						availableIdsArray.remove(chosenId);
					}
				}
				#line 246 "src/evtedor/modules/BlackMarketModule.hx"
				return result;
			}
		}
		
		
		/// <summary>
		/// Reflective setter: each hash case assigns the field named in it, and any other hash is
		/// handed to the base object.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				#line 22 "src/evtedor/modules/BlackMarketModule.hx"
				switch (hash) {
					case 1109859047:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						this.restrictions = ((global::evtedor.modules.RestrictionsModule) (global::haxe.lang.Runtime.genericCast<object>(((global::evtedor.modules.RestrictionsModule) (value) ))) );
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return value;
					}
					
					
					case 974865042:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						this.chests = ((global::evtedor.modules.chests.ChestsModule) (global::haxe.lang.Runtime.genericCast<object>(((global::evtedor.modules.chests.ChestsModule) (value) ))) );
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return value;
					}
					
					
					case 1021241968:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						this.consumables = ((global::evtedor.modules.ConsumablesModule) (global::haxe.lang.Runtime.genericCast<object>(((global::evtedor.modules.ConsumablesModule) (value) ))) );
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return value;
					}
					
					
					case 138740456:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						this.heroes = ((global::evtedor.modules.heroes.HeroesModule) (global::haxe.lang.Runtime.genericCast<object>(((global::evtedor.modules.heroes.HeroesModule) (value) ))) );
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return value;
					}
					
					
					case 934865761:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						this.player = ((global::evtedor.modules.PlayerModule) (global::haxe.lang.Runtime.genericCast<object>(((global::evtedor.modules.PlayerModule) (value) ))) );
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return value;
					}
					
					
					case 932127235:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						this.random = ((global::evtedor.modules.RandomModule) (global::haxe.lang.Runtime.genericCast<object>(((global::evtedor.modules.RandomModule) (value) ))) );
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return value;
					}
					
					
					case 1114002190:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						this.defs = ((evtedor.core.DefStorage) (value) );
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return value;
					}
					
					
					case 1151917883:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						this.storage = ((evtedor.core.DataStorage) (value) );
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return value;
					}
					
					
					default:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Reflective getter for the same eight fields. It also returns bound closures for the
		/// three public methods, so dynamic code can call them.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				#line 22 "src/evtedor/modules/BlackMarketModule.hx"
				switch (hash) {
					case 1109859047:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return this.restrictions;
					}
					
					
					case 974865042:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return this.chests;
					}
					
					
					case 1021241968:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return this.consumables;
					}
					
					
					case 138740456:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return this.heroes;
					}
					
					
					case 934865761:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return this.player;
					}
					
					
					case 932127235:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return this.random;
					}
					
					
					case 1114002190:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return this.defs;
					}
					
					
					case 1151917883:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return this.storage;
					}
					
					
					case 1753840779:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "generateItems", 1753840779)) );
					}
					
					
					case 252563321:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "buyItem", 252563321)) );
					}
					
					
					case 1435412517:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "refreshItems", 1435412517)) );
					}
					
					
					default:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Dynamic dispatch that converts the untyped arguments to the parameter types before
		/// calling. Missing arguments would make the array index throw.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				#line 22 "src/evtedor/modules/BlackMarketModule.hx"
				switch (hash) {
					case 1753840779:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return this.generateItems(((object) (dynargs[0]) ));
					}
					
					
					case 252563321:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return this.buyItem(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toBool(dynargs[3]));
					}
					
					
					case 1435412517:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						// refreshItems returns nothing, so this path falls through to the null
						// result below.
						this.refreshItems(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toBool(dynargs[1]));
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						break;
					}
					
					
					default:
					{
						#line 22 "src/evtedor/modules/BlackMarketModule.hx"
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				
				#line 22 "src/evtedor/modules/BlackMarketModule.hx"
				return default(object);
			}
		}
		
		
		/// <summary>
		/// Adds this class's field names ahead of those reported by the base class.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				#line 22 "src/evtedor/modules/BlackMarketModule.hx"
				baseArr.push("restrictions");
				#line 22 "src/evtedor/modules/BlackMarketModule.hx"
				baseArr.push("chests");
				#line 22 "src/evtedor/modules/BlackMarketModule.hx"
				baseArr.push("consumables");
				#line 22 "src/evtedor/modules/BlackMarketModule.hx"
				baseArr.push("heroes");
				#line 22 "src/evtedor/modules/BlackMarketModule.hx"
				baseArr.push("player");
				#line 22 "src/evtedor/modules/BlackMarketModule.hx"
				baseArr.push("random");
				#line 22 "src/evtedor/modules/BlackMarketModule.hx"
				baseArr.push("defs");
				#line 22 "src/evtedor/modules/BlackMarketModule.hx"
				baseArr.push("storage");
				#line 22 "src/evtedor/modules/BlackMarketModule.hx"
				base.__hx_getFields(baseArr);
			}
		}
		
		
		/// <summary>
		/// Root data tree; the market state lives at self.blackMarketState.
		/// </summary>
		public global::evtedor.core.DataStorage storage;
		
		/// <summary>
		/// Read-only rule tables: blackMarketSettings, blackMarketLots and heroBoostConsumables.
		/// </summary>
		public global::evtedor.core.DefStorage defs;
		
		/// <summary>
		/// Provides the weighted draw used by generateItems.
		/// </summary>
		public global::evtedor.modules.RandomModule random;
		
		/// <summary>
		/// Takes every payment, whether refresh fees, reputation or resources.
		/// </summary>
		public global::evtedor.modules.PlayerModule player;
		
		public global::evtedor.modules.heroes.HeroesModule heroes;
		
		public global::evtedor.modules.ConsumablesModule consumables;
		
		public global::evtedor.modules.chests.ChestsModule chests;
		
		public global::evtedor.modules.RestrictionsModule restrictions;
		
		private static global::System.Collections.Generic.Dictionary<string, int> _hx_hashes;
	}
}
