/*
 * Manages a player's shop offers and daily subscription rewards by reading and writing the "self"
 * branch of storage and the offer settings in defs. tryGenerateNewHeroOffer shows the creation
 * path: isOfferTypeSlotAvailable, then getUserPaymentStatus, then getAvailableTier, which switches
 * to getAvailableTierSr when the scientificRevenue flag is on, and finally a generator's
 * createOffer from the generators map. setCurrentOffer stores an offer under
 * self.offers.current[tier][offerSlot] and sets its type cooldown, and the lookups treat an offer
 * as active only while startTime <= time <= endTime. isSubscriptionRewardAvailable gates
 * collectSubscriptionReward, which moves nextCollectTime on to the next local midnight.
 */
using System;
using evtedor.core;
using evtedor.client;
using evtedor.modules.offerGenerators;

namespace evtedor.modules
{
    /// <summary>
    /// Inherits the runtime's dynamic object base, so the reflection overrides at the end hand
    /// every field or method hash they do not list to the base class.
    /// </summary>
    public class OffersModule : global::haxe.lang.HxObject
    {
        /// <summary>
        /// Maps each offer type string to its generator. The keys set in the constructor are the
        /// type names that isOfferTypeSlotAvailable, applyDeepLinkOffer and tryGenerateNewHeroOffer
        /// look up, and each lookup result is cast to IOfferGenerator before use.
        /// </summary>
        public global::haxe.ds.StringMap generators;

        /// <summary>
        /// The same instance is also registered in generators under "clan", so this field and that
        /// map entry refer to one object.
        /// </summary>
        public global::evtedor.modules.offerGenerators.ClanBoostOfferGenerator clanBoostGenerator;

        /// <summary>
        /// Holds the mutable player data. Every method here reads from storage.data starting at
        /// "self" and writes through _set or _delete with a path array whose first element is
        /// "self".
        /// </summary>
        public global::evtedor.core.DataStorage storage;

        /// <summary>
        /// Queried here only through _get, for product definitions, offerSettings.local limits,
        /// cooldowns and budgetSettings, productValues, srOfferGenerosityMap and the
        /// scientificRevenue flag.
        /// </summary>
        public global::evtedor.core.DefStorage defs;

        /// <summary>
        /// Supplies the random index in the SR sku pick and the weighted offset pick in
        /// getAvailableTier, and is passed to most generators.
        /// </summary>
        public global::evtedor.modules.RandomModule random;

        public global::evtedor.modules.TimeZoneModule timeZone;

        /// <summary>
        /// Receives the subscription's daily resources and is passed to the starter and defense
        /// generators.
        /// </summary>
        public global::evtedor.modules.PlayerModule player;

        /// <summary>
        /// Passed to the global and abilityCards generators.
        /// </summary>
        public global::evtedor.modules.RestrictionsModule restrictions;

        /// <summary>
        /// Passed only to the defense generator.
        /// </summary>
        public global::evtedor.StateMapStorage mapStorage;

        /// <summary>
        /// Used here only as a constructor argument for the clan boost generator.
        /// </summary>
        public global::evtedor.core.TransactionManager serverCommands;

        public global::evtedor.modules.heroes.HeroesModule heroes;

        /// <summary>
        /// Receives the subscription bonus chest in collectSubscriptionReward.
        /// </summary>
        public global::evtedor.modules.chests.ChestsModule chests;

        public global::evtedor.modules.ConsumablesModule consumables;

        public global::evtedor.modules.heroes.HeroAbilitiesModule heroAbilities;

        /// <summary>
        /// Receives an OfferGenerated change each time setCurrentOffer stores an offer.
        /// </summary>
        public global::evtedor.core.TransactionManager clientEvents;

        public global::evtedor.core.TransactionManager statReporter;

        /// <summary>
        /// Builds an instance without calling the initialiser below, so none of the fields,
        /// generators included, is assigned here; they stay null until set some other way, for
        /// example through __hx_setField.
        /// </summary>
        public OffersModule(global::haxe.lang.EmptyObject empty)
        {
        }

        /// <summary>
        /// All setup is delegated to the static initialiser, which receives this instance and every
        /// dependency in the same order.
        /// </summary>
        public OffersModule(global::evtedor.core.DataStorage storage,
            global::evtedor.core.DefStorage defs,
            global::evtedor.modules.RandomModule random,
            global::evtedor.modules.TimeZoneModule timeZone,
            global::evtedor.modules.PlayerModule player,
            global::evtedor.modules.RestrictionsModule restrictions,
            global::evtedor.StateMapStorage mapStorage,
            global::evtedor.core.TransactionManager serverCommands,
            global::evtedor.modules.heroes.HeroesModule heroes,
            global::evtedor.modules.chests.ChestsModule chests,
            global::evtedor.modules.ConsumablesModule consumables,
            global::evtedor.modules.heroes.HeroAbilitiesModule heroAbilities,
            global::evtedor.core.TransactionManager clientEvents,
            global::evtedor.core.TransactionManager statReporter)
        {
            OffersModule.__hx_ctor_evtedor_modules_OffersModule(this, storage, defs, random, timeZone, player, restrictions, mapStorage, serverCommands, heroes, chests, consumables, heroAbilities, clientEvents, statReporter);
        }

        /// <summary>
        /// Assigns every dependency first, then creates one generator per offer type; each
        /// generator receives this module as a constructor argument, together with the subset of
        /// dependencies it needs.
        /// </summary>
        protected static void __hx_ctor_evtedor_modules_OffersModule(global::evtedor.modules.OffersModule __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RandomModule random, global::evtedor.modules.TimeZoneModule timeZone, global::evtedor.modules.PlayerModule player, global::evtedor.modules.RestrictionsModule restrictions, global::evtedor.StateMapStorage mapStorage, global::evtedor.core.TransactionManager serverCommands, global::evtedor.modules.heroes.HeroesModule heroes, global::evtedor.modules.chests.ChestsModule chests, global::evtedor.modules.ConsumablesModule consumables, global::evtedor.modules.heroes.HeroAbilitiesModule heroAbilities, global::evtedor.core.TransactionManager clientEvents, global::evtedor.core.TransactionManager statReporter)
        {
            __hx_this.storage = storage;
            __hx_this.defs = defs;
            __hx_this.random = random;
            __hx_this.timeZone = timeZone;
            __hx_this.player = player;
            __hx_this.restrictions = restrictions;
            __hx_this.mapStorage = mapStorage;
            __hx_this.serverCommands = serverCommands;
            __hx_this.heroes = heroes;
            __hx_this.chests = chests;
            __hx_this.consumables = consumables;
            __hx_this.heroAbilities = heroAbilities;
            __hx_this.clientEvents = clientEvents;
            __hx_this.statReporter = statReporter;
            // Created before the map so this very object can be registered under "clan" below and
            // still be reached directly through the clanBoostGenerator field.
            __hx_this.clanBoostGenerator = new global::evtedor.modules.offerGenerators.ClanBoostOfferGenerator(storage, defs, random, __hx_this, serverCommands);
            // The keys are the offer type strings; isOfferTypeSlotAvailable, applyDeepLinkOffer
            // and tryGenerateNewHeroOffer resolve a type to its generator through this map.
            global::haxe.ds.StringMap allGenerators = new global::haxe.ds.StringMap();
            // The global generator is the only one built without random; it gets restrictions
            // instead.
            allGenerators.@set("global", new global::evtedor.modules.offerGenerators.GlobalOfferGenerator(storage, defs, __hx_this, restrictions));
            allGenerators.@set("starter", new global::evtedor.modules.offerGenerators.StarterOfferGenerator(storage, defs, random, __hx_this, player));
            allGenerators.@set("existingHero", new global::evtedor.modules.offerGenerators.ExistingHeroFuseOfferGenerator(storage, defs, random, __hx_this));
            allGenerators.@set("newHero", new global::evtedor.modules.offerGenerators.NewHeroFuseOfferGenerator(storage, defs, random, __hx_this));
            allGenerators.@set("army", new global::evtedor.modules.offerGenerators.ArmyBoostOfferGenerator(storage, defs, random, __hx_this));
            allGenerators.@set("defense", new global::evtedor.modules.offerGenerators.DefenseBoostOfferGenerator(storage, defs, random, __hx_this, mapStorage, player));
            allGenerators.@set("ability", new global::evtedor.modules.offerGenerators.AbilityBoostOfferGenerator(storage, defs, random, __hx_this));
            allGenerators.@set("clan", __hx_this.clanBoostGenerator);
            allGenerators.@set("deepLink", new global::evtedor.modules.offerGenerators.DeepLinkOfferGenerator(storage, defs, random, __hx_this));
            allGenerators.@set("abilityCards", new global::evtedor.modules.offerGenerators.HeroAbilityCardSetOfferGenerator(storage, defs, random, restrictions, __hx_this));
            // The field is assigned once the map holds all ten entries.
            __hx_this.generators = allGenerators;
        }

        /// <summary>
        /// Grants one day's subscription reward and returns the bonus chest id, or null when the
        /// reward is not due or the subscription has no bonus. It adds dailyResources with reason
        /// SubscriptionReward, adds one bonus chest, then either ends the subscription or schedules
        /// the next collection.
        /// </summary>
        public virtual string collectSubscriptionReward(double time)
        {
            // Returning before any change means a second call in the same day grants nothing: once
            // nextCollectTime has moved forward, the availability check fails until that time has
            // passed.
            if (!this.isSubscriptionRewardAvailable(time))
            {
                return null;
            }

            object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
            object subscriptionField = (self != null) ? global::haxe.lang.Runtime.getField(self, "subscription", 906034973, true) : null;
            object subscription = null;
            if (subscriptionField != null)
            {
                subscription = subscriptionField;
            }
            else
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/OffersModule.hx:56: characters 28-65)");
            }

            // dailyResources is passed through as read from the subscription entry; the reason
            // value tags the change for the player module.
            this.player.addResources(global::haxe.lang.Runtime.getField(subscription, "dailyResources", 229881036, true), global::evtedor.ResourceChangeReason.SubscriptionReward);
            string bonusChest = null;
            string bonus = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(subscription, "bonus", 922183327, true));
            // A subscription without a bonus still grants its resources; only the chest step and
            // the returned id are skipped.
            if (bonus != null)
            {
                bonusChest = bonus;
                // Adds exactly one chest of the bonus id at time, with a dynamic options object as
                // the last argument to addChests.
                this.chests.addChests(bonus, time, 1, new global::haxe.lang.DynamicObject(new int[] {906034973}, new object[] {true}, new int[0], new double[0]));
            }

            // timeZone is an offset on the same millisecond scale as time; adding it turns the
            // instant into local time for the day rounding below.
            double timeZoneOffset = global::haxe.lang.Runtime.getField_f(subscription, "timeZone", 1901733081, true);
            // Rounds down to local midnight, converts back to the stored time scale and adds one
            // day; the +0.5 inside Floor rounds to the nearest whole millisecond. Example: time
            // 100,000,000 and offset 10,800,000 give local 110,800,000, remainder 24,400,000,
            // local midnight 86,400,000, back to 75,600,000, plus a day 162,000,000.
            double nextCollectTime = Math.Floor(time + timeZoneOffset - (time + timeZoneOffset) % 8.64e+07 - timeZoneOffset + 0.5) + 8.64e+07;
            // When the next collection would fall on or after endTime, this was the last daily
            // reward. Example: endTime 170,000,000 and next 172,800,000 take this branch.
            if (nextCollectTime >= global::haxe.lang.Runtime.getField_f(subscription, "endTime", 790726024, true))
            {
                // Writing 0 to endTime makes isSubscriptionRewardAvailable return false for any
                // positive time from then on, since endTime < time.
                this.storage._set(new global::haxe.root.Array(new object[]{"self", "subscription", "endTime"}), (object)0);
            }
            else
            {
                // The next reward becomes collectable only strictly after this instant, because
                // the availability check uses time > nextCollectTime.
                this.storage._set(new global::haxe.root.Array(new object[]{"self", "subscription", "nextCollectTime"}), (object)nextCollectTime);
            }

            return bonusChest;
        }

        /// <summary>
        /// True only when a subscription entry exists, its endTime is not before time and time is
        /// strictly after nextCollectTime. Example: nextCollectTime 172,800,000 and endTime
        /// 500,000,000 give false at 172,800,000 and true at 172,800,001.
        /// </summary>
        public virtual bool isSubscriptionRewardAvailable(double time)
        {
            bool result = false;
            object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
            object subscriptionField = (self != null) ? global::haxe.lang.Runtime.getField(self, "subscription", 906034973, true) : null;
            if (subscriptionField != null)
            {
                object subscription = subscriptionField;
                // The negated < makes endTime inclusive, so at time == endTime the reward can
                // still be available.
                if (!(global::haxe.lang.Runtime.getField_f(subscription, "endTime", 790726024, true) < time))
                {
                    if (time > global::haxe.lang.Runtime.getField_f(subscription, "nextCollectTime", 146234532, true))
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Records the offer being bought under self.tempIapOffers[tier][offerSlot]. It first looks
        /// for an active SR offer for productId, then falls back to the product definition's
        /// valueId and offerSlot; if neither yields an active offer, nothing is written.
        /// </summary>
        public virtual void saveCurrentPacks(string productId, double time)
        {
            object offer = this.getActiveSrOffer(productId, time);
            if (offer == null)
            {
                // Reached only when no active SR offer matches; an unknown productId throws here
                // instead of returning.
                object product = this.defs._get(new global::haxe.root.Array(new object[]{"products", productId}));
                if (product == null)
                {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/OffersModule.hx:86: characters 30-66)");
                }

                string offerSlot = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(product, "offerSlot", 255585722, true));
                // valueId is used as the tier key of self.offers.current, so a product without
                // offerSlot, or whose matching offer is outside its time window, leaves offer null
                // and nothing is saved.
                offer = (offerSlot != null) ? this.getActiveOffer(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(product, "valueId", 1886141868, true)), offerSlot, time) : null;
            }

            if (offer != null)
            {
                // The path is built from the offer's own tier and offerSlot fields rather than
                // from productId.
                this.storage._set(new global::haxe.root.Array(new object[]{"self", "tempIapOffers", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offer, "tier", 1291633954, true)), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offer, "offerSlot", 255585722, true))}), offer);
            }
        }

        /// <summary>
        /// Passes offers to a function object built with productId and returns its result; a null
        /// offers object gives null without calling it.
        /// </summary>
        public virtual object getSrOfferBySku(object offers, string productId)
        {
            return (offers != null) ? new global::evtedor.modules.OffersModule_getSrOfferBySku_148__Fun(productId).__hx_invoke1_o(0d, offers) : null;
        }

        /// <summary>
        /// Applies the same inclusive time window as getActiveOffer to whatever getSrOfferBySku
        /// returns for self.offers.current; a missing self, offers or current ends in null.
        /// </summary>
        public virtual object getActiveSrOffer(string productId, double time)
        {
            object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
            object offers = (self != null) ? global::haxe.lang.Runtime.getField(self, "offers", 1614086999, true) : null;
            object offer = this.getSrOfferBySku((offers != null) ? global::haxe.lang.Runtime.getField(offers, "current", 1273207865, true) : null, productId);
            // Rejects offers strictly before startTime or strictly after endTime, so both ends
            // count as active. Example: startTime 100 and endTime 200 accept time 100 and time 200
            // but not 99 or 201.
            if (offer == null || time < global::haxe.lang.Runtime.getField_f(offer, "startTime", 99632527, true) || time > global::haxe.lang.Runtime.getField_f(offer, "endTime", 790726024, true))
            {
                return null;
            }

            return offer;
        }

        /// <summary>
        /// Reads self.offers.current[tier][slot] directly and returns it only while active; each
        /// missing level of the path gives null instead of throwing.
        /// </summary>
        public virtual object getActiveOffer(string tier, string slot, double time)
        {
            object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
            object offers = (self != null) ? global::haxe.lang.Runtime.getField(self, "offers", 1614086999, true) : null;
            object current = (offers != null) ? global::haxe.lang.Runtime.getField(offers, "current", 1273207865, true) : null;
            object tierOffers = (current != null) ? global::haxe.root.Reflect.@field(current, tier) : null;
            object slotOffer = (tierOffers != null) ? global::haxe.root.Reflect.@field(tierOffers, slot) : null;
            object offer = (slotOffer != null) ? slotOffer : null;
            if (offer == null || time < global::haxe.lang.Runtime.getField_f(offer, "startTime", 99632527, true) || time > global::haxe.lang.Runtime.getField_f(offer, "endTime", 790726024, true))
            {
                return null;
            }

            return offer;
        }

        /// <summary>
        /// Collects every active offer across all tiers and slots, visiting keys in the order
        /// orderedKeys returns. An absent current map gives an empty array, not null.
        /// </summary>
        public virtual global::haxe.root.Array getActiveOffers(double time)
        {
            object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
            object offers = (self != null) ? global::haxe.lang.Runtime.getField(self, "offers", 1614086999, true) : null;
            object current = (offers != null) ? global::haxe.lang.Runtime.getField(offers, "current", 1273207865, true) : null;
            object allOffers = (current != null) ? current : null;
            global::haxe.root.Array result = new global::haxe.root.Array();
            if (allOffers == null)
            {
                return result;
            }

            int tierIndex = 0;
            global::haxe.root.Array tierNames = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(allOffers);
            while (tierIndex < tierNames.length)
            {
                // Each tier value is itself a map from slot name to one offer object, hence the
                // two nested loops.
                object currentSlots = global::haxe.root.Reflect.@field(allOffers, global::haxe.lang.Runtime.toString(tierNames.__get(tierIndex++)));
                int slotIndex = 0;
                global::haxe.root.Array slotNames = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(currentSlots);
                while (slotIndex < slotNames.length)
                {
                    object currentTypeOffers = global::haxe.root.Reflect.@field(currentSlots, global::haxe.lang.Runtime.toString(slotNames.__get(slotIndex++)));
                    // The same inclusive window as getActiveOffer: offers outside it are skipped,
                    // so expired entries still in storage are not returned.
                    if (time < global::haxe.lang.Runtime.getField_f(currentTypeOffers, "startTime", 99632527, true) || time > global::haxe.lang.Runtime.getField_f(currentTypeOffers, "endTime", 790726024, true))
                    {
                    }
                    else
                    {
                        // Pushes the value returned by copyObjectDynamic for the stored offer, not
                        // the stored object itself.
                        result.push(global::evtedor.core.CopyObject.copyObjectDynamic(currentTypeOffers));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Decides whether a new offer of type may be created now. Three gates apply in order: the
        /// type's cooldown must not be later than time, a player without maxIapPurchased may only
        /// get starter, global or deepLink offers, and no active offer may share the generator's
        /// typeSlot.
        /// </summary>
        public virtual bool isOfferTypeSlotAvailable(string type, double time)
        {
            object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
            object offers = (self != null) ? global::haxe.lang.Runtime.getField(self, "offers", 1614086999, true) : null;
            object cooldowns = (offers != null) ? global::haxe.lang.Runtime.getField(offers, "cooldowns", 1952442984, true) : null;
            object cooldown = (cooldowns != null) ? global::haxe.root.Reflect.@field(cooldowns, type) : null;
            // A missing cooldown counts as 0. Example: setCurrentOffer stored 1,500 for the type,
            // so times below 1,500 return false here and 1,500 itself passes.
            if (((cooldown != null) ? global::haxe.lang.Runtime.toDouble(cooldown) : 0d) > time)
            {
                return false;
            }

            object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
            // Only the presence of maxIapPurchased matters here: a player who has never bought
            // anything gets false for every type other than the three listed.
            if (((selfData != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(selfData, "maxIapPurchased", 1694498191, true)) : null) == null && type != "starter" && type != "global" && type != "deepLink")
            {
                return false;
            }

            // type must be a key of generators; for any other string the map yields null and
            // calling getTypeSlot on it throws a NullReferenceException.
            string offerTypeSlot = ((global::evtedor.modules.offerGenerators.IOfferGenerator)this.generators.@get(type)).getTypeSlot();
            bool slotTaken = false;
            object currentSelf = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
            object currentOffers = (currentSelf != null) ? global::haxe.lang.Runtime.getField(currentSelf, "offers", 1614086999, true) : null;
            object current = (currentOffers != null) ? global::haxe.lang.Runtime.getField(currentOffers, "current", 1273207865, true) : null;
            if (current != null)
            {
                object allOffers = current;
                int tierIndex = 0;
                global::haxe.root.Array tierNames = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(allOffers);
                while (tierIndex < tierNames.length)
                {
                    object currentSlots = global::haxe.root.Reflect.@field(allOffers, global::haxe.lang.Runtime.toString(tierNames.__get(tierIndex++)));
                    int slotIndex = 0;
                    global::haxe.root.Array slotNames = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(currentSlots);
                    while (slotIndex < slotNames.length)
                    {
                        object currentTypeOffers = global::haxe.root.Reflect.@field(currentSlots, global::haxe.lang.Runtime.toString(slotNames.__get(slotIndex++)));
                        // Only active offers of the same typeSlot block creation, so an expired
                        // offer still stored in current does not count.
                        if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(currentTypeOffers, "typeSlot", 958456280, true)) != offerTypeSlot || time < global::haxe.lang.Runtime.getField_f(currentTypeOffers, "startTime", 99632527, true) || time > global::haxe.lang.Runtime.getField_f(currentTypeOffers, "endTime", 790726024, true))
                        {
                        }
                        else
                        {
                            slotTaken = true;
                            // This break leaves only the slot loop; the tier loop keeps running,
                            // but slotTaken stays true, so the answer is already fixed.
                            break;
                        }
                    }
                }
            }

            return !slotTaken;
        }

        /// <summary>
        /// Replaces any deepLink offer with a freshly generated one, then trims the tiers when
        /// current holds more than three. The scan counts offers before and after the tier holding
        /// the deepLink offer and deletes one whole tier on the side with more offers.
        /// </summary>
        public virtual void applyDeepLinkOffer(double time)
        {
            // Removing every old deepLink offer first means the scan below can only find the one
            // just created.
            this.removeOfferByType("deepLink");
            ((global::evtedor.modules.offerGenerators.IOfferGenerator)this.generators.@get("deepLink")).createOffer(null, null, time);
            object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
            object offers = (self != null) ? global::haxe.lang.Runtime.getField(self, "offers", 1614086999, true) : null;
            object current = (offers != null) ? global::haxe.lang.Runtime.getField(offers, "current", 1273207865, true) : null;
            if (current != null)
            {
                object allOffers = current;
                // This counts tier entries, not offers: with three or fewer tiers nothing is
                // deleted, however many offers they hold.
                if (global::haxe.root.Reflect.fields(allOffers).length > 3)
                {
                    int counter = 0;
                    int swapCount = 0;
                    string deepLinkSlot = null;
                    string firstValidSlot = null;
                    string foundnulllSlot = null;
                    int tierIndex = 0;
                    global::haxe.root.Array tierNames = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(allOffers);
                    while (tierIndex < tierNames.length)
                    {
                        string currentSlot = global::haxe.lang.Runtime.toString(tierNames.__get(tierIndex));
                        tierIndex++;
                        int typeIndex = 0;
                        global::haxe.root.Array offerTypes = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.root.Reflect.@field(allOffers, currentSlot));
                        while (typeIndex < offerTypes.length)
                        {
                            string offerType = global::haxe.lang.Runtime.toString(offerTypes.__get(typeIndex++));
                            // Offers are classified by position relative to the deepLink offer.
                            // Before it, counter grows and foundnulllSlot keeps the first such
                            // tier; after it, swapCount grows and firstValidSlot keeps the latest
                            // such tier. Offers listed after the deepLink offer inside its own
                            // tier count as after.
                            if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(global::haxe.root.Reflect.@field(allOffers, currentSlot), offerType), "type", 1292432058, true)) == "deepLink")
                            {
                                deepLinkSlot = currentSlot;
                            }
                            else if (deepLinkSlot == null)
                            {
                                counter++;
                                if (foundnulllSlot == null)
                                {
                                    foundnulllSlot = currentSlot;
                                }
                            }
                            else
                            {
                                swapCount++;
                                firstValidSlot = currentSlot;
                            }
                        }
                    }

                    // Example: tiers A, B, C, D in that order, one offer each, deepLink offer in B
                    // give counter 1 and swapCount 2, so tier D is deleted; with the deepLink
                    // offer in C instead, counter 2 and swapCount 1 delete tier A.
                    if (deepLinkSlot != null)
                    {
                        if (swapCount > counter)
                        {
                            // Deletes the whole tier entry with every offer in it, not a single
                            // offer.
                            this.storage._delete(new global::haxe.root.Array(new object[]{"self", "offers", "current", firstValidSlot}));
                        }
                        else
                        {
                            this.storage._delete(new global::haxe.root.Array(new object[]{"self", "offers", "current", foundnulllSlot}));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every offer whose type field equals type, across all tiers. Only offer paths are
        /// deleted; tier entries themselves are not removed here.
        /// </summary>
        public virtual void removeOfferByType(string type)
        {
            object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
            object offers = (self != null) ? global::haxe.lang.Runtime.getField(self, "offers", 1614086999, true) : null;
            object current = (offers != null) ? global::haxe.lang.Runtime.getField(offers, "current", 1273207865, true) : null;
            if (current != null)
            {
                object allOffers = current;
                int tierIndex = 0;
                global::haxe.root.Array tierNames = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(allOffers);
                while (tierIndex < tierNames.length)
                {
                    string currentSlot = global::haxe.lang.Runtime.toString(tierNames.__get(tierIndex));
                    tierIndex++;
                    object slotOffers = global::haxe.root.Reflect.@field(allOffers, currentSlot);
                    int typeIndex = 0;
                    global::haxe.root.Array offerTypes = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(slotOffers);
                    while (typeIndex < offerTypes.length)
                    {
                        string offerType = global::haxe.lang.Runtime.toString(offerTypes.__get(typeIndex));
                        typeIndex++;
                        if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(slotOffers, offerType), "type", 1292432058, true)) == type)
                        {
                            // The path names both the tier and the offer key found in it, so only
                            // that single offer goes.
                            this.storage._delete(new global::haxe.root.Array(new object[]{"self", "offers", "current", currentSlot, offerType}));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the scientificRevenue.isActive flag from defs; getAvailableTier uses it to switch
        /// to the SR tier choice.
        /// </summary>
        public virtual bool isScientificRevenue()
        {
            return global::haxe.lang.Runtime.toBool(this.defs._get(new global::haxe.root.Array(new object[]{"scientificRevenue", "isActive"})));
        }

        /// <summary>
        /// Classifies the player into one of five statuses: notPayingNew, notPayingOld,
        /// payedRecently, payedLongAgo or payedVeryLongAgo. Payers are judged by days since
        /// recentIapPurchasedTime, non-payers by days since registerDate, with day limits from
        /// offerSettings.local; the status selects tier sections in budgetSettings.
        /// </summary>
        public virtual string getUserPaymentStatus(double time)
        {
            string result = "notPayingNew";
            object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
            // The presence of maxIapPurchased marks a payer; its value is not used.
            if (((self != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "maxIapPurchased", 1694498191, true)) : null) != null)
            {
                object payingSelf = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                object recentPurchase = (payingSelf != null) ? global::haxe.lang.Runtime.getField(payingSelf, "recentIapPurchasedTime", 380164403, true) : null;
                double recentIapPurchasedTime = (recentPurchase != null) ? global::haxe.lang.Runtime.toDouble(recentPurchase) : 0d;
                // 8.64e+07 is one day in milliseconds. Example with payingStatusChangeDays 3,
                // payingStatusChangeDaysLong 14 and a purchase at 0: two days later gives
                // payedRecently, exactly three days still does, ten days gives payedLongAgo and
                // twenty days payedVeryLongAgo. A missing recentIapPurchasedTime counts as 0.
                if (time <= recentIapPurchasedTime + 8.64e+07 * global::haxe.lang.Runtime.toInt(this.defs._get(new global::haxe.root.Array(new object[]{"offerSettings", "local", "payingStatusChangeDays"}))))
                {
                    result = "payedRecently";
                }
                else if (time > recentIapPurchasedTime + 8.64e+07 * global::haxe.lang.Runtime.toInt(this.defs._get(new global::haxe.root.Array(new object[]{"offerSettings", "local", "payingStatusChangeDaysLong"}))))
                {
                    result = "payedVeryLongAgo";
                }
                else
                {
                    result = "payedLongAgo";
                }
            }
            else
            {
                object notPayingSelf = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                object registerDate = (notPayingSelf != null) ? (object)global::haxe.lang.Runtime.getField_f(notPayingSelf, "registerDate", 1045599793, true) : null;
                // A non-payer becomes notPayingOld only strictly after registerDate plus
                // notPayingStatusChangeDays days; at the exact boundary the status is still
                // notPayingNew.
                result = (time > ((registerDate != null) ? global::haxe.lang.Runtime.toDouble(registerDate) : 0d) + 8.64e+07 * global::haxe.lang.Runtime.toInt(this.defs._get(new global::haxe.root.Array(new object[]{"offerSettings", "local", "notPayingStatusChangeDays"})))) ? "notPayingOld" : "notPayingNew";
            }

            // Logs the status through haxe.Log.trace before returning it.
            global::haxe.Log.trace.__hx_invoke2_o(0d, global::haxe.lang.Runtime.concat("userPaymentStatus = ", result), 0d, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"getUserPaymentStatus", "evtedor.modules.OffersModule", "OffersModule.hx"}, new int[]{1981972957}, new double[]{419d}));
            return result;
        }

        /// <summary>
        /// Creates a newHero offer when that type's slot is free and a tier can be chosen;
        /// otherwise it returns without change. Fresh empty arrays are passed as exceptions, so no
        /// tier or sku is excluded up front, and the non-SR tier choice may still throw when every
        /// tier ends up excluded.
        /// </summary>
        public virtual void tryGenerateNewHeroOffer(double time)
        {
            if (!this.isOfferTypeSlotAvailable("newHero", time))
            {
                return;
            }

            string paymentStatus = this.getUserPaymentStatus(time);
            object tierInfo = this.getAvailableTier(paymentStatus, time, new global::haxe.root.Array(new object[0]), new global::haxe.root.Array(new object[0]));
            if (tierInfo == null)
            {
                return;
            }

            ((global::evtedor.modules.offerGenerators.IOfferGenerator)this.generators.@get("newHero")).createOffer(tierInfo, paymentStatus, time);
        }

        /// <summary>
        /// Stores offer at self.offers.current[tier][offerSlot], sets the cooldown for its type and
        /// tells the client through an OfferGenerated event; a null offer is ignored. The stored
        /// entry is what the lookups and the slot checks read afterward.
        /// </summary>
        public virtual void setCurrentOffer(object offer)
        {
            if (offer == null)
            {
                return;
            }

            global::haxe.Log.trace.__hx_invoke2_o(0d, global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Set offer with tier ", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offer, "tier", 1291633954, true))), ", type "), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offer, "type", 1292432058, true))), " and slot "), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offer, "offerSlot", 255585722, true))), 0d, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"setCurrentOffer", "evtedor.modules.OffersModule", "OffersModule.hx"}, new int[]{1981972957}, new double[]{436d}));
            this.storage._set(new global::haxe.root.Array(new object[]{"self", "offers", "current", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offer, "tier", 1291633954, true)), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offer, "offerSlot", 255585722, true))}), offer);
            double cooldownM = 0d;
            // Global offers get no extra cooldown, and a type missing from
            // offerSettings.local.cooldowns also gets 0, so such a type is blocked only until the
            // offer's endTime.
            if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offer, "type", 1292432058, true)) != "global")
            {
                object cooldown = this.defs._get(new global::haxe.root.Array(new object[]{"offerSettings", "local", "cooldowns", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offer, "type", 1292432058, true))}));
                cooldownM = (cooldown != null) ? global::haxe.lang.Runtime.toDouble(cooldown) : 0d;
            }

            // The cooldown is counted from the offer's endTime, not from now, so the type stays
            // blocked while this offer runs and for the configured time after it.
            this.storage._set(new global::haxe.root.Array(new object[]{"self", "offers", "cooldowns", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offer, "type", 1292432058, true))}), (object)(global::haxe.lang.Runtime.getField_f(offer, "endTime", 790726024, true) + cooldownM));
            // The event carries the tier and offerSlot, the same two keys used for the storage
            // path above.
            this.clientEvents.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.OfferGenerated(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offer, "tier", 1291633954, true)), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offer, "offerSlot", 255585722, true)))));
        }

        /// <summary>
        /// For tier info that has srData, returns the first of Sr1 to Sr5 that is not yet a key of
        /// that tier's current offers; for any other tier info it returns desiredSlot unchanged.
        /// Example: with Sr1 and Sr2 present, the result is Sr3.
        /// </summary>
        public virtual string getAvailableSlot(object tierInfo, string desiredSlot)
        {
            if (global::haxe.lang.Runtime.getField(tierInfo, "srData", 1274356329, true) != null)
            {
                object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                object offers = (self != null) ? global::haxe.lang.Runtime.getField(self, "offers", 1614086999, true) : null;
                object current = (offers != null) ? global::haxe.lang.Runtime.getField(offers, "current", 1273207865, true) : null;
                object tierOffers = (current != null) ? global::haxe.root.Reflect.@field(current, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(tierInfo, "tier", 1291633954, true))) : null;
                if (tierOffers != null)
                {
                    object freeSlots = tierOffers;
                    if (!global::haxe.root.Reflect.hasField(freeSlots, "Sr1"))
                    {
                        return "Sr1";
                    }
                    else if (!global::haxe.root.Reflect.hasField(freeSlots, "Sr2"))
                    {
                        return "Sr2";
                    }
                    else if (!global::haxe.root.Reflect.hasField(freeSlots, "Sr3"))
                    {
                        return "Sr3";
                    }
                    else if (!global::haxe.root.Reflect.hasField(freeSlots, "Sr4"))
                    {
                        return "Sr4";
                    }
                    else if (!global::haxe.root.Reflect.hasField(freeSlots, "Sr5"))
                    {
                        return "Sr5";
                    }

                    // All five names taken also give Sr1, which then becomes the path
                    // setCurrentOffer writes to in that tier.
                    return "Sr1";
                }

                // A tier with no current entry has every SR slot free, so the first name is used.
                return "Sr1";
            }

            return desiredSlot;
        }

        /// <summary>
        /// Chooses an SR sku from the LocalOffer wall and returns an object holding its srData and
        /// mapped tier, or null when the pack limit is reached, no LocalOffer wall exists or no sku
        /// passes the first filter. It appends invalid tiers to tierExceptions and the chosen sku
        /// to skuExceptions, so both caller arrays change.
        /// </summary>
        public virtual object getAvailableTierSr(string paymentStatus, double time, global::haxe.root.Array tierExceptions, global::haxe.root.Array skuExceptions)
        {
            // Each already excluded tier counts as five packs toward srPackMaxCount. Example: two
            // exceptions start the count at 10.
            int offerCounter = tierExceptions.length * 5;
            global::evtedor.modules.OffersModule_getAvailableTierSr_466__Fun isValidFun;
            // The validity test is one shared function object, created on the first call and
            // reused from __hx_current afterward.
            if (global::evtedor.modules.OffersModule_getAvailableTierSr_466__Fun.__hx_current != null)
            {
                isValidFun = global::evtedor.modules.OffersModule_getAvailableTierSr_466__Fun.__hx_current;
            }
            else
            {
                isValidFun = new global::evtedor.modules.OffersModule_getAvailableTierSr_466__Fun();
                global::evtedor.modules.OffersModule_getAvailableTierSr_466__Fun.__hx_current = isValidFun;
            }

            global::haxe.lang.Function isValid = isValidFun;
            global::haxe.root.Array usedSrSkus = new global::haxe.root.Array();
            object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
            object offers = (self != null) ? global::haxe.lang.Runtime.getField(self, "offers", 1614086999, true) : null;
            object current = (offers != null) ? global::haxe.lang.Runtime.getField(offers, "current", 1273207865, true) : null;
            if (current != null)
            {
                object allOffers = current;
                int tierIndex = 0;
                global::haxe.root.Array tierNames = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(allOffers);
                while (tierIndex < tierNames.length)
                {
                    string tierName = global::haxe.lang.Runtime.toString(tierNames.__get(tierIndex));
                    tierIndex++;
                    object slot = global::haxe.root.Reflect.@field(allOffers, tierName);
                    // A tier not yet excluded that fails the validity test is excluded and its
                    // offers are not counted. Any other tier, excluded already or valid, has its
                    // slots counted below, so an excluded tier present in current adds five plus
                    // its slot count.
                    if (tierExceptions.indexOf(tierName, null) == -1 && !global::haxe.lang.Runtime.toBool(isValid.__hx_invoke1_o(0d, slot)))
                    {
                        tierExceptions.push(tierName);
                    }
                    else
                    {
                        global::haxe.root.Array skuArray = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(slot);
                        // Drops the global key from this key list, so global offers are neither
                        // counted nor scanned for skus.
                        skuArray.@remove("global");
                        offerCounter += skuArray.length;
                        int skuIndex = 0;
                        while (skuIndex < skuArray.length)
                        {
                            object skuData = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(slot, global::haxe.lang.Runtime.toString(skuArray.__get(skuIndex++))), "srData", 1274356329, true);
                            // Each sku is recorded once, even when several slots hold offers for
                            // it.
                            if (skuData != null && usedSrSkus.indexOf(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(skuData, "sku", 5742813, true)), null) < 0)
                            {
                                usedSrSkus.push(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(skuData, "sku", 5742813, true)));
                            }
                        }
                    }
                }
            }

            // Example: srPackMaxCount 6 with one exception (5) and one counted slot (1) gives 6,
            // so no new SR offer is made.
            if (offerCounter >= global::haxe.lang.Runtime.toInt(this.defs._get(new global::haxe.root.Array(new object[]{"offerSettings", "local", "srPackMaxCount"}))))
            {
                global::haxe.Log.trace.__hx_invoke2_o(0d, global::haxe.lang.Runtime.concat("local pack limit reached ", global::haxe.lang.Runtime.toString((object)offerCounter)), 0d, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"getAvailableTierSr", "evtedor.modules.OffersModule", "OffersModule.hx"}, new int[]{1981972957}, new double[]{491d}));
                return null;
            }

            // Without a LocalOffer wall there are no SR products to pick from, so the method logs
            // and returns null.
            string srOfferWallId = this.getSrOfferWallId();
            if (srOfferWallId == null)
            {
                global::haxe.Log.trace.__hx_invoke2_o(0d, "srOfferWall is null", 0d, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"getAvailableTierSr", "evtedor.modules.OffersModule", "OffersModule.hx"}, new int[]{1981972957}, new double[]{496d}));
                return null;
            }

            object paymentsSelf = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
            object srPayments = (paymentsSelf != null) ? global::haxe.lang.Runtime.getField(paymentsSelf, "srPayments", 1498190444, true) : null;
            object srOfferWallField = (srPayments != null) ? global::haxe.root.Reflect.@field(srPayments, srOfferWallId) : null;
            object srOfferWall = null;
            if (srOfferWallField != null)
            {
                srOfferWall = srOfferWallField;
            }
            else
            {
                // getSrOfferWallId returns only keys of srPayments, so this throws only when that
                // key's entry is null.
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/OffersModule.hx:499: characters 28-78)");
            }

            // The candidates are the wall's product keys kept by a filter built from
            // skuExceptions; if none remain, the method logs and returns null.
            global::haxe.root.Array allSkus = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(srOfferWall, "products", 1307662948, true)).filter(new global::evtedor.modules.OffersModule_getAvailableTierSr_500__Fun(skuExceptions));
            if (allSkus.length == 0)
            {
                global::haxe.Log.trace.__hx_invoke2_o(0d, "allSkus is null", 0d, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"getAvailableTierSr", "evtedor.modules.OffersModule", "OffersModule.hx"}, new int[]{1981972957}, new double[]{502d}));
                return null;
            }

            // A second filter narrows the candidates using the skus already on offer, the tier
            // exceptions, the wall and this module.
            global::haxe.root.Array availableSkus = allSkus.filter(new global::evtedor.modules.OffersModule_getAvailableTierSr_506__Fun(usedSrSkus, tierExceptions, srOfferWall, this));
            string chosenSku = null;
            if (availableSkus.length == 0)
            {
                global::haxe.Log.trace.__hx_invoke2_o(0d, "availableSkus are empty", 0d, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"getAvailableTierSr", "evtedor.modules.OffersModule", "OffersModule.hx"}, new int[]{1981972957}, new double[]{518d}));
                int allCount = allSkus.length;
                // If the narrow filter leaves nothing, the pick falls back to any candidate from
                // allSkus, so a sku is still chosen. The index is random() times the count,
                // truncated: 0.7 with three candidates gives index 2.
                chosenSku = global::haxe.lang.Runtime.toString(allSkus.__get((int)(this.random.random() * allCount)));
            }
            else
            {
                int availableCount = availableSkus.length;
                chosenSku = global::haxe.lang.Runtime.toString(availableSkus.__get((int)(this.random.random() * availableCount)));
            }

            // Appending the pick lets a caller that reuses skuExceptions hand it to the first
            // filter on its next call.
            skuExceptions.push(chosenSku);
            object productData = global::haxe.root.Reflect.@field(global::haxe.lang.Runtime.getField(srOfferWall, "products", 1307662948, true), chosenSku);
            // generosity is looked up in defs srOfferGenerosityMap to get the tier; a missing
            // generosity or a missing mapping throws instead of returning null.
            string tierId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(productData, "generosity", 1565961581, true));
            if (tierId == null)
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/OffersModule.hx:524: characters 26-55)");
            }

            string tier = global::haxe.lang.Runtime.toString(this.defs._get(new global::haxe.root.Array(new object[]{"srOfferGenerosityMap", tierId})));
            if (tier == null)
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/OffersModule.hx:525: characters 20-69)");
            }

            // Numeric product fields are truncated to int before going into srData.
            int slotId = (int)global::haxe.lang.Runtime.getField_f(productData, "slotId", 1946687865, true);
            int price = (int)global::haxe.lang.Runtime.getField_f(productData, "price", 1217089161, true);
            int totalReals = (int)global::haxe.lang.Runtime.getField_f(productData, "totalReals", 1834720497, true);
            // srData bundles the chosen sku and wall id with price, totalReals and slotId;
            // getAvailableSlot treats any tier info that has srData as an SR request.
            object srData = new global::haxe.lang.DynamicObject(new int[]{5742813, 906720133}, new object[]{chosenSku, srOfferWallId}, new int[]{1217089161, 1834720497, 1946687865}, new double[]{price, totalReals, slotId});
            return new global::haxe.lang.DynamicObject(new int[]{1274356329, 1291633954}, new object[]{srData, tier}, new int[0], new double[0]);
        }

        /// <summary>
        /// Returns the first key of self.srPayments whose entry has type LocalOffer, in orderedKeys
        /// order, or null when srPayments is absent or no entry matches.
        /// </summary>
        public virtual string getSrOfferWallId()
        {
            object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
            object srPayments = (self != null) ? global::haxe.lang.Runtime.getField(self, "srPayments", 1498190444, true) : null;
            object srOfferWalls = (srPayments != null) ? srPayments : null;
            if (srOfferWalls == null)
            {
                return null;
            }

            int walletIndex = 0;
            global::haxe.root.Array walletNames = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(srOfferWalls);
            while (walletIndex < walletNames.length)
            {
                string walletName = global::haxe.lang.Runtime.toString(walletNames.__get(walletIndex));
                walletIndex++;
                if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(srOfferWalls, walletName), "type", 1292432058, true)) == "LocalOffer")
                {
                    return walletName;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns an object with the chosen tier, null when the pack limit is reached, or throws
        /// when no tier is left. Outside SR mode it counts tiers already holding a non-global offer
        /// as occupied, then picks a tier near the player's preferred one using the weighted
        /// offsets from budgetSettings.
        /// </summary>
        public virtual object getAvailableTier(string paymentStatus, double time, global::haxe.root.Array tierExceptions, global::haxe.root.Array skuExceptions)
        {
            if (this.isScientificRevenue())
            {
                return this.getAvailableTierSr(paymentStatus, time, tierExceptions, skuExceptions);
            }

            // New exclusions are pushed onto newTierExceptions, the value copyObjectDynamic
            // returns for tierExceptions.
            global::haxe.root.Array newTierExceptions = (global::haxe.root.Array)global::evtedor.core.CopyObject.copyObjectDynamic(tierExceptions);
            // The count starts at the number of given exceptions; unlike the SR path, each
            // exception counts once.
            int offerCounter = newTierExceptions.length;
            object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
            object offers = (self != null) ? global::haxe.lang.Runtime.getField(self, "offers", 1614086999, true) : null;
            object current = (offers != null) ? global::haxe.lang.Runtime.getField(offers, "current", 1273207865, true) : null;
            if (current != null)
            {
                object allOffers = current;
                int tierIndex = 0;
                global::haxe.root.Array tierNames = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(allOffers);
                while (tierIndex < tierNames.length)
                {
                    string tierName = global::haxe.lang.Runtime.toString(tierNames.__get(tierIndex));
                    tierIndex++;
                    object currentSlots = global::haxe.root.Reflect.@field(allOffers, tierName);
                    int typeIndex = 0;
                    global::haxe.root.Array currentTypes = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(currentSlots);
                    while (typeIndex < currentTypes.length)
                    {
                        // A tier counts once as soon as one non-global offer is found, through the
                        // break below; tiers holding only global offers are neither counted nor
                        // excluded.
                        if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(currentSlots, global::haxe.lang.Runtime.toString(currentTypes.__get(typeIndex++))), "type", 1292432058, true)) != "global")
                        {
                            // An already excluded tier is not counted a second time.
                            if (newTierExceptions.indexOf(tierName, null) == -1)
                            {
                                newTierExceptions.push(tierName);
                                offerCounter++;
                            }

                            break;
                        }
                    }
                }
            }

            // Example: one given exception plus one tier holding a non-global offer gives 2; with
            // localPackMaxCount 2 no tier is returned.
            if (offerCounter >= global::haxe.lang.Runtime.toInt(this.defs._get(new global::haxe.root.Array(new object[]{"offerSettings", "local", "localPackMaxCount"}))))
            {
                return null;
            }

            // The preferred tier comes from the average payment and the payment status; its index
            // in the sorted list anchors the offsets.
            string preferedTier = this.getUserTier(this.getMedianPayment(), paymentStatus);
            global::haxe.root.Array allTiers = this.getSortedTiers(paymentStatus);
            int preferedTierIndex = allTiers.indexOf(preferedTier, null);
            // Keys of tierDeviation are parsed with parseInt as index shifts from the preferred
            // tier; the entry must exist for the preferred tier and status or the method throws.
            object tierDeviation = this.defs._get(new global::haxe.root.Array(new object[]{"offerSettings", "local", "budgetSettings", preferedTier, paymentStatus, "tierDeviation"}));
            if (tierDeviation == null)
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/OffersModule.hx:583: characters 62-148)");
            }

            object deviationPackData = global::evtedor.core.CopyObject.copyObjectDynamic(tierDeviation);
            global::haxe.root.Array deviatedArray = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(deviationPackData);
            int deviationIndex = 0;
            // Deletes every offset that lands outside the sorted tiers or on an excluded tier.
            // Example: sorted tiers t0, t1, t2, preferred t1, offsets -2, 0 and 1: -2 gives index
            // -1 and is dropped, 0 keeps t1, and 1 keeps t2 unless t2 is excluded.
            while (deviationIndex < deviatedArray.length)
            {
                string deviation = global::haxe.lang.Runtime.toString(deviatedArray.__get(deviationIndex));
                deviationIndex++;
                int dIndex = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.plus((object)preferedTierIndex, global::haxe.root.Std.parseInt(deviation)));
                if (dIndex < 0 || dIndex >= allTiers.length)
                {
                    global::haxe.root.Reflect.deleteField(deviationPackData, deviation);
                }
                else if (newTierExceptions.indexOf(global::haxe.lang.Runtime.toString(allTiers.__get(dIndex)), null) >= 0)
                {
                    global::haxe.root.Reflect.deleteField(deviationPackData, deviation);
                }
            }

            string chosenTier = null;
            if (global::haxe.root.Reflect.fields(deviationPackData).length > 0)
            {
                // weightedRandom picks one remaining offset key, weighted through a function
                // object over deviationPackData; the result is the sorted tier at the preferred
                // index plus that offset.
                chosenTier = global::haxe.lang.Runtime.toString(allTiers.__get(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.plus((object)preferedTierIndex, global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.toString(this.random.weightedRandom(global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(deviationPackData), new global::evtedor.modules.OffersModule_getAvailableTier_598__Fun(deviationPackData))))))));
            }
            else
            {
                // With no offset left, the search moves upward from the preferred tier, itself
                // included, and takes the first tier not excluded.
                int upperIndex = preferedTierIndex;
                int tiersCount = allTiers.length;
                while (upperIndex < tiersCount)
                {
                    int i1 = upperIndex++;
                    if (newTierExceptions.indexOf(global::haxe.lang.Runtime.toString(allTiers.__get(i1)), null) >= 0)
                    {
                        continue;
                    }

                    chosenTier = global::haxe.lang.Runtime.toString(allTiers.__get(i1));
                    break;
                }

                if (chosenTier == null)
                {
                    // Failing that, it scans the tiers below the preferred one; the loop does not
                    // stop early, so it ends on the non-excluded tier closest below the preferred
                    // one.
                    int lowerIndex = 0;
                    while (lowerIndex < preferedTierIndex)
                    {
                        int i2 = lowerIndex++;
                        if (newTierExceptions.indexOf(global::haxe.lang.Runtime.toString(allTiers.__get(i2)), null) >= 0)
                        {
                            continue;
                        }

                        chosenTier = global::haxe.lang.Runtime.toString(allTiers.__get(i2));
                    }
                }
            }

            // Reached when no tier outside the exclusions remains in either direction.
            if (chosenTier == null)
            {
                throw global::haxe.lang.HaxeException.wrap("Невозможно найти свободный слот под оффер");
            }

            return new global::haxe.lang.DynamicObject(new int[]{1291633954}, new object[]{chosenTier}, new int[0], new double[0]);
        }

        /// <summary>
        /// Lists the budgetSettings tiers that have a section for paymentStatus and sorts them with
        /// a comparison built from defs productValues. Tiers without a section for the status are
        /// skipped, so the list and the indexes getAvailableTier uses depend on the status.
        /// </summary>
        public virtual global::haxe.root.Array getSortedTiers(string paymentStatus)
        {
            global::haxe.root.Array sortedTiers = new global::haxe.root.Array(new object[0]);
            object offerPacks = this.defs._get(new global::haxe.root.Array(new object[]{"productValues"}));
            object packTiersData = this.defs._get(new global::haxe.root.Array(new object[]{"offerSettings", "local", "budgetSettings"}));
            int tierIndex = 0;
            global::haxe.root.Array tierNames = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(packTiersData);
            while (tierIndex < tierNames.length)
            {
                string tierName = global::haxe.lang.Runtime.toString(tierNames.__get(tierIndex));
                tierIndex++;
                if (!global::haxe.root.Reflect.hasField(global::haxe.root.Reflect.@field(packTiersData, tierName), paymentStatus))
                {
                    continue;
                }

                sortedTiers.push(tierName);
            }

            sortedTiers.sort(new global::evtedor.modules.OffersModule_getSortedTiers_634__Fun(offerPacks));
            return sortedTiers;
        }

        /// <summary>
        /// Maps an average payment to a tier name. It groups the status's tiers by integer
        /// usdPrice, keeping the first tier met for each price, sorts the prices with a shared
        /// comparison, then keeps the last price in that order that is greater than medianPayment;
        /// when none is, the first price's tier stands.
        /// </summary>
        public virtual string getUserTier(double medianPayment, string paymentStatus)
        {
            object offerPacks = this.defs._get(new global::haxe.root.Array(new object[]{"productValues"}));
            object usdPricesDynamic = new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);
            object packTiersData = this.defs._get(new global::haxe.root.Array(new object[]{"offerSettings", "local", "budgetSettings"}));
            int tierIndex = 0;
            global::haxe.root.Array tierNames = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(packTiersData);
            while (tierIndex < tierNames.length)
            {
                string tierName = global::haxe.lang.Runtime.toString(tierNames.__get(tierIndex));
                tierIndex++;
                if (!global::haxe.root.Reflect.hasField(global::haxe.root.Reflect.@field(packTiersData, tierName), paymentStatus))
                {
                    continue;
                }

                object packData = global::haxe.root.Reflect.@field(offerPacks, tierName);
                // Prices are truncated to int and used as string keys, so tiers priced 4.99 and
                // 4.5 share key 4 and only the first one met is kept.
                if (!global::haxe.root.Reflect.hasField(usdPricesDynamic, global::haxe.root.Std.@string((object)(int)global::haxe.lang.Runtime.getField_f(packData, "usdPrice", 698045539, true))))
                {
                    global::haxe.root.Reflect.setField(usdPricesDynamic, global::haxe.root.Std.@string((object)(int)global::haxe.lang.Runtime.getField_f(packData, "usdPrice", 698045539, true)), tierName);
                }
            }

            global::haxe.root.Array usdPrices = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(usdPricesDynamic);
            global::evtedor.modules.OffersModule_getUserTier_660__Fun compare;
            if (global::evtedor.modules.OffersModule_getUserTier_660__Fun.__hx_current != null)
            {
                compare = global::evtedor.modules.OffersModule_getUserTier_660__Fun.__hx_current;
            }
            else
            {
                compare = new global::evtedor.modules.OffersModule_getUserTier_660__Fun();
                global::evtedor.modules.OffersModule_getUserTier_660__Fun.__hx_current = compare;
            }

            usdPrices.sort(compare);
            // The tier of the first sorted price is the fallback when no price exceeds
            // medianPayment.
            string userTier = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.@field(usdPricesDynamic, global::haxe.lang.Runtime.toString(usdPrices.__get(0))));
            int priceIndex = 0;
            int pricesCount = usdPrices.length;
            while (priceIndex < pricesCount)
            {
                object parsedKey = global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.toString(usdPrices.__get(priceIndex++)));
                // Example: if the comparison orders the keys 20, 10, 5 and medianPayment is 7, the
                // loop sets the tier for 20, then for 10, skips 5 and ends on the tier for 10.
                if (medianPayment < global::haxe.lang.Runtime.toInt(parsedKey))
                {
                    userTier = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.@field(usdPricesDynamic, global::haxe.root.Std.@string((object)global::haxe.lang.Runtime.toInt(parsedKey))));
                }
            }

            return userTier;
        }

        /// <summary>
        /// Returns the average amount per purchase, moneySpentIapPurchased divided by
        /// counterIapPurchased, or 0 when no purchase is counted. The spent amount is converted to
        /// int first, so 30 spent over 4 purchases gives 7.5, and 30.9 spent gives the same.
        /// </summary>
        public virtual double getMedianPayment()
        {
            object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
            object counter = (self != null) ? global::haxe.lang.Runtime.getField(self, "counterIapPurchased", 1033356775, true) : null;
            int purchaced = (counter != null) ? global::haxe.lang.Runtime.toInt(counter) : 0;
            object spentSelf = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
            object moneySpent = (spentSelf != null) ? global::haxe.lang.Runtime.getField(spentSelf, "moneySpentIapPurchased", 1884821241, true) : null;
            double medianPayment = 0d;
            // A zero or missing count returns 0 instead of dividing by zero.
            if (purchaced != 0)
            {
                medianPayment = (double)((moneySpent != null) ? global::haxe.lang.Runtime.toInt(moneySpent) : 0) / (double)purchaced;
            }

            return medianPayment;
        }

        /// <summary>
        /// Assigns the field chosen by the hash argument, casting value to that field's type; a
        /// non-null value of another type makes the cast throw InvalidCastException. Hashes not
        /// listed go to the base class.
        /// </summary>
        public override object __hx_setField(string @field, int hash, object value, bool handleProperties)
        {
            switch (hash)
            {
                case 380091925:
                {
                    this.statReporter = (global::evtedor.core.TransactionManager)value;
                    return value;
                }

                case 420206532:
                {
                    this.clientEvents = (global::evtedor.core.TransactionManager)value;
                    return value;
                }

                case 2106764590:
                {
                    this.heroAbilities = (global::evtedor.modules.heroes.HeroAbilitiesModule)value;
                    return value;
                }

                case 1021241968:
                {
                    this.consumables = (global::evtedor.modules.ConsumablesModule)value;
                    return value;
                }

                case 974865042:
                {
                    this.chests = (global::evtedor.modules.chests.ChestsModule)value;
                    return value;
                }

                case 138740456:
                {
                    this.heroes = (global::evtedor.modules.heroes.HeroesModule)value;
                    return value;
                }

                case 192656043:
                {
                    this.serverCommands = (global::evtedor.core.TransactionManager)value;
                    return value;
                }

                case 1698285567:
                {
                    this.mapStorage = (global::evtedor.StateMapStorage)value;
                    return value;
                }

                case 1109859047:
                {
                    this.restrictions = (global::evtedor.modules.RestrictionsModule)value;
                    return value;
                }

                case 934865761:
                {
                    this.player = (global::evtedor.modules.PlayerModule)value;
                    return value;
                }

                case 1901733081:
                {
                    this.timeZone = (global::evtedor.modules.TimeZoneModule)value;
                    return value;
                }

                case 932127235:
                {
                    this.random = (global::evtedor.modules.RandomModule)value;
                    return value;
                }

                case 1114002190:
                {
                    this.defs = (global::evtedor.core.DefStorage)value;
                    return value;
                }

                case 1151917883:
                {
                    this.storage = (global::evtedor.core.DataStorage)value;
                    return value;
                }

                case 99810086:
                {
                    this.clanBoostGenerator = (global::evtedor.modules.offerGenerators.ClanBoostOfferGenerator)value;
                    return value;
                }

                case 1315459264:
                {
                    this.generators = (global::haxe.ds.StringMap)value;
                    return value;
                }

                default:
                {
                    return base.__hx_setField(@field, hash, value, handleProperties);
                }
            }
        }

        /// <summary>
        /// Returns the field for a field hash or, for a method hash, a new Closure bound to this
        /// instance and that method name on every read; unknown hashes go to the base class.
        /// </summary>
        public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 380091925:
                {
                    return this.statReporter;
                }

                case 420206532:
                {
                    return this.clientEvents;
                }

                case 2106764590:
                {
                    return this.heroAbilities;
                }

                case 1021241968:
                {
                    return this.consumables;
                }

                case 974865042:
                {
                    return this.chests;
                }

                case 138740456:
                {
                    return this.heroes;
                }

                case 192656043:
                {
                    return this.serverCommands;
                }

                case 1698285567:
                {
                    return this.mapStorage;
                }

                case 1109859047:
                {
                    return this.restrictions;
                }

                case 934865761:
                {
                    return this.player;
                }

                case 1901733081:
                {
                    return this.timeZone;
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

                case 2136460966:
                {
                    return new global::haxe.lang.Closure(this, "getMedianPayment", 2136460966);
                }

                case 901105603:
                {
                    return new global::haxe.lang.Closure(this, "getUserTier", 901105603);
                }

                case 758385566:
                {
                    return new global::haxe.lang.Closure(this, "getSortedTiers", 758385566);
                }

                case 2082802965:
                {
                    return new global::haxe.lang.Closure(this, "getAvailableTier", 2082802965);
                }

                case 1970036076:
                {
                    return new global::haxe.lang.Closure(this, "getSrOfferWallId", 1970036076);
                }

                case 424838420:
                {
                    return new global::haxe.lang.Closure(this, "getAvailableTierSr", 424838420);
                }

                case 2071864817:
                {
                    return new global::haxe.lang.Closure(this, "getAvailableSlot", 2071864817);
                }

                case 318086501:
                {
                    return new global::haxe.lang.Closure(this, "setCurrentOffer", 318086501);
                }

                case 560534130:
                {
                    return new global::haxe.lang.Closure(this, "tryGenerateNewHeroOffer", 560534130);
                }

                case 1370943511:
                {
                    return new global::haxe.lang.Closure(this, "getUserPaymentStatus", 1370943511);
                }

                case 61795305:
                {
                    return new global::haxe.lang.Closure(this, "isScientificRevenue", 61795305);
                }

                case 553565449:
                {
                    return new global::haxe.lang.Closure(this, "removeOfferByType", 553565449);
                }

                case 835811624:
                {
                    return new global::haxe.lang.Closure(this, "applyDeepLinkOffer", 835811624);
                }

                case 619378463:
                {
                    return new global::haxe.lang.Closure(this, "isOfferTypeSlotAvailable", 619378463);
                }

                case 1664788339:
                {
                    return new global::haxe.lang.Closure(this, "getActiveOffers", 1664788339);
                }

                case 286734592:
                {
                    return new global::haxe.lang.Closure(this, "getActiveOffer", 286734592);
                }

                case 622773473:
                {
                    return new global::haxe.lang.Closure(this, "getActiveSrOffer", 622773473);
                }

                case 160174911:
                {
                    return new global::haxe.lang.Closure(this, "getSrOfferBySku", 160174911);
                }

                case 2067286878:
                {
                    return new global::haxe.lang.Closure(this, "saveCurrentPacks", 2067286878);
                }

                case 1813243379:
                {
                    return new global::haxe.lang.Closure(this, "isSubscriptionRewardAvailable", 1813243379);
                }

                case 1317453494:
                {
                    return new global::haxe.lang.Closure(this, "collectSubscriptionReward", 1317453494);
                }

                case 99810086:
                {
                    return this.clanBoostGenerator;
                }

                case 1315459264:
                {
                    return this.generators;
                }

                default:
                {
                    return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
                }
            }
        }

        /// <summary>
        /// Calls the method matched by hash, converting each element of dynargs to the parameter
        /// type; too few arguments throw IndexOutOfRangeException. Methods with a result return it
        /// directly, while void methods break out of the switch and end at the final return.
        /// </summary>
        public override object __hx_invokeField(string @field, int hash, object[] dynargs)
        {
            switch (hash)
            {
                case 2136460966:
                {
                    return this.getMedianPayment();
                }

                case 901105603:
                {
                    return this.getUserTier(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
                }

                case 758385566:
                {
                    return this.getSortedTiers(global::haxe.lang.Runtime.toString(dynargs[0]));
                }

                case 2082802965:
                {
                    return this.getAvailableTier(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), (global::haxe.root.Array)dynargs[2], (global::haxe.root.Array)dynargs[3]);
                }

                case 1970036076:
                {
                    return this.getSrOfferWallId();
                }

                case 424838420:
                {
                    return this.getAvailableTierSr(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), (global::haxe.root.Array)dynargs[2], (global::haxe.root.Array)dynargs[3]);
                }

                case 2071864817:
                {
                    return this.getAvailableSlot(dynargs[0], global::haxe.lang.Runtime.toString(dynargs[1]));
                }

                case 318086501:
                {
                    this.setCurrentOffer(dynargs[0]);
                    break;
                }

                case 560534130:
                {
                    this.tryGenerateNewHeroOffer(global::haxe.lang.Runtime.toDouble(dynargs[0]));
                    break;
                }

                case 1370943511:
                {
                    return this.getUserPaymentStatus(global::haxe.lang.Runtime.toDouble(dynargs[0]));
                }

                case 61795305:
                {
                    return this.isScientificRevenue();
                }

                case 553565449:
                {
                    this.removeOfferByType(global::haxe.lang.Runtime.toString(dynargs[0]));
                    break;
                }

                case 835811624:
                {
                    this.applyDeepLinkOffer(global::haxe.lang.Runtime.toDouble(dynargs[0]));
                    break;
                }

                case 619378463:
                {
                    return this.isOfferTypeSlotAvailable(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
                }

                case 1664788339:
                {
                    return this.getActiveOffers(global::haxe.lang.Runtime.toDouble(dynargs[0]));
                }

                case 286734592:
                {
                    return this.getActiveOffer(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]));
                }

                case 622773473:
                {
                    return this.getActiveSrOffer(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
                }

                case 160174911:
                {
                    return this.getSrOfferBySku(dynargs[0], global::haxe.lang.Runtime.toString(dynargs[1]));
                }

                case 2067286878:
                {
                    this.saveCurrentPacks(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
                    break;
                }

                case 1813243379:
                {
                    return this.isSubscriptionRewardAvailable(global::haxe.lang.Runtime.toDouble(dynargs[0]));
                }

                case 1317453494:
                {
                    return this.collectSubscriptionReward(global::haxe.lang.Runtime.toDouble(dynargs[0]));
                }

                default:
                {
                    return base.__hx_invokeField(@field, hash, dynargs);
                }
            }

            // The shared result of every void method invoked above.
            return null;
        }

        /// <summary>
        /// Appends the names of the sixteen fields declared here, then lets the base class add its
        /// own.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr)
        {
            baseArr.push("statReporter");
            baseArr.push("clientEvents");
            baseArr.push("heroAbilities");
            baseArr.push("consumables");
            baseArr.push("chests");
            baseArr.push("heroes");
            baseArr.push("serverCommands");
            baseArr.push("mapStorage");
            baseArr.push("restrictions");
            baseArr.push("player");
            baseArr.push("timeZone");
            baseArr.push("random");
            baseArr.push("defs");
            baseArr.push("storage");
            baseArr.push("clanBoostGenerator");
            baseArr.push("generators");
            base.__hx_getFields(baseArr);
        }
    }
}
