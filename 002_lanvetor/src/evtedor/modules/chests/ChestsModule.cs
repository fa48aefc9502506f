/*
 * Manages a player's chests: buying single chests or packs at base or sale prices, keeping
 * per-chest counts in storage, opening chests to draw and apply rewards, listing a chest's
 * possible rewards, and running the free-chest schedule. Purchases flow from buyChest or
 * buyChestPack through buyChests into addChests. Opening flows from openChest through
 * receiveChestReward to ChestRewardProvider.getChestRewards and then useOpenChestResults, which
 * hands each reward to the heroes, ability, consumable or player module. All player state is read
 * from and written to the shared DataStorage under "self", and definitions come from DefStorage.
 * Free chests live in self.freeChest.regular, which updateFreeChests creates or rolls over and
 * claimFreeChest advances; events go to clientEvents, commandEvents and statReporter.
 */
namespace evtedor.modules.chests
{
	/// <summary>
	/// Player state it writes in storage: self.chests (count per chest id), self.chestRandomSeeds
	/// (seed per chest id) and self.freeChest.regular (free-chest schedule); it also reads
	/// self.chestUrns, self.tournament.league and self.tzOffset.
	/// </summary>
	public class ChestsModule : global::haxe.lang.HxObject
	{
		/// <summary>
		/// Bare constructor that assigns nothing; every dependency, including chestRewardProvider,
		/// stays null until set through __hx_setField or directly.
		/// </summary>
		public ChestsModule(global::haxe.lang.EmptyObject empty)
		{
		}


		/// <summary>
		/// Forwards all arguments to the static initializer below, which does the actual
		/// assignments.
		/// </summary>
		public ChestsModule(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RandomModule random, global::evtedor.modules.SalesModule sales, global::evtedor.modules.PlayerModule player, global::evtedor.modules.heroes.HeroesModule heroes, global::evtedor.modules.heroes.HeroAbilitiesModule heroAbilities, global::evtedor.modules.ConsumablesModule consumables, global::evtedor.modules.RestrictionsModule restrictions, global::evtedor.CommandEvents commandEvents, global::evtedor.core.TransactionManager clientEvents, global::evtedor.modules.TimeZoneModule timeZone, global::evtedor.core.TransactionManager statReporter)
		{
			global::evtedor.modules.chests.ChestsModule.__hx_ctor_evtedor_modules_chests_ChestsModule(this, storage, defs, random, sales, player, heroes, heroAbilities, consumables, restrictions, commandEvents, clientEvents, timeZone, statReporter);
		}


		/// <summary>
		/// Stores each dependency and builds chestRewardProvider from the same storage, defs and
		/// restrictions, so reward draws read the same player data this module writes. The offers
		/// field is not assigned here; it has to be set separately before openChest can reach
		/// tryGenerateNewHeroOffer.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_chests_ChestsModule(global::evtedor.modules.chests.ChestsModule __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RandomModule random, global::evtedor.modules.SalesModule sales, global::evtedor.modules.PlayerModule player, global::evtedor.modules.heroes.HeroesModule heroes, global::evtedor.modules.heroes.HeroAbilitiesModule heroAbilities, global::evtedor.modules.ConsumablesModule consumables, global::evtedor.modules.RestrictionsModule restrictions, global::evtedor.CommandEvents commandEvents, global::evtedor.core.TransactionManager clientEvents, global::evtedor.modules.TimeZoneModule timeZone, global::evtedor.core.TransactionManager statReporter)
		{
			__hx_this.storage = storage;
			__hx_this.defs = defs;
			__hx_this.random = random;
			__hx_this.sales = sales;
			__hx_this.player = player;
			__hx_this.heroes = heroes;
			__hx_this.heroAbilities = heroAbilities;
			__hx_this.consumables = consumables;
			__hx_this.restrictions = restrictions;
			__hx_this.commandEvents = commandEvents;
			__hx_this.clientEvents = clientEvents;
			__hx_this.timeZone = timeZone;
			__hx_this.statReporter = statReporter;
			__hx_this.chestRewardProvider = new global::evtedor.modules.chests.ChestRewardProvider(storage, defs, restrictions);
		}


		/// <summary>
		/// Buys one chest. The price starts as the definition's buyCost; if SalesModule reports an
		/// active sale for this chest at this time and that sale lists the chest under its chests
		/// values, the sale's buyCost replaces it. The sale's integer group, turned into a string,
		/// is then passed on so the spend is tagged with it. A missing definition throws before any
		/// sale is looked up.
		/// </summary>
		public virtual void buyChest(string defId, double time)
		{
			object def = this.defs._get(new global::haxe.root.Array(new object[]{"chests", defId}));
			if (def == null)
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/chests/ChestsModule.hx:42: characters 19-49)");
			}

			object cost = global::haxe.lang.Runtime.getField(def, "buyCost", 185780403, true);
			string saleGroup = null;
			object saleDef = this.sales.getActiveChestSale(defId, time);
			if (saleDef != null)
			{
				object ty = global::haxe.lang.Runtime.getField(saleDef, "type", 1292432058, true);
				// The sale type is a single-field object whose first field name is its kind; an
				// active sale for this chest of any kind other than "chests" aborts the purchase
				// instead of falling back to the base price.
				if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(ty).__get(0)) == "chests")
				{
					object chests = global::haxe.lang.Runtime.getField(ty, "chests", 974865042, true);
					// A chest sale that does not list this chest leaves the base price and a null
					// sale group in place.
					if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(chests, "values", 1337394146, true), defId))
					{
						cost = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(chests, "values", 1337394146, true), defId), "buyCost", 185780403, true);
						saleGroup = global::haxe.root.Std.@string(((object) (((int) (global::haxe.lang.Runtime.getField_f(saleDef, "group", 435467071, true))))));
					}
				}
				else
				{
					throw global::haxe.lang.HaxeException.wrap("Is not a chest sale");
				}
			}

			// The activity check happens inside buyChests, after the price lookup, so an inactive
			// chest still fails even when a sale price was found.
			this.buyChests(defId, time, cost, 1, saleGroup);
		}


		/// <summary>
		/// Same flow as buyChest but for a pack: packCost and packAmount both come from the
		/// definition and, when the chest is in an active chest sale, both are replaced by the sale
		/// entry's values, so a sale can change how many chests a pack holds as well as its price.
		/// </summary>
		public virtual void buyChestPack(string defId, double time)
		{
			object def = this.defs._get(new global::haxe.root.Array(new object[]{"chests", defId}));
			if (def == null)
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/chests/ChestsModule.hx:61: characters 19-49)");
			}

			object cost = global::haxe.lang.Runtime.getField(def, "packCost", 629580230, true);
			// packAmount is read as a float and truncated to int.
			int amount = ((int) (global::haxe.lang.Runtime.getField_f(def, "packAmount", 396330385, true)));
			string saleGroup = null;
			object saleDef = this.sales.getActiveChestSale(defId, time);
			if (saleDef != null)
			{
				object ty = global::haxe.lang.Runtime.getField(saleDef, "type", 1292432058, true);
				if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(ty).__get(0)) == "chests")
				{
					object chests = global::haxe.lang.Runtime.getField(ty, "chests", 974865042, true);
					if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(chests, "values", 1337394146, true), defId))
					{
						cost = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(chests, "values", 1337394146, true), defId), "packCost", 629580230, true);
						amount = ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(chests, "values", 1337394146, true), defId), "packAmount", 396330385, true)));
						saleGroup = global::haxe.root.Std.@string(((object) (((int) (global::haxe.lang.Runtime.getField_f(saleDef, "group", 435467071, true))))));
					}
				}
				else
				{
					throw global::haxe.lang.HaxeException.wrap("Is not a chest sale");
				}
			}

			this.buyChests(defId, time, cost, amount, saleGroup);
		}


		/// <summary>
		/// Shared purchase step: refuses chests outside their limited window, charges cost through
		/// PlayerModule with a ChestBuy reason carrying the chest id and the sale group (null when
		/// no sale applied), and only then credits amount chests. Because spending comes first,
		/// chests are only added once spendResources has returned.
		/// </summary>
		public virtual void buyChests(string defId, double time, object cost, int amount, string saleGroup)
		{
			if (!(this.isChestActive(defId, time)))
			{
				throw global::haxe.lang.HaxeException.wrap("Невозможно купить сундук. Он уже не активен");
			}

			this.player.spendResources(cost, global::evtedor.ResourceChangeReason.ChestBuy(defId, saleGroup), null, null);
			// The reason is a one-field dynamic object holding true; addChests forwards it
			// untouched into the ChestAdded client event.
			this.addChests(defId, time, amount, new global::haxe.lang.DynamicObject(new int[]{4899654}, new object[]{true}, new int[]{}, new double[]{}));
		}


		/// <summary>
		/// A chest is active when it has a definition and either no limited block or a time inside
		/// [startTime, startTime + duration). With startTime 1000 and duration 500, times 999 and
		/// 1500 are inactive and 1000 through 1499 are active. Unknown chests return false instead
		/// of throwing.
		/// </summary>
		public virtual bool isChestActive(string defId, double time)
		{
			object def = this.defs._get(new global::haxe.root.Array(new object[]{"chests", defId}));
			if (def == null)
			{
				return false;
			}

			// No limited block means the chest can be bought at any time.
			if (global::haxe.lang.Runtime.getField(def, "limited", 250870874, true) == null)
			{
				return true;
			}

			object limited = global::haxe.lang.Runtime.getField(def, "limited", 250870874, true);
			if (limited == null)
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/chests/ChestsModule.hx:94: characters 25-43)");
			}

			double startTime = global::haxe.lang.Runtime.getField_f(limited, "startTime", 99632527, true);
			// The start bound is inclusive and the end bound exclusive.
			if (time >= startTime)
			{
				object limitedPeriod = global::haxe.lang.Runtime.getField(def, "limited", 250870874, true);
				if (limitedPeriod == null)
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/chests/ChestsModule.hx:95: characters 56-74)");
				}

				return time < startTime + global::haxe.lang.Runtime.getField_f(limitedPeriod, "duration", 344854356, true);
			}

			return false;
		}


		/// <summary>
		/// Credits count chests of chestId. The id must exist in the chest definitions, otherwise
		/// the call throws with the reason in its message. The stored count under self.chests is
		/// read as 0 when absent and count is added as given. A random seed for the chest is then
		/// ensured and a ChestAdded client event with the same count and reason is queued.
		/// </summary>
		public virtual void addChests(string chestId, double time, int count, object reason)
		{
			if (this.defs._get(new global::haxe.root.Array(new object[]{"chests", chestId})) == null)
			{
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Попытка добавить несуществующий сундук ", chestId), " (reason="), global::haxe.root.Std.@string(reason)), ")"));
			}

			// Any level of the path self.chests.<id> may be missing; each null step collapses to a
			// current count of 0.
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object chests = self != null ? global::haxe.lang.Runtime.getField(self, "chests", 974865042, true) : null;
			object current = chests != null ? global::haxe.root.Reflect.field(chests, chestId) : null;
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "chests", chestId}), ((object) ((current != null ? global::haxe.lang.Runtime.toInt(current) : 0) + count)));
			// Called on every add so the seed slot is filled the first time this chest id enters
			// the inventory; an existing seed is left alone.
			this.sureChestRandomSeed(chestId, time);
			this.clientEvents.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ChestAdded(chestId, count, reason)));
		}


		/// <summary>
		/// Writes time as the seed for chestId only when no seed is stored or the stored seed is
		/// -1, so -1 counts the same as absent. Any other stored value, including 0, is kept, so
		/// repeated calls change nothing once a real seed exists.
		/// </summary>
		public virtual void sureChestRandomSeed(string chestId, double time)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object seeds = self != null ? global::haxe.lang.Runtime.getField(self, "chestRandomSeeds", 1163704222, true) : null;
			object seed = seeds != null ? global::haxe.root.Reflect.field(seeds, chestId) : null;
			if ((seed != null ? global::haxe.lang.Runtime.toDouble(seed) : -1.0) == -1.0)
			{
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "chestRandomSeeds", chestId}), ((object) (time)));
			}
		}


		/// <summary>
		/// Opens one owned chest: removes it from inventory, ensures a seed, draws and applies the
		/// rewards, may trigger a new-hero offer, and records an OpenChest command event. Returns
		/// the applied reward list built by useOpenChestResults. Throws when the player holds no
		/// chest of this id.
		/// </summary>
		public virtual global::haxe.root.Array openChest(string chestId, double time)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object chests = self != null ? global::haxe.lang.Runtime.getField(self, "chests", 974865042, true) : null;
			object current = chests != null ? global::haxe.root.Reflect.field(chests, chestId) : null;
			int chestCount = current != null ? global::haxe.lang.Runtime.toInt(current) : 0;
			if (chestCount < 1)
			{
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Нет сундука ", chestId), " в инвентаре"));
			}

			// Opening the last chest deletes the key instead of storing 0; readers in this class
			// already treat a missing key as 0.
			int newChestCount = chestCount - 1;
			if (newChestCount > 0)
			{
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "chests", chestId}), ((object) (newChestCount)));
			}
			else
			{
				this.storage._delete(new global::haxe.root.Array(new object[]{"self", "chests", chestId}));
			}

			// Ensures the seed slot exists before the rewards are drawn.
			this.sureChestRandomSeed(chestId, time);
			global::haxe.root.Array @out = this.receiveChestReward(chestId, time);
			object def = this.defs._get(new global::haxe.root.Array(new object[]{"chests", chestId}));
			// Tutorial chests never trigger a new-hero offer. For other chests the result list is
			// scanned for a reward that added a hero: a "hero" entry, or a "heroPart" entry whose
			// result's first field name is "addedHero".
			if (def != null)
			{
				object tutorial = global::haxe.lang.Runtime.getField(def, "tutorial", 45453214, true);
				if (tutorial == null || !(global::haxe.lang.Runtime.toBool(tutorial)))
				{
					bool readNew = false;
					int index = 0;
					int length = @out.length;
					// The loop stops as soon as readNew is set, so tryGenerateNewHeroOffer runs at
					// most once per opening even when several heroes were added.
					while (!readNew && index < length)
					{
						object oi = @out.__get(index);
						++ index;
						switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(oi).__get(0)))
						{
							case "hero":
							{
								readNew = true;
								break;
							}

							case "heroPart":
							{
								if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(oi, "heroPart", 1472908557, true), "result", 142895325, true)).__get(0)) == "addedHero")
								{
									readNew = true;
								}

								break;
							}

							default:
							{
								break;
							}
						}
					}

					if (readNew)
					{
						this.offers.tryGenerateNewHeroOffer(time);
					}
				}
			}

			// Pushed for every successful opening, tutorial or not, after all rewards were
			// applied.
			this.commandEvents.events.push(global::evtedor.Event.OpenChest(chestId));
			return @out;
		}


		/// <summary>
		/// Reads rewardCount from the chest definition (1 when absent), rejects values below 1,
		/// asks ChestRewardProvider for that many rewards at this time, then applies them via
		/// useOpenChestResults and returns the applied list. rewardCount 3 requests three draws;
		/// rewardCount 0 throws before anything is drawn.
		/// </summary>
		public virtual global::haxe.root.Array receiveChestReward(string chestId, double time)
		{
			object def = this.defs._get(new global::haxe.root.Array(new object[]{"chests", chestId}));
			if (def == null)
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/chests/ChestsModule.hx:158: characters 24-56)");
			}

			object rewardCount = global::haxe.lang.Runtime.getField(def, "rewardCount", 1485948640, true);
			int amount = rewardCount != null ? global::haxe.lang.Runtime.toInt(rewardCount) : 1;
			if (amount < 1)
			{
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Кол-во наград в сундуке ", chestId), " < 1"));
			}

			global::haxe.root.Array openResults = this.chestRewardProvider.getChestRewards(chestId, amount, time);
			global::haxe.root.Array @out = this.useOpenChestResults(chestId, openResults, time);
			return @out;
		}


		/// <summary>
		/// Applies each drawn reward and builds the matching result entry. Every reward is a
		/// single-field object whose first field name is its kind; the switch dispatches on that
		/// name and throws "invalid choice" for an unknown kind, by which point the entries before
		/// it have already been applied. Card and consumable grants are gathered into one ChestOpen
		/// resource-change stat, reported through statReporter at the end.
		/// </summary>
		public virtual global::haxe.root.Array useOpenChestResults(string chestId, global::haxe.root.Array rewards, double time)
		{
			global::haxe.root.Array resultRewards = new global::haxe.root.Array(new object[]{});
			object stat = this.player.createResourceChangeStat(global::evtedor.ResourceChangeReason.ChestOpen(chestId));
			int index = 0;
			while (index < rewards.length)
			{
				object oi = rewards.__get(index);
				++ index;
				switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(oi).__get(0)))
				{
					case "hero":
					{
						object hero = global::haxe.lang.Runtime.getField(oi, "hero", 1158363130, true);
						object boost = global::haxe.lang.Runtime.getField(hero, "boost", 922232611, true);
						// The hero is added with the chest id as its source and the optional
						// boost; the result entry keeps only the new hero's numeric id.
						int heroId = this.heroes.addHero(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true)), new global::haxe.lang.DynamicObject(new int[]{1169598145}, new object[]{chestId}, new int[]{}, new double[]{}), time, boost != null ? boost : null);
						object heroReward = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{1158363130}, new double[]{((double) (heroId))});
						resultRewards.push(heroReward);
						break;
					}

					case "heroAbilityCard":
					{
						object card = global::haxe.lang.Runtime.getField(oi, "heroAbilityCard", 693999296, true);
						// Exactly one card item of the given level is granted per reward entry;
						// repeats in the draw grant one each.
						this.heroAbilities.addHeroAbilityCardItems(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(card, "defId", 1461859584, true)), ((int) (global::haxe.lang.Runtime.getField_f(card, "level", 1919096196, true))), 1, stat);
						string cardId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(card, "defId", 1461859584, true));
						int cardLevel = ((int) (global::haxe.lang.Runtime.getField_f(card, "level", 1919096196, true)));
						object cardInfo = new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{cardId}, new int[]{1919096196}, new double[]{((double) (cardLevel))});
						object cardDef = new global::haxe.lang.DynamicObject(new int[]{693999296}, new object[]{cardInfo}, new int[]{}, new double[]{});
						resultRewards.push(cardDef);
						break;
					}

					case "heroBoostConsumable":
					{
						object boostConsumable = global::haxe.lang.Runtime.getField(oi, "heroBoostConsumable", 1380487884, true);
						// The consumable count comes from the drawn reward and is recorded into
						// the shared stat.
						this.consumables.addOneConsumablesWithStat(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(boostConsumable, "defId", 1461859584, true)), ((int) (global::haxe.lang.Runtime.getField_f(boostConsumable, "count", 1248019663, true))), stat);
						string consumableId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(boostConsumable, "defId", 1461859584, true));
						int consumableCount = ((int) (global::haxe.lang.Runtime.getField_f(boostConsumable, "count", 1248019663, true)));
						object consumableInfo = new global::haxe.lang.DynamicObject(new int[]{1461859584}, new object[]{consumableId}, new int[]{1248019663}, new double[]{((double) (consumableCount))});
						object boostConsumableDef = new global::haxe.lang.DynamicObject(new int[]{1380487884}, new object[]{consumableInfo}, new int[]{}, new double[]{});
						resultRewards.push(boostConsumableDef);
						break;
					}

					case "heroPart":
					{
						object heroPart = global::haxe.lang.Runtime.getField(oi, "heroPart", 1472908557, true);
						int min = ((int) (global::haxe.lang.Runtime.getField_f(heroPart, "min", 5443986, true)));
						int max = ((int) (global::haxe.lang.Runtime.getField_f(heroPart, "max", 5442212, true)));
						// The part count is min + (int)(random() * (max - min + 1)). With min 3,
						// max 5 and random() 0.7 that is 3 + (int)2.1 = 5; with random() 0.2 it is
						// 3 + 0 = 3. The roll uses the RandomModule reached through
						// heroes.context, not this module's random field.
						object partsResult = this.heroes.addHeroParts(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroPart, "defId", 1461859584, true)), min + ((int) (this.heroes.context.modules.random.random() * (max - min + 1))), new global::haxe.lang.DynamicObject(new int[]{1169598145}, new object[]{chestId}, new int[]{}, new double[]{}), time);
						// convertAddHeroPartsResult turns the raw parts result into the shape that
						// openChest later inspects for an "addedHero" result.
						object addHeroPartsResult = this.heroes.convertAddHeroPartsResult(((object) (((int) (global::haxe.lang.Runtime.getField_f(partsResult, "heroId", 138734197, true))))), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroPart, "defId", 1461859584, true)), partsResult);
						object reward = new global::haxe.lang.DynamicObject(new int[]{1472908557}, new object[]{addHeroPartsResult}, new int[]{}, new double[]{});
						resultRewards.push(reward);
						break;
					}

					case "lotteryReward":
					{
						// Lottery rewards are only echoed into the result with their amount;
						// nothing is granted to the player in this method.
						int amount1 = ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(oi, "lotteryReward", 247813336, true), "amount", 1426264536, true)));
						object lotteryInfo = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{1426264536}, new double[]{((double) (amount1))});
						object reward1 = new global::haxe.lang.DynamicObject(new int[]{247813336}, new object[]{lotteryInfo}, new int[]{}, new double[]{});
						resultRewards.push(reward1);
						break;
					}

					case "resource":
					{
						object resource = global::haxe.lang.Runtime.getField(oi, "resource", 312499406, true);
						object resources = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
						// The resource is packed into a one-key object keyed by its type with the
						// amount as value and passed to addResourcesAddOverheadToDock with its own
						// ChestOpen reason; it is not added to the shared stat.
						global::haxe.root.Reflect.setField(resources, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resource, "type", 1292432058, true)), ((object) (((int) (global::haxe.lang.Runtime.getField_f(resource, "amount", 1426264536, true))))));
						this.player.addResourcesAddOverheadToDock(resources, global::evtedor.ResourceChangeReason.ChestOpen(chestId));
						string resourceType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resource, "type", 1292432058, true));
						int resourceAmount = ((int) (global::haxe.lang.Runtime.getField_f(resource, "amount", 1426264536, true)));
						object resourceInfo = new global::haxe.lang.DynamicObject(new int[]{1292432058}, new object[]{resourceType}, new int[]{1426264536}, new double[]{((double) (resourceAmount))});
						object reward2 = new global::haxe.lang.DynamicObject(new int[]{110295551}, new object[]{resourceInfo}, new int[]{}, new double[]{});
						resultRewards.push(reward2);
						break;
					}

					default:
					{
						throw global::haxe.lang.HaxeException.wrap("invalid choice");
					}
				}
			}

			// The stat is only converted and queued when StatUtils.checkParams accepts its params;
			// the change goes to statReporter, not to clientEvents.
			if (global::evtedor.modules.StatUtils.checkParams(global::haxe.lang.Runtime.getField(stat, "params", 1836776262, true)))
			{
				global::haxe.root.Array baseStat = global::evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(stat);
				if (baseStat.length >= 0)
				{
					this.statReporter.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ScientificRevenueDataChanged(baseStat)));
				}
			}

			return resultRewards;
		}


		/// <summary>
		/// Lists the rewards in the categories that the chest's rewardLogic selects for this
		/// player, without drawing or granting anything. rewardLogic is a single-field object:
		/// "league" picks the category set for the player's tournament league, "perUrn" uses the
		/// first set, and "urns" uses the set for the player's stored urn for this chest. Each
		/// chosen category name is then looked up in rewardCategories and all of its rewards are
		/// appended in order.
		/// </summary>
		public virtual global::haxe.root.Array getAllChestRewards(string chestId)
		{
			global::haxe.root.Array result = new global::haxe.root.Array();
			object def = this.defs._get(new global::haxe.root.Array(new object[]{"chests", chestId}));
			if (def == null)
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/chests/ChestsModule.hx:211: characters 24-56)");
			}

			global::haxe.root.Array groups = new global::haxe.root.Array(new object[]{});
			bool validReward = false;
			object mm = global::haxe.lang.Runtime.getField(def, "rewardLogic", 119692143, true);
			switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(mm).__get(0)))
			{
				case "league":
				{
					global::haxe.root.Array logic = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(mm, "league", 376426415, true)));
					object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
					object tournament = self != null ? global::haxe.lang.Runtime.getField(self, "tournament", 1585520105, true) : null;
					object league = tournament != null ? ((object) (global::haxe.lang.Runtime.getField_f(tournament, "league", 376426415, true))) : null;
					int playerLeague = league != null ? global::haxe.lang.Runtime.toInt(league) : 0;
					// The league index is clamped to the last configured entry: with three entries
					// and league 5, index 2 is used; league 0 or a missing tournament uses index
					// 0.
					int leagueIndex = (playerLeague < logic.length) ? playerLeague : logic.length - 1;
					groups = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(logic.__get(leagueIndex));
					break;
				}

				case "perUrn":
				{
					groups = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(mm, "perUrn", 990656148, true))).__get(0));
					break;
				}

				case "urns":
				{
					global::haxe.root.Array urns = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(mm, "urns", 1303173090, true)));
					// Restriction filtering below applies only in the "urns" branch; league and
					// perUrn lists are returned unfiltered.
					validReward = true;
					int urnId = 0;
					object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
					object allChestUrns = self != null ? global::haxe.lang.Runtime.getField(self, "chestUrns", 903716675, true) : null;
					object chestUrns = allChestUrns != null ? global::haxe.root.Reflect.field(allChestUrns, chestId) : null;
					if (chestUrns != null)
					{
						global::haxe.root.Array chestUrnKeys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(chestUrns);
						// The comparator object is created once, cached in its static __hx_current
						// field and reused on later calls.
						global::evtedor.modules.chests.ChestsModule_getAllChestRewards_220__Fun compareKeys = global::evtedor.modules.chests.ChestsModule_getAllChestRewards_220__Fun.__hx_current;
						if (compareKeys == null)
						{
							compareKeys = new global::evtedor.modules.chests.ChestsModule_getAllChestRewards_220__Fun();
							global::evtedor.modules.chests.ChestsModule_getAllChestRewards_220__Fun.__hx_current = compareKeys;
						}

						chestUrnKeys.sort(compareKeys);
						// The urn keys are strings; after sorting with compareKeys, the key in
						// last position is parsed as an int and used as the index into urns. With
						// no stored urns for this chest, urn 0 is used.
						urnId = global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.toString(chestUrnKeys.__get(chestUrnKeys.length - 1))));
					}

					groups = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(urns.__get(urnId));
					break;
				}

				default:
				{
					throw global::haxe.lang.HaxeException.wrap("invalid choice");
				}
			}

			int groupIndex = 0;
			while (groupIndex < groups.length)
			{
				int i = groupIndex++;
				int rewardIndex = 0;
				// The group name must key an array in rewardCategories; its entries are visited in
				// stored order.
				global::haxe.root.Array groupRewards = ((global::haxe.root.Array) (global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(def, "rewardCategories", 2097871659, true), global::haxe.lang.Runtime.toString(groups.__get(i)))));
				while (rewardIndex < groupRewards.length)
				{
					object cr = groupRewards.__get(rewardIndex);
					++ rewardIndex;
					// With filtering on, ability cards and boost consumables whose definition has
					// a restriction are skipped when RestrictionsModule reports it unmet; other
					// kinds pass through, and an unknown kind throws.
					if (validReward)
					{
						object chestReward = global::haxe.lang.Runtime.getField(cr, "reward", 186260335, true);
						switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(chestReward).__get(0)))
						{
							case "hero":
							{
								break;
							}

							case "heroAbilityCard":
							{
								bool availableForPlayer = true;
								object cardDef = this.defs._get(new global::haxe.root.Array(new object[]{"heroAbilityCards", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(chestReward, "heroAbilityCard", 693999296, true), "defId", 1461859584, true))}));
								if (cardDef == null)
								{
									throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/chests/ChestsModule.hx:250: characters 29-75)");
								}

								object restriction = global::haxe.lang.Runtime.getField(cardDef, "restriction", 996864012, true);
								if (restriction != null)
								{
									availableForPlayer = this.restrictions.areRestrictionsMet(restriction);
								}

								if (!(availableForPlayer))
								{
									// A continue inside this switch continues the enclosing while
									// loop, so the push below is skipped for this reward.
									continue;
								}

								break;
							}

							case "heroBoostConsumable":
							{
								bool availableForPlayer1 = true;
								object consumableDef = this.defs._get(new global::haxe.root.Array(new object[]{"heroBoostConsumables", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(chestReward, "heroBoostConsumable", 1380487884, true), "defId", 1461859584, true))}));
								if (consumableDef == null)
								{
									throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/chests/ChestsModule.hx:243: characters 29-79)");
								}

								object restriction = global::haxe.lang.Runtime.getField(consumableDef, "restriction", 996864012, true);
								if (restriction != null)
								{
									availableForPlayer1 = this.restrictions.areRestrictionsMet(restriction);
								}

								if (!(availableForPlayer1))
								{
									continue;
								}

								break;
							}

							case "heroPart":
							{
								break;
							}

							case "lotteryReward":
							{
								break;
							}

							case "resource":
							{
								break;
							}

							default:
							{
								throw global::haxe.lang.HaxeException.wrap("invalid choice");
							}
						}
					}

					result.push(global::haxe.lang.Runtime.getField(cr, "reward", 186260335, true));
				}
			}

			return result;
		}


		/// <summary>
		/// Grants the scheduled free chest once its time has come. The regular record holds idx
		/// (the key into freeChestSettings.regular), claimCount (claims of a daily reward today),
		/// time (when the next claim opens) and totalCount. The chest given is the one for the
		/// current idx; the record is rewritten with the next idx and open time before the chest is
		/// added.
		/// </summary>
		public virtual void claimFreeChest(double time)
		{
			double freeChestTime = this.getFreeChestTime();
			// A missing record gives a free-chest time of 0, so a first claim passes for any
			// non-negative time. The message reports the remaining wait as freeChestTime - time.
			if (time < freeChestTime)
			{
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Время бесплатного сундука не настало! Будет доступно через ", global::haxe.lang.Runtime.toString(((object) (freeChestTime - time)))));
			}

			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object freeChest = self != null ? global::haxe.lang.Runtime.getField(self, "freeChest", 663620213, true) : null;
			object regular = freeChest != null ? global::haxe.lang.Runtime.getField(freeChest, "regular", 42488412, true) : null;
			object idx = regular != null ? ((object) (global::haxe.lang.Runtime.getField_f(regular, "idx", 5243965, true))) : null;
			int rewardIdx = idx != null ? global::haxe.lang.Runtime.toInt(idx) : 0;
			object rewardDef = this.getRewardDef(rewardIdx);
			object next = global::haxe.lang.Runtime.getField(rewardDef, "next", 1224901875, true);
			// A reward may name its successor in next; without it the chain advances by one, so
			// idx 2 goes to 3. getRewardDef falls back to the nearest lower defined key, so the
			// chain can run past the last entry.
			int newChestsStreak = next != null ? global::haxe.lang.Runtime.toInt(next) : rewardIdx + 1;
			object newReward = this.getRewardDef(newChestsStreak);
			int newDailyChests = 0;
			double newTime = 0.0;
			object selfForZone = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object tzOffset = selfForZone != null ? global::haxe.lang.Runtime.getField(selfForZone, "tzOffset", 1357535673, true) : null;
			// The stored tzOffset shifts day boundaries; when absent, days start at multiples of
			// 8.64e+07.
			double zoneOffset = tzOffset != null ? global::haxe.lang.Runtime.toDouble(tzOffset) : 0.0;
			object mm = global::haxe.lang.Runtime.getField(newReward, "timeoutType", 1995546107, true);
			switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(mm).__get(0)))
			{
				case "daily":
				{
					// Start of the next local day: time shifted by zoneOffset, rounded down to a
					// multiple of 8.64e+07 (24·60·60·1000), shifted back, plus one day. With
					// offset 10,800,000 and time 100,000,000: 110,800,000 minus its remainder
					// 24,400,000 is 86,400,000, minus the offset is 75,600,000, plus a day gives
					// 162,000,000.
					newTime = global::System.Math.Floor(time + zoneOffset - (time + zoneOffset) % 8.64e+07 - zoneOffset + 0.5) + 8.64e+07;
					break;
				}

				case "timeout":
				{
					double timeout = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(mm, "timeout", 1492589217, true));
					// A timeout reward opens a fixed delay after this claim, regardless of day
					// boundaries.
					newTime = time + timeout;
					break;
				}

				default:
				{
					throw global::haxe.lang.HaxeException.wrap("invalid choice");
				}
			}

			// Decides whether the daily reward just claimed may be claimed again today instead of
			// advancing; it is keyed on the current reward, while the time computed above came
			// from the next reward.
			object currentTimeoutType = global::haxe.lang.Runtime.getField(rewardDef, "timeoutType", 1995546107, true);
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(currentTimeoutType).__get(0)) == "daily")
			{
				object daily = global::haxe.lang.Runtime.getField(currentTimeoutType, "daily", 1417658329, true);
				object selfForClaims = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object freeChestForClaims = selfForClaims != null ? global::haxe.lang.Runtime.getField(selfForClaims, "freeChest", 663620213, true) : null;
				object regularForClaims = freeChestForClaims != null ? global::haxe.lang.Runtime.getField(freeChestForClaims, "regular", 42488412, true) : null;
				object claimCount = regularForClaims != null ? global::haxe.lang.Runtime.getField(regularForClaims, "claimCount", 126264243, true) : null;
				int oldClaimCount = claimCount != null ? global::haxe.lang.Runtime.toInt(claimCount) : 0;
				// sameDay is the local-day start of the stored open time and lastDay that of now,
				// both computed as in the daily case above.
				double sameDay = global::System.Math.Floor(freeChestTime + zoneOffset - (freeChestTime + zoneOffset) % 8.64e+07 - zoneOffset + 0.5);
				double lastDay = global::System.Math.Floor(time + zoneOffset - (time + zoneOffset) % 8.64e+07 - zoneOffset + 0.5);
				// Another claim of the same reward is allowed when the claims so far plus this one
				// stay below daily.count and the stored open time and now fall on the same local
				// day. With count 3: claimCount 0 gives 1 < 3, claimCount 1 gives 2 < 3, and
				// claimCount 2 gives 3 < 3, false, so that claim advances the chain.
				if (oldClaimCount + 1 < ((int) (global::haxe.lang.Runtime.getField_f(daily, "count", 1248019663, true))) && sameDay == lastDay)
				{
					double timeoutTime = time + global::haxe.lang.Runtime.getField_f(daily, "timeout", 1492589217, true);
					double timeoutDay = global::System.Math.Floor(timeoutTime + zoneOffset - (timeoutTime + zoneOffset) % 8.64e+07 - zoneOffset + 0.5);
					// If waiting daily.timeout would cross into the next local day, the next open
					// time becomes the start of that day and the chain advances with claimCount
					// reset; otherwise idx stays, claimCount grows by one and the next claim opens
					// after the timeout.
					if (timeoutDay > lastDay)
					{
						newTime = timeoutDay;
						newDailyChests = 0;
					}
					else
					{
						newTime = timeoutTime;
						newChestsStreak = rewardIdx;
						newDailyChests = oldClaimCount + 1;
					}
				}
			}

			object selfForTotal = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object freeChestForTotal = selfForTotal != null ? global::haxe.lang.Runtime.getField(selfForTotal, "freeChest", 663620213, true) : null;
			object regularForTotal = freeChestForTotal != null ? global::haxe.lang.Runtime.getField(freeChestForTotal, "regular", 42488412, true) : null;
			object totalCount = regularForTotal != null ? global::haxe.lang.Runtime.getField(regularForTotal, "totalCount", 1359231595, true) : null;
			// The whole regular record is replaced with the four values written here; totalCount
			// is carried forward, read as 0 when absent, plus one.
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "freeChest", "regular"}), ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{5243965, 126264243, 1291635725, 1359231595}, new double[]{((double) (newChestsStreak)), ((double) (newDailyChests)), newTime, ((double) ((totalCount != null ? global::haxe.lang.Runtime.toInt(totalCount) : 0) + 1))}))));
			// The chest added is the one from the reward just claimed, with a one-flag reason
			// object; addChests throws if that chest id has no definition, after the record has
			// already been written.
			this.addChests(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(rewardDef, "chest", 1169598145, true)), time, 1, new global::haxe.lang.DynamicObject(new int[]{1136827564}, new object[]{true}, new int[]{}, new double[]{}));
		}


		/// <summary>
		/// Keeps the free-chest record current. With no record it starts one at idx 0 with zero
		/// claims, open at time, and without totalCount. Otherwise, only when the current reward is
		/// daily and today's local day is later than the stored open time's local day, it moves to
		/// the next reward: claims reset, totalCount grows by one, and the open time becomes the
		/// start of today, or, if the next reward uses a timeout, the start of the day after the
		/// stored open day plus that timeout.
		/// </summary>
		public virtual void updateFreeChests(double time)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object freeChest = self != null ? global::haxe.lang.Runtime.getField(self, "freeChest", 663620213, true) : null;
			if ((freeChest != null ? global::haxe.lang.Runtime.getField(freeChest, "regular", 42488412, true) : null) == null)
			{
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "freeChest", "regular"}), ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{5243965, 126264243, 1291635725}, new double[]{0.0, 0.0, time}))));
			}
			else
			{
				double freeChestTime = this.getFreeChestTime();
				object selfForIdx = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object freeChestForIdx = selfForIdx != null ? global::haxe.lang.Runtime.getField(selfForIdx, "freeChest", 663620213, true) : null;
				object regular = freeChestForIdx != null ? global::haxe.lang.Runtime.getField(freeChestForIdx, "regular", 42488412, true) : null;
				object idx = regular != null ? ((object) (global::haxe.lang.Runtime.getField_f(regular, "idx", 5243965, true))) : null;
				int rewardIdx = idx != null ? global::haxe.lang.Runtime.toInt(idx) : 0;
				object rewardDef = this.getRewardDef(rewardIdx);
				if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(rewardDef, "timeoutType", 1995546107, true)).__get(0)) == "daily")
				{
					object selfForZone = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
					object tzOffset = selfForZone != null ? global::haxe.lang.Runtime.getField(selfForZone, "tzOffset", 1357535673, true) : null;
					double zoneOffset = tzOffset != null ? global::haxe.lang.Runtime.toDouble(tzOffset) : 0.0;
					double freeDay = global::System.Math.Floor(freeChestTime + zoneOffset - (freeChestTime + zoneOffset) % 8.64e+07 - zoneOffset + 0.5);
					double curDay = global::System.Math.Floor(time + zoneOffset - (time + zoneOffset) % 8.64e+07 - zoneOffset + 0.5);
					// A stored open time in the day starting at 75,600,000 and a current time in
					// the day starting at 162,000,000 give curDay > freeDay, so the chain moves
					// on; within the same day nothing changes.
					if (curDay > freeDay)
					{
						object next = global::haxe.lang.Runtime.getField(rewardDef, "next", 1224901875, true);
						int newChestsStreak = next != null ? global::haxe.lang.Runtime.toInt(next) : rewardIdx + 1;
						double newFreeChestTime = curDay;
						object mm = global::haxe.lang.Runtime.getField(this.getRewardDef(newChestsStreak), "timeoutType", 1995546107, true);
						if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(mm).__get(0)) == "timeout")
						{
							double timeout = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(mm, "timeout", 1492589217, true));
							// With the stored open day starting at 75,600,000 and a timeout of
							// 3,600,000, the new open time is 75,600,000 + 86,400,000 + 3,600,000
							// = 165,600,000.
							newFreeChestTime = global::System.Math.Floor(freeChestTime + zoneOffset - (freeChestTime + zoneOffset) % 8.64e+07 - zoneOffset + 0.5) + 8.64e+07 + timeout;
						}

						object selfForTotal = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
						object freeChestForTotal = selfForTotal != null ? global::haxe.lang.Runtime.getField(selfForTotal, "freeChest", 663620213, true) : null;
						object regularForTotal = freeChestForTotal != null ? global::haxe.lang.Runtime.getField(freeChestForTotal, "regular", 42488412, true) : null;
						object totalCount = regularForTotal != null ? global::haxe.lang.Runtime.getField(regularForTotal, "totalCount", 1359231595, true) : null;
						this.storage._set(new global::haxe.root.Array(new object[]{"self", "freeChest", "regular"}), ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{5243965, 126264243, 1291635725, 1359231595}, new double[]{((double) (newChestsStreak)), 0.0, newFreeChestTime, ((double) ((totalCount != null ? global::haxe.lang.Runtime.toInt(totalCount) : 0) + 1))}))));
					}
				}
			}
		}


		/// <summary>
		/// Reads self.freeChest.regular.time, returning 0 when any step of the path is missing;
		/// claimFreeChest and updateFreeChests compare against this value.
		/// </summary>
		public virtual double getFreeChestTime()
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object freeChest = self != null ? global::haxe.lang.Runtime.getField(self, "freeChest", 663620213, true) : null;
			object regular = freeChest != null ? global::haxe.lang.Runtime.getField(freeChest, "regular", 42488412, true) : null;
			object freeTime = regular != null ? ((object) (global::haxe.lang.Runtime.getField_f(regular, "time", 1291635725, true))) : null;
			return freeTime == null ? 0.0 : global::haxe.lang.Runtime.toDouble(freeTime);
		}


		/// <summary>
		/// Returns the freeChestSettings.regular entry keyed by the decimal string of rewardIdx or,
		/// when that key is absent, the entry with the nearest lower key. With keys "0", "3" and
		/// "7", index 5 returns entry "3" and index 9 returns entry "7". Throws when no key from
		/// rewardIdx down to 0 exists, which includes any negative index.
		/// </summary>
		public virtual object getRewardDef(int rewardIdx)
		{
			object config = this.defs._get(new global::haxe.root.Array(new object[]{"freeChestSettings"}));
			if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(config, "regular", 42488412, true), global::haxe.root.Std.@string(((object) (rewardIdx)))))
			{
				return global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(config, "regular", 42488412, true), global::haxe.root.Std.@string(((object) (rewardIdx))));
			}

			for (int i = rewardIdx; i >= 0; i--)
			{
				if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(config, "regular", 42488412, true), global::haxe.root.Std.@string(((object) (i)))))
				{
					return global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(config, "regular", 42488412, true), global::haxe.root.Std.@string(((object) (i))));
				}
			}

			throw global::haxe.lang.HaxeException.wrap("Неверные настройки ежедневных сундуков, нет 0-го элемента");
		}


		/// <summary>
		/// Chest id of the reward at the stored idx, using idx 0 when no record exists; it does not
		/// check whether a claim is open yet.
		/// </summary>
		public virtual string getFreeChestId()
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object freeChest = self != null ? global::haxe.lang.Runtime.getField(self, "freeChest", 663620213, true) : null;
			object regular = freeChest != null ? global::haxe.lang.Runtime.getField(freeChest, "regular", 42488412, true) : null;
			object idx = regular != null ? ((object) (global::haxe.lang.Runtime.getField_f(regular, "idx", 5243965, true))) : null;
			int rewardIdx = idx != null ? global::haxe.lang.Runtime.toInt(idx) : 0;
			object rewardDef = this.getRewardDef(rewardIdx);
			return global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(rewardDef, "chest", 1169598145, true));
		}


		/// <summary>
		/// True when the stored count for chestId is above 0, with a missing entry counted as 0;
		/// openChest applies the same test before decrementing.
		/// </summary>
		public virtual bool canOpenChest(string chestId)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object chests = self != null ? global::haxe.lang.Runtime.getField(self, "chests", 974865042, true) : null;
			object current = chests != null ? global::haxe.root.Reflect.field(chests, chestId) : null;
			return (current != null ? global::haxe.lang.Runtime.toInt(current) : 0) > 0;
		}


		/// <summary>
		/// Dynamic field assignment by name hash: each known hash casts the value into its matching
		/// field and returns it, and unknown hashes go to the base object. The offers field can be
		/// set this way.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			switch (hash)
			{
				case 380091925:
				{
					this.statReporter = ((global::evtedor.core.TransactionManager) (value));
					return value;
				}

				case 1901733081:
				{
					this.timeZone = ((global::evtedor.modules.TimeZoneModule) (value));
					return value;
				}

				case 420206532:
				{
					this.clientEvents = ((global::evtedor.core.TransactionManager) (value));
					return value;
				}

				case 1147190980:
				{
					this.commandEvents = ((global::evtedor.CommandEvents) (value));
					return value;
				}

				case 1109859047:
				{
					this.restrictions = ((global::evtedor.modules.RestrictionsModule) (value));
					return value;
				}

				case 1021241968:
				{
					this.consumables = ((global::evtedor.modules.ConsumablesModule) (value));
					return value;
				}

				case 2106764590:
				{
					this.heroAbilities = ((global::evtedor.modules.heroes.HeroAbilitiesModule) (value));
					return value;
				}

				case 138740456:
				{
					this.heroes = ((global::evtedor.modules.heroes.HeroesModule) (value));
					return value;
				}

				case 934865761:
				{
					this.player = ((global::evtedor.modules.PlayerModule) (value));
					return value;
				}

				case 2005185548:
				{
					this.sales = ((global::evtedor.modules.SalesModule) (value));
					return value;
				}

				case 932127235:
				{
					this.random = ((global::evtedor.modules.RandomModule) (value));
					return value;
				}

				case 1114002190:
				{
					this.defs = ((global::evtedor.core.DefStorage) (value));
					return value;
				}

				case 1151917883:
				{
					this.storage = ((global::evtedor.core.DataStorage) (value));
					return value;
				}

				case 1553693281:
				{
					this.chestRewardProvider = ((global::evtedor.modules.chests.ChestRewardProvider) (value));
					return value;
				}

				case 1614086999:
				{
					this.offers = ((global::evtedor.modules.OffersModule) (value));
					return value;
				}

				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
			}
		}


		/// <summary>
		/// Dynamic field read by name hash: data fields return their current value, method names
		/// return a Closure bound to this instance, and unknown hashes fall through to the base
		/// object.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 380091925:
				{
					return this.statReporter;
				}

				case 1901733081:
				{
					return this.timeZone;
				}

				case 420206532:
				{
					return this.clientEvents;
				}

				case 1147190980:
				{
					return this.commandEvents;
				}

				case 1109859047:
				{
					return this.restrictions;
				}

				case 1021241968:
				{
					return this.consumables;
				}

				case 2106764590:
				{
					return this.heroAbilities;
				}

				case 138740456:
				{
					return this.heroes;
				}

				case 934865761:
				{
					return this.player;
				}

				case 2005185548:
				{
					return this.sales;
				}

				case 932127235:
				{
					return this.random;
				}

				case 1114002190:
				{
					return this.defs;
				}

				case 1151917883:
				{
					return this.storage;
				}

				case 1006403687:
				{
					return new global::haxe.lang.Closure(this, "canOpenChest", 1006403687);
				}

				case 916186298:
				{
					return new global::haxe.lang.Closure(this, "getFreeChestId", 916186298);
				}

				case 315752992:
				{
					return new global::haxe.lang.Closure(this, "getRewardDef", 315752992);
				}

				case 137595564:
				{
					return new global::haxe.lang.Closure(this, "getFreeChestTime", 137595564);
				}

				case 1051126727:
				{
					return new global::haxe.lang.Closure(this, "updateFreeChests", 1051126727);
				}

				case 605334361:
				{
					return new global::haxe.lang.Closure(this, "claimFreeChest", 605334361);
				}

				case 1201980462:
				{
					return new global::haxe.lang.Closure(this, "getAllChestRewards", 1201980462);
				}

				case 2078785926:
				{
					return new global::haxe.lang.Closure(this, "useOpenChestResults", 2078785926);
				}

				case 1958103021:
				{
					return new global::haxe.lang.Closure(this, "receiveChestReward", 1958103021);
				}

				case 953947799:
				{
					return new global::haxe.lang.Closure(this, "openChest", 953947799);
				}

				case 1291035104:
				{
					return new global::haxe.lang.Closure(this, "sureChestRandomSeed", 1291035104);
				}

				case 1916762003:
				{
					return new global::haxe.lang.Closure(this, "addChests", 1916762003);
				}

				case 182760349:
				{
					return new global::haxe.lang.Closure(this, "isChestActive", 182760349);
				}

				case 2060268152:
				{
					return new global::haxe.lang.Closure(this, "buyChests", 2060268152);
				}

				case 1215767060:
				{
					return new global::haxe.lang.Closure(this, "buyChestPack", 1215767060);
				}

				case 548517275:
				{
					return new global::haxe.lang.Closure(this, "buyChest", 548517275);
				}

				case 1553693281:
				{
					return this.chestRewardProvider;
				}

				case 1614086999:
				{
					return this.offers;
				}

				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
			}
		}


		/// <summary>
		/// Dynamic call by method-name hash: arguments are taken from dynargs by position and
		/// converted to the parameter types. Methods returning void break out so the call yields
		/// null; the others return their result directly. Unknown hashes go to the base object.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				case 1006403687:
				{
					return this.canOpenChest(global::haxe.lang.Runtime.toString(dynargs[0]));
				}

				case 916186298:
				{
					return this.getFreeChestId();
				}

				case 315752992:
				{
					return this.getRewardDef(global::haxe.lang.Runtime.toInt(dynargs[0]));
				}

				case 137595564:
				{
					return this.getFreeChestTime();
				}

				case 1051126727:
				{
					this.updateFreeChests(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					break;
				}

				case 605334361:
				{
					this.claimFreeChest(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					break;
				}

				case 1201980462:
				{
					return this.getAllChestRewards(global::haxe.lang.Runtime.toString(dynargs[0]));
				}

				case 2078785926:
				{
					return this.useOpenChestResults(global::haxe.lang.Runtime.toString(dynargs[0]), ((global::haxe.root.Array) (dynargs[1])), global::haxe.lang.Runtime.toDouble(dynargs[2]));
				}

				case 1958103021:
				{
					return this.receiveChestReward(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
				}

				case 953947799:
				{
					return this.openChest(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
				}

				case 1291035104:
				{
					this.sureChestRandomSeed(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
					break;
				}

				case 1916762003:
				{
					this.addChests(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), dynargs[3]);
					break;
				}

				case 182760349:
				{
					return this.isChestActive(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
				}

				case 2060268152:
				{
					this.buyChests(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), dynargs[2], global::haxe.lang.Runtime.toInt(dynargs[3]), global::haxe.lang.Runtime.toString(dynargs[4]));
					break;
				}

				case 1215767060:
				{
					this.buyChestPack(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
					break;
				}

				case 548517275:
				{
					this.buyChest(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
					break;
				}

				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
			}

			return null;
		}


		/// <summary>
		/// Appends the names of the fifteen instance fields, then lets the base append its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr)
		{
			baseArr.push("statReporter");
			baseArr.push("timeZone");
			baseArr.push("clientEvents");
			baseArr.push("commandEvents");
			baseArr.push("restrictions");
			baseArr.push("consumables");
			baseArr.push("heroAbilities");
			baseArr.push("heroes");
			baseArr.push("player");
			baseArr.push("sales");
			baseArr.push("random");
			baseArr.push("defs");
			baseArr.push("storage");
			baseArr.push("chestRewardProvider");
			baseArr.push("offers");
			base.__hx_getFields(baseArr);
		}


		/// <summary>
		/// Called from openChest to try a new-hero offer; the constructor does not assign it.
		/// </summary>
		public global::evtedor.modules.OffersModule offers;

		/// <summary>
		/// Draws chest rewards; the constructor builds it from storage, defs and restrictions.
		/// </summary>
		public global::evtedor.modules.chests.ChestRewardProvider chestRewardProvider;

		/// <summary>
		/// Player data root; every state path this class reads or writes starts under its "self"
		/// entry.
		/// </summary>
		public global::evtedor.core.DataStorage storage;

		public global::evtedor.core.DefStorage defs;

		public global::evtedor.modules.RandomModule random;

		public global::evtedor.modules.SalesModule sales;

		public global::evtedor.modules.PlayerModule player;

		public global::evtedor.modules.heroes.HeroesModule heroes;

		public global::evtedor.modules.heroes.HeroAbilitiesModule heroAbilities;

		public global::evtedor.modules.ConsumablesModule consumables;

		public global::evtedor.modules.RestrictionsModule restrictions;

		/// <summary>
		/// Receives the OpenChest event for each opened chest.
		/// </summary>
		public global::evtedor.CommandEvents commandEvents;

		/// <summary>
		/// Receives ChestAdded client events from addChests.
		/// </summary>
		public global::evtedor.core.TransactionManager clientEvents;

		public global::evtedor.modules.TimeZoneModule timeZone;

		/// <summary>
		/// Receives the ScientificRevenueDataChanged change built from chest-open stats.
		/// </summary>
		public global::evtedor.core.TransactionManager statReporter;
	}
}
