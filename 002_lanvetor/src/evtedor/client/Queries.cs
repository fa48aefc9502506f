/*
 * Answers client questions about game state through a shared Context. Most methods forward to a
 * module, or to a module's query object, under context.modules. The rest read the dynamic player
 * state in context.storage.data (mainly its "self" and "map" objects) or the definition tree
 * through context.defs._get, which takes a path array such as ["mapItems", defId]. The constructor
 * caches several module query objects, so the modules must be set up before a Queries is built.
 * Required lookups throw a wrapped HaxeException when a value is missing, while optional counters
 * and flags fall back to 0 or false.
 */
using System;
using haxe.ds;
using haxe.format;
using haxe.lang;
using haxe.root;
using evtedor;
using evtedor.client;
using evtedor.core;
using evtedor.modules;
using evtedor.modules.analytics;

namespace evtedor.client{
    /// <summary>
    /// Holds no state of its own beyond the context and the cached query objects, so results depend
    /// only on the arguments, the current storage data, the definitions and the modules.
    /// </summary>
    public class Queries
    {
        /// <summary>
        /// Fills the query fields from context.modules right away. Each field keeps the object that
        /// was present at construction, so replacing a module's query object later is not seen
        /// here, and a module still missing at this point fails the constructor.
        /// </summary>
        public Queries(global::evtedor.Context context)
        {
            this.context = context;
            this.mapLayout = context.modules.mapLayouts.mapLayoutQuerires;
            this.npcChain = context.modules.npcChain.queries;
            this.heroes = context.modules.heroes.queries;
            this.player = context.modules.player.playerQueries;
            this.research = context.modules.research.queries;
            this.perks = context.modules.perks.queries;
        }
        
        
        /// <summary>
        /// Hands event creation to the analytics module's event maker. Nothing is sent here; the
        /// caller gets the DnaEvent to fill in.
        /// </summary>
        public virtual global::evtedor.modules.analytics.DnaEvent createEvent(string name)
        {
            return context.modules.analyticsModule.eventMaker.createEvent(name);
        }
        
        
        /// <summary>
        /// Builds a map item object for defId without adding it to the map. It holds a state whose
        /// stateId is "idle", a position with x and y, defId, itemId, and a zero in the field read
        /// elsewhere as level. When the definition is a training ground and slotId is given, the
        /// slot is checked before it is set on the item. Otherwise slotId is ignored and the item
        /// gets no slot.
        /// </summary>
        public virtual object createFakeMapItemObject(int itemId, string defId, int x, int y, string slotId)
        {
            // The position object keeps x and y as its two numeric fields and has no object
            // fields.
            object position = new haxe.lang.DynamicObject(new int[0], new object[0], new int[]{120, 121}, new double[]{x, y});
            // The state's string field is the one read as stateId in canStartHeroCraftTutorial, so
            // a new item starts "idle". Its two numeric fields start at zero.
            object state = new haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"idle"}, new int[]{99632527, 790726024}, new double[2]);
            object item = new haxe.lang.DynamicObject(new int[]{67859985, 1216652318, 1461859584}, new object[]{state, position, defId}, new int[]{151629774, 1919096196}, new double[]{itemId, 0d});
            
            // The definition must exist even when no slot is checked, so an unknown defId always
            // throws.
            object itemDef = context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", defId}));
            if (itemDef == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:74: characters 19-59)");
            }
            
            // The cast gives null for definitions that are not training grounds. For those, or
            // when slotId is null, the whole slot check is skipped.
            object groundDef = CastTools.as_TrainingGroundDef(itemDef);
            if (groundDef != null && slotId != null)
            {
                // A training ground definition without slotType cannot go into any slot, and
                // asking for one throws.
                string slotType = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(groundDef, "slotType", 548525016, true));
                if (slotType == null)
                {
                    throw haxe.lang.HaxeException.wrap("Попытка построить в слоте здание не имеющее привязки слоту");
                }
                
                // Reads the placed items from storage to see whether another building already
                // holds the requested slot. A missing map or items object throws, but only on this
                // slot path.
                object map = haxe.lang.Runtime.getField(context.storage.data, "map", 5442204, true);
                object items = map != null ? haxe.lang.Runtime.getField(map, "items", 1108126720, true) : null;
                if (items == null)
                {
                    throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:79: characters 28-65)");
                }
                
                global::haxe.root.Array itemKeys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items);
                // Checks every placed item in key order and throws on the first one whose slotId
                // matches, naming that item's key. An empty items object passes.
                for (int i = 0; i < itemKeys.length; i++)
                {
                    string key = haxe.lang.Runtime.toString(itemKeys.__get(i));
                    if (haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(items, key), "slotId", 1946687865, true)) == slotId)
                    {
                        throw haxe.lang.HaxeException.wrap("Слот " + slotId + " уже занят зданием " + key);
                    }
                }
                
                // The slot definition comes from "mapSlots" and must exist. Its type must equal
                // the building's slotType: for example slotType "A" against a slot of type "B"
                // throws, while "A" against "A" goes on.
                object slotDef = context.defs._get(new global::haxe.root.Array(new object[]{"mapSlots", slotId}));
                if (slotDef == null)
                {
                    throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:85: characters 27-68)");
                }
                
                string slotDefType = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(slotDef, "type", 1292432058, true));
                if (slotDefType != slotType)
                {
                    throw haxe.lang.HaxeException.wrap("Попытка поставить здание не в тот слот (" + slotDefType + " != " + slotType + ")");
                }
                
                // Only reached after every slot check has passed, so a returned item never carries
                // a slot that failed a check.
                haxe.lang.Runtime.setField(item, "slotId", 1946687865, (object)slotId);
            }
            
            return item;
        }
        
        
        /// <summary>
        /// Scans every craft blueprint in key order and returns true at the first one whose
        /// resultConsumable equals defId. An empty blueprint set, or no match, gives false.
        /// </summary>
        public virtual bool isCraftable(string defId)
        {
            object blueprints = context.defs._get(new global::haxe.root.Array(new object[]{"craftBlueprints"}));
            global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(blueprints);
            for (int i = 0; i < keys.length; i++)
            {
                object blueprint = global::haxe.root.Reflect.field(blueprints, haxe.lang.Runtime.toString(keys.__get(i)));
                if (haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(blueprint, "resultConsumable", 1206593504, true)) == defId)
                {
                    return true;
                }
            }
            return false;
        }
        
        
        /// <summary>
        /// Returns purchase data for a product marked with a truthy "sr" flag in its definition, or
        /// null when it has none. An SR offer that matches the product id among the player's
        /// tempIapOffers is preferred. Otherwise a gold product from the payments module is used.
        /// When neither is found the result is null.
        /// </summary>
        public virtual object tryGetSrPurchaseData(string productId)
        {
            object isSr = context.defs._get(new global::haxe.root.Array(new object[]{"products", productId, "sr"}));
            // A missing product definition or a missing flag gives a null lookup, and both count
            // as "not sr".
            if (isSr == null || !haxe.lang.Runtime.toBool(isSr))
            {
                return null;
            }
            
            object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            // tempIapOffers is passed as null when there is no self object. getSrOfferBySku then
            // decides what null means.
            object offer = context.modules.offers.getSrOfferBySku(self != null ? haxe.lang.Runtime.getField(self, "tempIapOffers", 606655835, true) : null, productId);
            if (offer != null)
            {
                // A matched offer must carry srData. What is returned is the result of
                // CopyObject.copyObjectDynamic on it.
                object srData = haxe.lang.Runtime.getField(offer, "srData", 1274356329, true);
                if (srData == null)
                {
                    throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:110: characters 31-50)");
                }
                return global::evtedor.core.CopyObject.copyObjectDynamic(srData);
            }
            
            object goldProduct = context.modules.payments.tryGetSrGoldProduct(productId);
            if (goldProduct == null)
            {
                return null;
            }
            
            // The gold-product path needs the player's srPaymentWallId and throws without it, even
            // though the product was found.
            string paymentWallId = self != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(self, "srPaymentWallId", 738365196, true)) : null;
            if (paymentWallId == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:113: characters 21-69)");
            }
            
            // Both numbers are read as doubles and cut to int before they are packed with the
            // payment wall id into the result; in the result they sit under the same field ids
            // used for totalReals and slotId.
            int slotId = (int)haxe.lang.Runtime.getField_f(goldProduct, "slotId", 1946687865, true);
            int totalReals = (int)haxe.lang.Runtime.getField_f(goldProduct, "totalReals", 1834720497, true);
            return new haxe.lang.DynamicObject(new int[]{906720133}, new object[]{paymentWallId}, new int[]{1834720497, 1946687865}, new double[]{totalReals, slotId});
        }
        
        
        public virtual int getLevel(int exp)
        {
            return context.modules.player.getLevel(exp);
        }
        
        
        public virtual int getExpertiseCards(int points)
        {
            return context.modules.player.playerQueries.getExpertiseCards(points);
        }
        
        
        /// <summary>
        /// Looks up a hero boost consumable count by id in self.heroBoostConsumables. A missing
        /// self, missing consumables object or unknown id gives 0, not an error.
        /// </summary>
        public virtual int getConsumableCount(string id)
        {
            object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            object consumables = self != null ? haxe.lang.Runtime.getField(self, "heroBoostConsumables", 758636583, true) : null;
            object count = consumables != null ? global::haxe.root.Reflect.field(consumables, id) : null;
            if (count != null)
            {
                return haxe.lang.Runtime.toInt(count);
            }
            return 0;
        }
        
        
        public virtual bool isAnyLotteryAvailable(double time)
        {
            return context.modules.eventLottery.isAnyLotteryAvailable(time);
        }
        
        
        public virtual string getCurrentLocation(string cellId)
        {
            return context.modules.map.getLocationId(cellId);
        }
        
        
        /// <summary>
        /// Formats the stored self.tzOffset with Utils.formatTimeZone. When there is no self or no
        /// offset, zero is formatted.
        /// </summary>
        public virtual string getTimeZone()
        {
            object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            object tzOffset = self != null ? haxe.lang.Runtime.getField(self, "tzOffset", 1357535673, true) : null;
            return Utils.formatTimeZone(tzOffset != null ? haxe.lang.Runtime.toDouble(tzOffset) : 0d);
        }
        
        
        /// <summary>
        /// Finds the start of the next local day in the same time base as time, which must be in
        /// milliseconds (86400000 per day). Example: time 90000000 and offset 3600000 give a local
        /// time of 93600000; subtracting its remainder 7200000 gives 86400000, and removing the
        /// offset gives 82800000. Adding 0.5 before the floor rounds that sum to a whole number,
        /// and one day added gives 169200000.
        /// </summary>
        public virtual double getNextDayStartTime(double time, double timeOffset)
        {
            return System.Math.Floor(time + timeOffset - (time + timeOffset) % 86400000.0 - timeOffset + 0.5) + 86400000.0;
        }
        
        
        public virtual int getPlayerResourceLimit(string resourceType)
        {
            return context.modules.player.getResourceLimit(resourceType);
        }
        
        
        public virtual double getHeroesResourceMultipliersByResType(string resourceType)
        {
            return context.modules.player.getHeroesResourceIncreaseMultiplier(resourceType);
        }
        
        
        public virtual int getPlayerResourceRate(string resourceType)
        {
            return context.modules.player.getResourceRate(resourceType);
        }
        
        
        /// <summary>
        /// Wraps the exchange module's price for the remaining time in an object whose only key is
        /// "real".
        /// </summary>
        public virtual object getSpeedUpCost(double remainTime, double duration, string type)
        {
            return global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", (object)context.modules.resourceExchange.exchangeTime(remainTime, duration, type));
        }
        
        
        /// <summary>
        /// Keeps only the total from the exchange module's cost breakdown and returns it under
        /// "real". The total is cut to int.
        /// </summary>
        public virtual object getResourcesCost(object cost, string type)
        {
            int total = (int)haxe.lang.Runtime.getField_f(context.modules.resourceExchange.getResourcesCost(cost, type), "total", 338842564, true);
            return global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", (object)total);
        }
        
        
        public virtual double getSquadHeroRelativeHealth(string squadId, string chainDefId)
        {
            return heroes.getSquadHeroRelativeHealth(squadId, chainDefId);
        }
        
        
        public virtual bool allNpcChainSquadsAreHealthy(string chainDefId)
        {
            return context.modules.npcChain.allSquadsIsHealthy(chainDefId);
        }
        
        
        /// <summary>
        /// Returns the clan war recruit as an object with a cost and a count. When the module's
        /// result has a refund, the cost is reduced with ResourceTools.sub; without one, the cost
        /// is returned as the module gave it.
        /// </summary>
        public virtual object calculateClanWarUnitRecruit(int attackId, int squadId, string unitId)
        {
            object recruit = context.modules.clan.calculateClanWarUnitRecruit(attackId, squadId, unitId);
            object cost = haxe.lang.Runtime.getField(recruit, "cost", 1103412813, true);
            object refund = haxe.lang.Runtime.getField(recruit, "refund", 2146215032, true);
            if (refund != null)
            {
                cost = ResourceTools.sub(cost, refund);
            }
            // The count is read as a double and cut to int before it goes into the result.
            int count = (int)haxe.lang.Runtime.getField_f(recruit, "count", 1248019663, true);
            return new haxe.lang.DynamicObject(new int[]{1103412813}, new object[]{cost}, new int[]{1248019663}, new double[]{count});
        }
        
        
        /// <summary>
        /// Finds the training ground among the placed map items by the string form of groundId, and
        /// throws when it is not there. Instant recruits return only the instant price under
        /// "real". Other recruits return a resource cost, reduced by the refund when the recruit
        /// type is a Change.
        /// </summary>
        public virtual object calculateUnitRecruitCost(int groundId, string unitDefId, bool instant)
        {
            object map = haxe.lang.Runtime.getField(context.storage.data, "map", 5442204, true);
            object items = map != null ? haxe.lang.Runtime.getField(map, "items", 1108126720, true) : null;
            object ground = items != null ? global::haxe.root.Reflect.field(items, global::haxe.root.Std.@string((object)groundId)) : null;
            if (ground == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:191: characters 22-69)");
            }
            
            object recruit = context.modules.units.calculateUnitRecruit(CastTools.to_TrainingGround(ground), unitDefId, instant);
            if (instant)
            {
                int instantCost = (int)haxe.lang.Runtime.getField_f(recruit, "instantCost", 1552172494, true);
                return global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", (object)instantCost);
            }
            
            // The "as" cast gives null for every recruit type other than RecruitType_Change, and
            // those fall through to the plain cost.
            global::evtedor.modules._UnitsModule.RecruitType_Change change = haxe.lang.Runtime.getField(recruit, "type", 1292432058, true) as global::evtedor.modules._UnitsModule.RecruitType_Change;
            if (change != null)
            {
                return ResourceTools.sub(haxe.lang.Runtime.getField(recruit, "cost", 1103412813, true), change.refund);
            }
            return haxe.lang.Runtime.getField(recruit, "cost", 1103412813, true);
        }
        
        
        public virtual int calculateSkipMissionStageCost(string missionType)
        {
            return context.modules.missions.calculateSkipCost(missionType);
        }
        
        
        public virtual int getAvailableContracts()
        {
            return context.modules.contracts.getAvailableContracts();
        }
        
        
        /// <summary>
        /// True when the remaining storage capacity for resType is below value. Example: 50
        /// remaining and value 60 gives true, while exactly 60 remaining gives false.
        /// </summary>
        public virtual bool isStorageFilledFor(string resType, int value)
        {
            return context.modules.player.getRemainStorageCapacity(resType) < value;
        }
        
        
        public virtual bool isPrimaryOwnedMap()
        {
            return context.modules.map.isPrimaryOwnedMap();
        }
        
        
        public virtual bool isCellLocked(string cellId)
        {
            return context.modules.globalMap.isCellLocked(cellId);
        }
        
        
        public virtual bool isCellBuyable(string cellId)
        {
            return context.modules.globalMap.isCellBuyable(cellId);
        }
        
        
        /// <summary>
        /// Reads map.mineLevel from storage, and gives 0 when there is no map or no stored level.
        /// </summary>
        public virtual int getMineLevel()
        {
            object map = haxe.lang.Runtime.getField(context.storage.data, "map", 5442204, true);
            object mineLevel = map != null ? haxe.lang.Runtime.getField(map, "mineLevel", 206537201, true) : null;
            if (mineLevel != null)
            {
                return haxe.lang.Runtime.toInt(mineLevel);
            }
            return 0;
        }
        
        
        public virtual double calculateSkillPower(string skillId, int fusionCounter, int effectIndex)
        {
            return context.modules.heroSkills.calculateSkillPower(skillId, fusionCounter, effectIndex);
        }
        
        
        public virtual double calculateSlotSkillPower(string skillId, int level, int effectIndex)
        {
            return context.modules.heroSkills.calculateSlotSkillPower(skillId, level, effectIndex);
        }
        
        
        public virtual int GeHeroSkillMaxLevel(string skillId, int effectIndex)
        {
            return context.modules.heroSkills.geHeroSkillMaxLevel(skillId, effectIndex);
        }
        
        
        public virtual object calculateHeroStats(string defId, int level, int fusionCounter, int expertiseLevel)
        {
            return heroes.calculateHeroStats(defId, level, fusionCounter, expertiseLevel);
        }
        
        
        /// <summary>
        /// Works out what filling a squad with unitId would cost. The squad from self.squads gives
        /// the training ground level, which the units module turns into a capacity. The unit's buy
        /// cost is taken at the player's research level for the unit and scaled by the capacity
        /// with ResourceTools.mul.
        /// </summary>
        public virtual object getUnitsHireCostAndCount(string unitId, int squadId)
        {
            object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            object squads = self != null ? haxe.lang.Runtime.getField(self, "squads", 1492251769, true) : null;
            object squad = squads != null ? global::haxe.root.Reflect.field(squads, global::haxe.root.Std.@string((object)squadId)) : null;
            if (squad == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:253: characters 27-95)");
            }
            // The stored training ground level is read as a double and cut to int.
            int trainingGroundLevel = (int)haxe.lang.Runtime.getField_f(squad, "trainingGroundLevel", 1854885251, true);
            
            object unitDef = context.defs._get(new global::haxe.root.Array(new object[]{"units", unitId}));
            if (unitDef == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:254: characters 23-61)");
            }
            
            int count = context.modules.units.calculateUnitCapacity(trainingGroundLevel, unitDef);
            global::haxe.root.Array levels = (global::haxe.root.Array)haxe.lang.Runtime.getField(unitDef, "levels", 609205871, true);
            // levels is indexed by the research level, so research level 0 uses levels[0]. The
            // research level must therefore be a valid index into the unit's levels array.
            object buyCost = haxe.lang.Runtime.getField(levels.__get(context.modules.research.queries.getUnitLevel(unitId)), "buyCost", 185780403, true);
            object cost = ResourceTools.mul(buyCost, count);
            // The result carries the scaled cost and the count under the same field ids that
            // calculateClanWarUnitRecruit uses.
            return new haxe.lang.DynamicObject(new int[]{1103412813}, new object[]{cost}, new int[]{1248019663}, new double[]{count});
        }
        
        
        public virtual int getHeroSlotsCount(int heroFusionCounter)
        {
            return heroes.getHeroSlotsCount(heroFusionCounter);
        }
        
        
        public virtual int getOpenSlotsCount(int expertiseLevel)
        {
            return context.modules.heroAbilities.getOpenSlotsCount(expertiseLevel);
        }
        
        
        public virtual string getBonusForAbility(string id)
        {
            return context.modules.heroAbilities.getBonusForAbility(id);
        }
        
        
        /// <summary>
        /// Throws when no bonus definition exists for bonusId. Otherwise the definition object
        /// itself, not its id, is passed to the abilities module.
        /// </summary>
        public virtual global::haxe.root.Array getAbilitiesForBonus(string bonusId, int rank)
        {
            object bonusDef = context.defs._get(new global::haxe.root.Array(new object[]{"heroAbilitySetBonuses", bonusId}));
            if (bonusDef == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:276: characters 54-109)");
            }
            return context.modules.heroAbilities.getAbilitiesForBonus(bonusDef, rank);
        }
        
        
        public virtual global::haxe.root.Array getHeroAbilityEffects(int heroId)
        {
            return context.modules.heroAbilities.getHeroAbilityEffects(heroId);
        }
        
        
        public virtual global::haxe.root.Array getHeroAbilitySetBonuses(int heroId)
        {
            return context.modules.heroAbilities.getHeroAbilitySetBonuses(heroId);
        }
        
        
        /// <summary>
        /// Turns parallel arrays of ability ids and levels into slot objects keyed by index and
        /// asks the abilities module for the set bonuses they make. Arrays of different lengths
        /// throw. A null id leaves its index out, so ["a", null, "b"] with levels [2, 0, 3] gives
        /// slots "0" and "2", and level 0 is never read.
        /// </summary>
        public virtual global::haxe.root.Array getAbilitySetBonuses(global::haxe.root.Array abilities, global::haxe.root.Array levels)
        {
            object slots = new haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);
            if (abilities.length != levels.length)
            {
                throw haxe.lang.HaxeException.wrap("Invalid input parameters");
            }
            
            int abilitiesCount = abilities.length;
            for (int i = 0; i < abilitiesCount; i++)
            {
                string abilityId = haxe.lang.Runtime.toString(abilities.__get(i));
                if (abilityId == null)
                {
                    continue;
                }
                
                // Each non-null ability must have an abilityType in its card definition; one
                // without it throws and stops the whole call.
                string abilityType = haxe.lang.Runtime.toString(context.defs._get(new global::haxe.root.Array(new object[]{"heroAbilityCards", abilityId, "abilityType"})));
                if (abilityType == null)
                {
                    throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:297: characters 23-80)");
                }
                
                int level = haxe.lang.Runtime.toInt(levels.__get(i));
                object card = new haxe.lang.DynamicObject(new int[]{23515}, new object[]{abilityId}, new int[]{1919096196}, new double[]{level});
                // Each slot is marked "Filled", holds the card made from the ability id and its
                // level, and records the ability type under the same field id used for type
                // elsewhere.
                object slot = new haxe.lang.DynamicObject(new int[]{67859985, 761356714, 1292432058}, new object[]{"Filled", card, abilityType}, new int[0], new double[0]);
                global::haxe.root.Reflect.setField(slots, global::haxe.root.Std.@string((object)i), slot);
            }
            
            return context.modules.heroAbilities.getAbilitySetBonuses(slots);
        }
        
        
        /// <summary>
        /// Searches the hero fuse table, starting at the current fusion counter, for the first fuse
        /// level with more skill slots than currentSlots. With skillSlots [1, 1, 2, 3], counter 1
        /// and 1 current slot, index 1 fails and index 2 is returned. Returns null when no later
        /// level has more slots.
        /// </summary>
        public virtual object tryGetNextHeroSlotFusionCounter(int heroFusionCounter, int currentSlots)
        {
            global::haxe.root.Array fuses = (global::haxe.root.Array)context.defs._get(new global::haxe.root.Array(new object[]{"heroFuses"}));
            int fusesCount = fuses.length;
            for (int i = heroFusionCounter; i < fusesCount; i++)
            {
                if ((int)haxe.lang.Runtime.getField_f(fuses.__get(i), "skillSlots", 1302228324, true) > currentSlots)
                {
                    return i;
                }
            }
            return null;
        }
        
        
        /// <summary>
        /// Builds the reward for an open global map cell. The stored battle reward first goes
        /// through calculateRewardWithBonus. The league bonus is then applied for player map cells
        /// that are not mines, and informers are added last. The cell must be open and have a
        /// definition, and both are required even when the cell has no reward.
        /// </summary>
        public virtual object calculateCellRewardWithBonus(string cellId, double time)
        {
            object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            object globalMap = self != null ? haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
            object openCells = globalMap != null ? haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
            object cell = openCells != null ? global::haxe.root.Reflect.field(openCells, cellId) : null;
            if (cell == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:319: characters 27-87)");
            }
            
            object reward = calculateRewardWithBonus(haxe.lang.Runtime.getField(cell, "battleReward", 2141130439, true));
            
            object cellDef = context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
            if (cellDef == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:321: characters 23-71)");
            }
            
            // All three conditions must hold for the league bonus: there is a reward, the cell has
            // a playerMapId, and the cell's definition type is not "mine".
            if (reward != null
                && haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(cell, "playerMapId", 167693942, true)) != null
                && haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) != "mine")
            {
                object resources = haxe.lang.Runtime.getField(reward, "resources", 967890917, true);
                if (resources != null)
                {
                    // Replaces the resources on the reward from calculateRewardWithBonus, so the
                    // league bonus is applied on top of the general reward bonus.
                    haxe.lang.Runtime.setField(reward, "resources", 967890917, context.modules.battle.applyLeagueResourceRewardBonus(resources));
                }
            }
            
            // The informers module gets the reward even when it is null and decides the final
            // value.
            reward = context.modules.informers.tryAddInformersToBattleReward(cellId, time, reward);
            return reward;
        }
        
        
        /// <summary>
        /// Applies the reward bonus to a stored battle report found by the string form of its id. A
        /// missing report throws.
        /// </summary>
        public virtual object calculateBattleReportRewardWithBonus(int battleReportId)
        {
            object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            object battleReports = self != null ? haxe.lang.Runtime.getField(self, "battleReports", 755030759, true) : null;
            object report = battleReports != null ? global::haxe.root.Reflect.field(battleReports, global::haxe.root.Std.@string((object)battleReportId)) : null;
            if (report == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:329: characters 22-84)");
            }
            return calculateRewardWithBonus(haxe.lang.Runtime.getField(report, "battleReward", 2141130439, true));
        }
        
        
        public virtual object calculateClanWarFirstPeriodRewardWithBonus(int districtId)
        {
            return calculateRewardWithBonus(context.modules.clanWarFirstPeriod.getCurrentDistrictReward(districtId));
        }
        
        
        /// <summary>
        /// Shared by the cell, battle report and clan war helpers. A null reward gives null.
        /// Otherwise the reward comes from CopyObject.copyObjectDynamic, and its resources, if
        /// present, are replaced with the battle module's bonus-adjusted resources. A reward
        /// without resources is returned without a bonus.
        /// </summary>
        public virtual object calculateRewardWithBonus(object battleReward)
        {
            if (battleReward == null)
            {
                return null;
            }
            
            object reward = global::evtedor.core.CopyObject.copyObjectDynamic(battleReward);
            object resources = haxe.lang.Runtime.getField(reward, "resources", 967890917, true);
            if (resources != null)
            {
                haxe.lang.Runtime.setField(reward, "resources", 967890917, context.modules.battle.calculateRewardResourceWithBonus(resources));
            }
            return reward;
        }
        
        
        /// <summary>
        /// Gives the "bucks" part of the tribute rate for zonesCount zones, or 0 when the rate has
        /// no such field.
        /// </summary>
        public virtual int getZonesTributeRate(int zonesCount)
        {
            object rate = context.modules.globalMap.getZonesTributeRate(zonesCount);
            if (global::haxe.root.Reflect.hasField(rate, "bucks"))
            {
                return haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(rate, "bucks"));
            }
            return 0;
        }
        
        
        public virtual double getLastTributeTime(string cellId)
        {
            return context.modules.globalMap.getLastTributeTime(cellId);
        }
        
        
        /// <summary>
        /// Needs the player's open global map cells and throws when there is no self, no global map
        /// or no openCells. The tribute calculation itself is left to the global map module.
        /// </summary>
        public virtual object getZoneTribute(double commandTime)
        {
            object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            object globalMap = self != null ? haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
            object openCells = globalMap != null ? haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
            if (openCells == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:355: characters 25-77)");
            }
            return context.modules.globalMap.getZoneTribute(openCells, commandTime);
        }
        
        
        public virtual int getResTributeRate(string type)
        {
            return context.modules.globalMap.getResTributeRate(type);
        }
        
        
        /// <summary>
        /// Follows the same lookup rules as getZoneTribute, and also passes the resource type on to
        /// the mines calculation.
        /// </summary>
        public virtual object getMinesTribute(string resType, double commandTime)
        {
            object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            object globalMap = self != null ? haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
            object openCells = globalMap != null ? haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
            if (openCells == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:364: characters 25-77)");
            }
            return context.modules.globalMap.getMinesTribute(openCells, resType, commandTime);
        }
        
        
        public virtual object calculateHeroBoost(int heroId, object consumables, global::haxe.root.Array heroes)
        {
            return context.modules.heroBoost.calculateHeroBoost(heroId, consumables, heroes);
        }
        
        
        public virtual int calculateHeroSacrificeExp(int donorHeroId, int acceptorHeroId)
        {
            return context.modules.heroBoost.calculateHeroSacrificeExp(donorHeroId, acceptorHeroId);
        }
        
        
        public virtual double getFirstActiveBuffOfTypeTimeLeft(string buffType, double time)
        {
            return context.modules.buffs.getFirstActiveBuffOfTypeTimeLeft(buffType, time);
        }
        
        
        /// <summary>
        /// A buff counts as active only while its remaining time is above zero. A zero or negative
        /// result from the buffs module means inactive.
        /// </summary>
        public virtual bool isBuffOfTypeActive(string buffType, double time)
        {
            return context.modules.buffs.getFirstActiveBuffOfTypeTimeLeft(buffType, time) > 0d;
        }
        
        
        /// <summary>
        /// The three upgrade cost helpers pass false as the research module's last argument, so
        /// every one of them uses the same mode.
        /// </summary>
        public virtual object getUnitUpgradeCost(string unitId, int level)
        {
            return context.modules.research.getUpgradeUnitCost(unitId, level, false);
        }
        
        
        public virtual object getMineUpgradeCost(string mineId, int level)
        {
            return context.modules.research.getUpgradeMineCost(mineId, level, false);
        }
        
        
        public virtual object getActionUpgradeCost(string actionId, int level)
        {
            return context.modules.research.getUpgradeActionCost(actionId, level, false);
        }
        
        
        public virtual object getFirstActiveSaleBySlot(string slot, double time)
        {
            return context.modules.sales.getFirstActiveSaleBySlot(slot, time);
        }
        
        
        public virtual object getFirstSaleBySlot(string slot)
        {
            return context.modules.sales.getFirstSaleBySlot(slot);
        }
        
        
        public virtual object getActiveChestSale(string chestId, double time)
        {
            return context.modules.sales.getActiveChestSale(chestId, time);
        }
        
        
        public virtual object getActiveIapSaleType(double time)
        {
            return context.modules.sales.getActiveIapSaleType(time);
        }
        
        
        public virtual object getHeroesMultipliers()
        {
            return context.modules.battle.getHeroesMultipliers();
        }
        
        
        /// <summary>
        /// Builds a client result for adding hero parts of defId. The hero id is the last one the
        /// heroes queries report for that definition, or null when they return a negative id. The
        /// result also carries defId, the amount, and a client data object with the addedHero flag.
        /// </summary>
        public virtual object GetFakeAddHeroPartsClientResult(string defId, int amount, bool addedHero)
        {
            int heroId = heroes.getLastHeroIdByDefId(defId);
            object clientData = new haxe.lang.DynamicObject(new int[]{697407706}, new object[]{addedHero}, new int[0], new double[0]);
            return new haxe.lang.DynamicObject(new int[]{138734197, 142895325, 1461859584}, new object[]{heroId < 0 ? null : (object)heroId, clientData, defId}, new int[]{1426264536}, new double[]{amount});
        }
        
        
        /// <summary>
        /// Keeps the active offers whose type is exactly "global". getActiveLocalOffers keeps the
        /// rest, so the two lists never share an offer and together hold all of them.
        /// </summary>
        public virtual global::haxe.root.Array getActiveGlobalOffers(double time)
        {
            global::haxe.root.Array offers = getActiveOffers(time);
            global::haxe.root.Array result = new global::haxe.root.Array();
            for (int i = 0; i < offers.length; i++)
            {
                object offer = offers.__get(i);
                if (haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(offer, "type", 1292432058, true)) == "global")
                {
                    result.push(offer);
                }
            }
            return result;
        }
        
        
        /// <summary>
        /// An offer with no type, or any type other than "global", counts as local.
        /// </summary>
        public virtual global::haxe.root.Array getActiveLocalOffers(double time)
        {
            global::haxe.root.Array offers = getActiveOffers(time);
            global::haxe.root.Array result = new global::haxe.root.Array();
            for (int i = 0; i < offers.length; i++)
            {
                object offer = offers.__get(i);
                if (haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(offer, "type", 1292432058, true)) != "global")
                {
                    result.push(offer);
                }
            }
            return result;
        }
        
        
        /// <summary>
        /// Both offer filters call this virtual method, so overriding it changes the global and
        /// local lists too.
        /// </summary>
        public virtual global::haxe.root.Array getActiveOffers(double time)
        {
            return context.modules.offers.getActiveOffers(time);
        }
        
        
        /// <summary>
        /// Available once time has reached the free chest time, including at exactly that time.
        /// </summary>
        public virtual bool isFreeChestAvailable(double time)
        {
            return time >= context.modules.chests.getFreeChestTime();
        }
        
        
        public virtual double getFreeChestTime()
        {
            return context.modules.chests.getFreeChestTime();
        }
        
        
        public virtual string getFreeChestId()
        {
            return context.modules.chests.getFreeChestId();
        }
        
        
        public virtual bool canOpenChest(string chestId)
        {
            return context.modules.chests.canOpenChest(chestId);
        }
        
        
        public virtual object getRegularChestReward(int id)
        {
            return context.modules.chests.getRewardDef(id);
        }
        
        
        public virtual double getNextGlobalUpdateTime(double time)
        {
            global::evtedor.modules.TimeZoneModule timeZone = context.modules.timeZone;
            object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            object tzOffset = self != null ? haxe.lang.Runtime.getField(self, "tzOffset", 1357535673, true) : null;
            double offset = tzOffset != null ? haxe.lang.Runtime.toDouble(tzOffset) : 0d;
            double updateOffset = haxe.lang.Runtime.toDouble(timeZone.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "globalUpdateTimeOffset"})));
            return System.Math.Floor(time + offset - (time + offset) % 86400000.0 - offset + 0.5) + 86400000.0 + updateOffset;
        }
        
        
        /// <summary>
        /// Returns the cellId of the global map cell linked to mapId, or null when the global map
        /// module finds no such cell.
        /// </summary>
        public virtual string getCellIdByMapId(string mapId)
        {
            object cell = context.modules.globalMap.getCellByMapId(mapId);
            if (cell != null)
            {
                return haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(cell, "cellId", 75664925, true));
            }
            return null;
        }
        
        
        public virtual object chooseAdvice()
        {
            return context.modules.advices.chooseAdvice();
        }
        
        
        /// <summary>
        /// adviceId is an index into the "advices" definition array, not a key. The condition holds
        /// only when checkCondition returns its first enum constructor (index 0).
        /// </summary>
        public virtual bool checkAdviceCondition(int adviceId, string data)
        {
            object advice = ((global::haxe.root.Array)context.defs._get(new global::haxe.root.Array(new object[]{"advices"}))).__get(adviceId);
            return context.modules.advices.checkCondition(haxe.lang.Runtime.getField(advice, "condition", 2083776923, true), data)._hx_index == 0;
        }
        
        
        /// <summary>
        /// Uses the same index lookup as checkAdviceCondition, on the same advice's condition.
        /// </summary>
        public virtual bool adviceConditionRequiresPrimaryMap(int adviceId)
        {
            object advice = ((global::haxe.root.Array)context.defs._get(new global::haxe.root.Array(new object[]{"advices"}))).__get(adviceId);
            return context.modules.advices.conditionRequiresPrimaryMap(haxe.lang.Runtime.getField(advice, "condition", 2083776923, true));
        }
        
        
        /// <summary>
        /// Reports a hero's level cap. A hero whose level is the last index of heroBoostLevels gets
        /// a true flag with its current level. Any other hero gets a false flag with the maximum
        /// level the heroes queries give for its fusion counter. The hero must exist in
        /// self.heroes.
        /// </summary>
        public virtual object getMaxHeroLevel(int heroId)
        {
            object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            object heroesById = self != null ? haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null;
            object hero = heroesById != null ? global::haxe.root.Reflect.field(heroesById, global::haxe.root.Std.@string((object)heroId)) : null;
            if (hero == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:495: characters 20-67)");
            }
            
            global::haxe.root.Array boostLevels = (global::haxe.root.Array)context.defs._get(new global::haxe.root.Array(new object[]{"heroBoostLevels"}));
            int level = (int)haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true);
            // With 10 boost levels, a hero at level 9 is at the top of the table and takes this
            // branch.
            if (level == boostLevels.length - 1)
            {
                return new haxe.lang.DynamicObject(new int[]{478177344}, new object[]{true}, new int[]{1919096196}, new double[]{level});
            }
            
            int maxLevel = context.modules.heroes.queries.getMaxHeroLevel((int)haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true));
            return new haxe.lang.DynamicObject(new int[]{478177344}, new object[]{false}, new int[]{1919096196}, new double[]{maxLevel});
        }
        
        
        public virtual int getWinRating(string cellId)
        {
            return context.modules.battle.getWinRating(cellId);
        }
        
        
        public virtual bool isAdAvailable(string adConentId, double time)
        {
            return context.modules.ads.isAvailable(adConentId, time);
        }
        
        
        /// <summary>
        /// True as soon as preprocessedPrizes exists on the current rewarded video rewards, even
        /// when the array is empty. Any missing link in the chain gives false.
        /// </summary>
        public virtual bool isFyberBoatRewardGenerated()
        {
            object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            object videoData = self != null ? haxe.lang.Runtime.getField(self, "rewardedVideoData", 679231703, true) : null;
            object currentRewards = videoData != null ? haxe.lang.Runtime.getField(videoData, "currentRewards", 961698539, true) : null;
            global::haxe.root.Array prizes = currentRewards != null ? (global::haxe.root.Array)haxe.lang.Runtime.getField(currentRewards, "preprocessedPrizes", 771630092, true) : null;
            return prizes != null;
        }
        
        
        /// <summary>
        /// Checks only that preprocessedPrizesReadyForClaim exists, not what it holds.
        /// </summary>
        public virtual bool isFyberBoatRewardReadyToClaim()
        {
            object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            object videoData = self != null ? haxe.lang.Runtime.getField(self, "rewardedVideoData", 679231703, true) : null;
            object readyPrizes = videoData != null ? haxe.lang.Runtime.getField(videoData, "preprocessedPrizesReadyForClaim", 1955627914, true) : null;
            return readyPrizes != null;
        }
        
        
        public virtual double getTimespanOfAdSpeedup()
        {
            return context.modules.ads.getTimespanOfAdSpeedup();
        }
        
        
        public virtual bool canReceiveBattleRewardBonus(string adConentId)
        {
            return context.modules.ads.canReceiveBattleRewardBonus(adConentId);
        }
        
        
        public virtual double adWaitTimeLeft(string adContentId, double time)
        {
            return context.modules.ads.adWaitTimeLeft(adContentId, time);
        }
        
        
        public virtual string getLastCapturedCell(string cellType)
        {
            return context.modules.globalMap.getLastCapturedCell(cellType);
        }
        
        
        public virtual string getFirstPlayerEnemyBaseCellId()
        {
            return context.modules.globalMap.getFirstPlayerEnemyBaseCellId();
        }
        
        
        public virtual global::haxe.root.Array getPreprocessedPrizePack()
        {
            return context.modules.prizes.getPreprocessedPrizePack();
        }
        
        
        public virtual global::haxe.root.Array getAllChestRewards(string chestId)
        {
            return context.modules.chests.getAllChestRewards(chestId);
        }
        
        
        /// <summary>
        /// Reads clanDonateExp from the player data through the player module's own context and
        /// converts it to a level. Missing data counts as 0 exp.
        /// </summary>
        public virtual int getClanDonateLevel()
        {
            global::evtedor.modules.PlayerModule playerModule = context.modules.player;
            object self = haxe.lang.Runtime.getField(playerModule.context.storage.data, "self", 1280347020, true);
            object playerData = self != null ? haxe.lang.Runtime.getField(self, "player", 934865761, true) : null;
            object donateExp = playerData != null ? haxe.lang.Runtime.getField(playerData, "clanDonateExp", 868347832, true) : null;
            return playerModule.clanDonateExpToLevel(donateExp != null ? haxe.lang.Runtime.toInt(donateExp) : 0);
        }
        
        
        /// <summary>
        /// The highest valid index into clanDonateLevels. An empty table gives -1.
        /// </summary>
        public virtual int getMaxClanDonateLevel()
        {
            return ((global::haxe.root.Array)context.defs._get(new global::haxe.root.Array(new object[]{"clanDonateLevels"}))).length - 1;
        }
        
        
        /// <summary>
        /// The five def id getters below return fixed ids and do not look at the definitions.
        /// </summary>
        public virtual string getClanConsumableDefId()
        {
            return "clanwarconsumable";
        }
        
        
        public virtual string getExpertiseCardDefId()
        {
            return "expertiseCard";
        }
        
        
        public virtual string getLotteryTokenDefId()
        {
            return "lotteryToken";
        }
        
        
        public virtual string getClanHhConsumableDefId()
        {
            return "clanHhConsumable";
        }
        
        
        public virtual string getAbilityDiceDefId()
        {
            return "abilityDice";
        }
        
        
        public virtual int clanDonateExpToLevel(int exp)
        {
            return context.modules.player.clanDonateExpToLevel(exp);
        }
        
        
        /// <summary>
        /// Follows the same lookup as getClanDonateLevel, but returns the level definition instead
        /// of its number.
        /// </summary>
        public virtual object getClanDonateLevelDef()
        {
            global::evtedor.modules.PlayerModule playerModule = context.modules.player;
            object self = haxe.lang.Runtime.getField(playerModule.context.storage.data, "self", 1280347020, true);
            object playerData = self != null ? haxe.lang.Runtime.getField(self, "player", 934865761, true) : null;
            object donateExp = playerData != null ? haxe.lang.Runtime.getField(playerData, "clanDonateExp", 868347832, true) : null;
            return playerModule.clanDonateExpToLevelDef(donateExp != null ? haxe.lang.Runtime.toInt(donateExp) : 0);
        }
        
        
        public virtual object getClanDonateNextLevelDef()
        {
            return context.modules.player.getClanDonateNextLevelDef();
        }
        
        
        public virtual int clanDonateResourcesToExp(object resources)
        {
            return context.modules.player.clanDonateResourcesToExp(resources);
        }
        
        
        /// <summary>
        /// No third argument is passed to isPackAvailable; it always gets null.
        /// </summary>
        public virtual bool isClanPerkPackAvailable(string treeId, string packId)
        {
            return context.modules.clanPerks.isPackAvailable(treeId, packId, null);
        }
        
        
        public virtual global::haxe.root.Array getAvailableFreeDailyRewards()
        {
            return context.modules.dailyRewardsChain.getAvailableRewards();
        }
        
        
        public virtual object getClanPerkGrade(string treeId, string packId, int gradeIndex)
        {
            return context.modules.clanPerks.getGrade(treeId, packId, gradeIndex);
        }
        
        
        public virtual int getClanLevel(int exp)
        {
            return context.modules.clan.getLevel(exp);
        }
        
        
        public virtual int getAttacksCountPerWar()
        {
            return context.modules.clan.getAttacksCountPerWar();
        }
        
        
        public virtual int calcPointsForCarrierDamage(int initialHqHpPercent, int resultingHqHpPercent)
        {
            return context.modules.battle.calcPointsForCarrierDamage(initialHqHpPercent, resultingHqHpPercent);
        }
        
        
        public virtual double getTimeForNextDailyStreakCountDay(double curTime)
        {
            return context.modules.dailyRewardsChain.getTimeForNextStreakCountDay(curTime);
        }
        
        
        public virtual int getDaysForNextDailyReward()
        {
            return context.modules.dailyRewardsChain.getDaysForNextReward();
        }
        
        
        /// <summary>
        /// Writes self and map as JSON under a "state" object, in the form {"state": {"self": ...,
        /// "map": ...}}. Self is required and printed before map is looked up, and a missing map
        /// then throws. The map part starts on a new line.
        /// </summary>
        public virtual string getSerializedState()
        {
            object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            if (self == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:631: characters 47-79)");
            }
            string selfJson = haxe.format.JsonPrinter.print(self, null, null);
            
            object map = haxe.lang.Runtime.getField(context.storage.data, "map", 5442204, true);
            if (map == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:632: characters 46-77)");
            }
            
            return "{\"state\": {\"self\":" + selfJson + ",\n\"map\":" + haxe.format.JsonPrinter.print(map, null, null) + "}}";
        }
        
        
        /// <summary>
        /// Returns the current battle's actions in the haxe Serializer format, not as JSON. It
        /// throws when there is no current battle or it has no actions.
        /// </summary>
        public virtual string getDebugBattleActions()
        {
            object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            object currentBattle = self != null ? haxe.lang.Runtime.getField(self, "currentBattle", 960054865, true) : null;
            global::haxe.root.Array actions = currentBattle != null ? (global::haxe.root.Array)haxe.lang.Runtime.getField(currentBattle, "actions", 1731068925, true) : null;
            if (actions == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:636: characters 36-90)");
            }
            return haxe.Serializer.run(actions);
        }
        
        
        public virtual bool isSubscriptionRewardAvailable(double time)
        {
            return context.modules.offers.isSubscriptionRewardAvailable(time);
        }
        
        
        /// <summary>
        /// Reads tutorialStagesDone through the tutorial module's own context. An unknown tutorId
        /// or missing data gives false.
        /// </summary>
        public virtual bool isTutorDone(string tutorId)
        {
            object self = haxe.lang.Runtime.getField(context.modules.tutorial.context.storage.data, "self", 1280347020, true);
            object stagesDone = self != null ? haxe.lang.Runtime.getField(self, "tutorialStagesDone", 961821781, true) : null;
            object done = stagesDone != null ? global::haxe.root.Reflect.field(stagesDone, tutorId) : null;
            if (done != null)
            {
                return haxe.lang.Runtime.toBool(done);
            }
            return false;
        }
        
        
        /// <summary>
        /// Lists the mutator ids that target unitId and are still running. self.unitMutators maps
        /// each id to an end time, and a mutator whose end time is at or before time is skipped.
        /// Example: with m1 ending at 1000 and m2 at 5000, time 2000 checks only m2. Returns an
        /// empty array when there are no mutators.
        /// </summary>
        public virtual global::haxe.root.Array getActiveUnitMutator(double time, string unitId)
        {
            global::haxe.root.Array result = new global::haxe.root.Array(new object[0]);
            object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            object mutators = self != null ? haxe.lang.Runtime.getField(self, "unitMutators", 499058165, true) : null;
            if (mutators != null)
            {
                global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(mutators);
                for (int i = 0; i < keys.length; i++)
                {
                    string mutatorId = haxe.lang.Runtime.toString(keys.__get(i));
                    if (time >= haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(mutators, mutatorId)))
                    {
                        continue;
                    }
                    
                    // Only mutators still running are looked up, so a definition without unitId
                    // throws only while its mutator is active.
                    string mutatorUnitId = haxe.lang.Runtime.toString(context.defs._get(new global::haxe.root.Array(new object[]{"unitMutators", mutatorId, "unitId"})));
                    if (mutatorUnitId == null)
                    {
                        throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/Queries.hx:653: characters 37-92)");
                    }
                    
                    if (mutatorUnitId == unitId)
                    {
                        result.push(mutatorId);
                    }
                }
            }
            return result;
        }
        
        
        public virtual int getPeriodNumber(double time, double userOffset, double eventOffset, double period)
        {
            return context.modules.timeZone.getPeriodNumber(time, userOffset, eventOffset, period);
        }
        
        
        public virtual double getPeriodStartTime(int periodNum, double userOffset, double eventOffset, double period)
        {
            return context.modules.timeZone.getPeriodStartTime(periodNum, userOffset, eventOffset, period);
        }
        
        
        public virtual int getMarketTypeLimit(string marketType)
        {
            return context.modules.mapStorage.getMarketTypeLimit(marketType);
        }
        
        
        public virtual int getUnitResearchLevel(string defId)
        {
            return research.getUnitLevel(defId);
        }
        
        
        public virtual int getActionResearchLevel(string defId)
        {
            return research.getActionLevel(defId);
        }
        
        
        public virtual int getMineResearchLevel(string defId)
        {
            return research.getMineLevel(defId);
        }
        
        
        public virtual int getMapItemLimit(string defType)
        {
            return context.modules.mapStorage.getMapItemLimit(defType);
        }
        
        
        public virtual int getMapItemsCount(string defType)
        {
            return context.modules.mapStorage.getMapItemsCount(defType);
        }
        
        
        public virtual bool checkBaseSkinAvailable(string baseSkinId)
        {
            return context.modules.baseSkins.checkBaseSkinAvailable(baseSkinId);
        }
        
        
        /// <summary>
        /// Returns only the canStart flag and drops whatever else the battle module's check
        /// reports.
        /// </summary>
        public virtual bool canStartCellBattle(double time, string cellId, bool spendReal)
        {
            object check = context.modules.battle.canStartCellBattle(time, cellId, spendReal);
            return haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(check, "canStart", 1923003954, true));
        }
        
        
        /// <summary>
        /// True when the tutorial item from the helper closure is still "idle" and at least one
        /// hero definition with a rareReceipt has a restriction that is currently met. A tutorial
        /// item in any other state returns false before any hero is checked.
        /// </summary>
        public virtual bool canStartHeroCraftTutorial()
        {
            object tutorialItem = new Queries_canStartHeroCraftTutorial_704__Fun(this).__hx_invoke0_o();
            object tutorialState = haxe.lang.Runtime.getField(tutorialItem, "state", 67859985, true);
            if (haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(tutorialState, "stateId", 912399436, true)) != "idle")
            {
                return false;
            }
            
            // The method returns as soon as this flag becomes true, so it is false at the start of
            // every later check, and heroes without a rareReceipt or restriction leave it false.
            bool restrictionsMet = false;
            object heroDefs = context.defs._get(new global::haxe.root.Array(new object[]{"heroes"}));
            global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroDefs);
            for (int i = 0; i < keys.length; i++)
            {
                object heroDef = global::haxe.root.Reflect.field(heroDefs, haxe.lang.Runtime.toString(keys.__get(i)));
                if (haxe.lang.Runtime.getField(heroDef, "rareReceipt", 928283574, true) != null)
                {
                    object restriction = haxe.lang.Runtime.getField(heroDef, "restriction", 996864012, true);
                    if (restriction != null)
                    {
                        restrictionsMet = context.modules.restrictions.areRestrictionsMet(restriction);
                        // Gives haxe.Log.trace the method name, class and file for the log line
                        // that records each restriction and its result.
                        object posInfos = new haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"canStartHeroCraftTutorial", "evtedor.client.Queries", "Queries.hx"}, new int[]{1981972957}, new double[]{725d});
                        haxe.Log.trace.__hx_invoke2_o(0d, global::haxe.root.Std.@string(restriction) + " " + global::haxe.root.Std.@string((object)restrictionsMet), 0d, posInfos);
                    }
                }
                
                if (restrictionsMet)
                {
                    return true;
                }
            }
            return false;
        }
        
        
        public virtual bool isInformersEventActive(double time)
        {
            return context.modules.informers.isEventActive(time);
        }
        
        
        public virtual bool isInformersEventAvailable(double time)
        {
            return context.modules.informers.isEventAvailable(time);
        }
        
        
        public virtual bool canGetInformersOnCell(string cellId, double time)
        {
            return context.modules.informers.canGetInformersOnCell(cellId, time);
        }
        
        
        /// <summary>
        /// Gives false while the informers event is not active. During the event the result is
        /// whatever isMaxInformers returns.
        /// </summary>
        public virtual bool canSpawnInformersBase(double time)
        {
            if (context.modules.informers.isEventActive(time))
            {
                return context.modules.informers.isMaxInformers();
            }
            return false;
        }
        
        
        public virtual int getClanHeadhuntingBasePoints(int baseIndex, int basesCount)
        {
            return context.modules.clanHeadhunting.getBasePoints(baseIndex, basesCount);
        }
        
        
        public virtual int getCurrentClanHeadhuntingMilestoneResetsCount(double startTime, double currentTime)
        {
            return context.modules.clanHeadhunting.getCurrentMilestoneResetsCount(startTime, currentTime);
        }
        
        
        /// <summary>
        /// Root of every lookup: storage data, definitions and modules are all reached through it.
        /// </summary>
        public global::evtedor.Context context;
        
        /// <summary>
        /// The module query objects below are cached from context.modules by the constructor.
        /// Methods here use heroes and research directly, while other methods reach some modules
        /// through context.modules instead.
        /// </summary>
        public evtedor.modules.maplayouts.MapLayoutQuerires mapLayout;
        
        public evtedor.modules.npcChains.NpcChainQueries npcChain;
        
        public evtedor.modules.heroes.HeroesQueries heroes;
        
        public evtedor.modules.research.ResearchQueries research;
        
        public evtedor.modules.perks.PerksQueries perks;
        
        public evtedor.modules.player.PlayerQueries player;
    }
}
