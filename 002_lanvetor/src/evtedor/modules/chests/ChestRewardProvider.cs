/*
 * Chooses the rewards a chest grants and keeps the per-player state that drives the choice.
 * getChestRewards reads the chest definition from defs and branches on the mode named by the first
 * field of its rewardLogic: a league-weighted pick, one draw per urn, or draws from a sequence of
 * urns that are used up and then refilled or advanced. Urn usage counts and per-chest random seeds
 * are kept in storage under self.chestUrns and self.chestRandomSeeds, so results depend on earlier
 * calls for the same chest. Category validity combines limited-time overrides with restriction
 * checks on referenced definitions, and small function objects carry weights into the weighted
 * random picks.
 */
using Runtime = haxe.lang.Runtime;
using Reflect = haxe.root.Reflect;
using Std = haxe.root.Std;
using HxArray = haxe.root.Array;
using DynamicObjectImpl = haxe.root._DynamicObject.DynamicObject_Impl_;

namespace evtedor.modules.chests
{
    /// <summary>
    /// Reads definitions from defs, reads and writes player state in storage, and asks restrictions
    /// whether a referenced definition is currently allowed.
    /// </summary>
    public class ChestRewardProvider : haxe.lang.HxObject
    {
        /// <summary>
        /// Definition store queried by path arrays such as ["chests", chestId] or ["heroes",
        /// defId].
        /// </summary>
        public evtedor.core.DefStorage defs;
        /// <summary>
        /// Player data; this class reads it through storage.data and changes it only through _set
        /// with a path array, which is how urn usage and random seeds are persisted.
        /// </summary>
        public evtedor.core.DataStorage storage;
        /// <summary>
        /// Consulted only when a referenced definition carries a restriction field.
        /// </summary>
        public RestrictionsModule restrictions;

        /// <summary>
        /// Leaves all three fields null; they have to be assigned, for example through
        /// __hx_setField, before any reward method runs, since those methods dereference them.
        /// </summary>
        public ChestRewardProvider(haxe.lang.EmptyObject empty)
        {
        }

        /// <summary>
        /// Delegates to the static initializer, which only assigns the three fields; nothing is
        /// read from storage or defs at construction.
        /// </summary>
        public ChestRewardProvider(evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, RestrictionsModule restrictions)
        {
            __hx_ctor_evtedor_modules_chests_ChestRewardProvider(this, storage, defs, restrictions);
        }

        protected static void __hx_ctor_evtedor_modules_chests_ChestRewardProvider(ChestRewardProvider self, evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, RestrictionsModule restrictions)
        {
            self.storage = storage;
            self.defs = defs;
            self.restrictions = restrictions;
        }

        /// <summary>
        /// Builds a new empty dynamic object on each call, used both as a blank urn-usage record
        /// written to storage and as a blank remaining-contents map.
        /// </summary>
        private static object NewEmptyObject()
        {
            return new haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);
        }

        /// <summary>
        /// Returns the player's self object or null; callers check each level for null, so a
        /// missing branch reads as no data yet rather than an error.
        /// </summary>
        private object GetSelf()
        {
            return Runtime.getField(storage.data, "self", 1280347020, true);
        }

        /// <summary>
        /// Follows self.chestUrns[chestId] and returns null if any level is missing; the result
        /// maps urn index strings such as "0" and "1" to usage objects of categoryId to times
        /// drawn.
        /// </summary>
        private object GetChestUrns(string chestId)
        {
            object self = GetSelf();
            object allChestUrns = self != null ? Runtime.getField(self, "chestUrns", 903716675, true) : null;
            return allChestUrns != null ? Reflect.field(allChestUrns, chestId) : null;
        }

        /// <summary>
        /// Returns count rewards for chestId at the given time, except in perUrn mode where the
        /// length of the urn list sets the count; throws if the chest definition is missing or the
        /// mode name is unknown.
        /// </summary>
        public virtual HxArray getChestRewards(string chestId, int count, double time)
        {
            object chestDef = defs._get(new HxArray(new object[] { "chests", chestId }));
            if (chestDef == null)
            {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/chests/ChestRewardProvider.hx:24: characters 24-56)");
            }

            HxArray rewards = new HxArray(new object[0]);
            object rewardLogic = Runtime.getField(chestDef, "rewardLogic", 119692143, true);
            // The first field name of rewardLogic names the mode, and that field's value holds the
            // mode's data.
            switch (Runtime.toString(Reflect.fields(rewardLogic).__get(0)))
            {
                case "league":
                {
                    // One weights object per league, each mapping a categoryId to its weight.
                    HxArray leagueWeights = (HxArray)Runtime.getField(rewardLogic, "league", 376426415, true);
                    object self = GetSelf();
                    object tournament = self != null ? Runtime.getField(self, "tournament", 1585520105, true) : null;
                    // Without self or tournament data the player counts as league 0.
                    int league = tournament != null ? Runtime.toInt(Runtime.getField_f(tournament, "league", 376426415, true)) : 0;
                    // Leagues past the end of the list use the last entry: with three entries,
                    // league 5 reads index 2.
                    object categoryWeights = leagueWeights.__get(league < leagueWeights.length ? league : leagueWeights.length - 1);

                    // Both weighted picks below share this random source, whose seed is kept in
                    // storage per chest.
                    _ChestRewardProvider.ChestsRandom random = new _ChestRewardProvider.ChestsRandom(storage, chestId);
                    // Picks a category id among the weights object's keys, each key weighted by
                    // its own value in that object.
                    string categoryId = Runtime.toString(random.weightedRandom(DynamicObjectImpl.orderedKeys(categoryWeights), new KeyWeightFunction(categoryWeights)));
                    // Then picks one entry of rewardCategories[categoryId], weighted by
                    // getCategoryWeight so an active limited override replaces the base weight.
                    object category = random.weightedRandom((HxArray)Reflect.field(Runtime.getField(chestDef, "rewardCategories", 2097871659, true), categoryId), new CategoryWeightFunction(time, this));
                    // The category is chosen once before the loop, so all count entries are that
                    // category's reward at this same time.
                    for (int i = 0; i < count; i++)
                    {
                        rewards.push(getRewardDataFromCategory(category, time));
                    }
                    break;
                }
                case "perUrn":
                {
                    // perUrn ignores count: each urn in the list yields one reward, tracked in
                    // usage under its own index string.
                    HxArray urns = (HxArray)Runtime.getField(rewardLogic, "perUrn", 990656148, true);
                    int urnCount = urns.length;
                    for (int urnIndex = 0; urnIndex < urnCount; urnIndex++)
                    {
                        object category = getRewardCategoryFromUrn(chestId, Std.@string(urnIndex), chestDef, urns.__get(urnIndex), time);
                        rewards.push(getRewardDataFromCategory(category, time));
                    }
                    break;
                }
                case "urns":
                {
                    // Treats the list as a sequence; the highest index stored in usage is the
                    // current urn, and each of the count draws re-reads usage because the previous
                    // draw changed it.
                    HxArray urns = (HxArray)Runtime.getField(rewardLogic, "urns", 1303173090, true);
                    for (int i = 0; i < count; i++)
                    {
                        int urnIndex = 0;
                        object contents = null;
                        object chestUrns = GetChestUrns(chestId);
                        // First draw for this chest: usage starts as {"0": {}} and the full first
                        // urn becomes the contents.
                        if (chestUrns == null)
                        {
                            object initialUrns = NewEmptyObject();
                            Reflect.setField(initialUrns, "0", NewEmptyObject());
                            storage._set(new HxArray(new object[] { "self", "chestUrns", chestId }), initialUrns);
                            urnIndex = 0;
                            contents = urns.__get(0);
                        }
                        else
                        {
                            HxArray urnKeys = DynamicObjectImpl.orderedKeys(chestUrns);
                            if (UrnIndexComparer.instance == null)
                            {
                                UrnIndexComparer.instance = new UrnIndexComparer();
                            }
                            // Keys are sorted as integers through the shared comparer so "10"
                            // comes after "9"; a text sort would leave "9" last and select the
                            // wrong current urn.
                            urnKeys.sort(UrnIndexComparer.instance);
                            // The last key after sorting is the highest urn index reached so far.
                            urnIndex = Runtime.toInt(Std.parseInt(Runtime.toString(urnKeys.__get(urnKeys.length - 1))));
                            // That urn's usage is subtracted from its definition to get what is
                            // left in it.
                            object used = Reflect.field(chestUrns, Std.@string(urnIndex));
                            contents = getRemainingUrnContents(urns.__get(urnIndex), used);
                        }

                        // Only category ids with a positive remaining count and at least one
                        // currently valid reward category can be drawn.
                        HxArray categoryIds = getUnrestrictedRewards(chestDef, contents, time);
                        // When the urn is exhausted or nothing left in it is drawable, the urn is
                        // refilled, or first advanced under the condition below.
                        if (Reflect.fields(contents).length == 0 || categoryIds.length == 0)
                        {
                            // Advancing needs an exhausted urn, a next urn in the list and a
                            // drawable category in that next urn; otherwise the same urn refills.
                            // With three urns, exhausted urn 1 moves to urn 2, while exhausted urn
                            // 2 refills itself.
                            if (Reflect.fields(contents).length == 0 && urnIndex < urns.length - 1)
                            {
                                HxArray nextCategoryIds = getUnrestrictedRewards(chestDef, urns.__get(urnIndex + 1), time);
                                if (nextCategoryIds.length > 0)
                                {
                                    urnIndex++;
                                }
                            }
                            // Contents become the full urn at the chosen index, and its usage is
                            // reset to empty so its counts start over.
                            contents = urns.__get(urnIndex);
                            categoryIds = getUnrestrictedRewards(chestDef, contents, time);
                            storage._set(new HxArray(new object[] { "self", "chestUrns", chestId, Std.@string(urnIndex) }), NewEmptyObject());
                        }
                        // Draws a category id, records the draw in usage, then picks and resolves
                        // the concrete reward category.
                        rewards.push(getRewardDataFromCategory(chooseUrnRewardCategory(categoryIds, contents, chestId, urnIndex, chestDef, time), time));
                    }
                    break;
                }
                default:
                    // Any other mode name is rejected.
                    throw haxe.lang.HaxeException.wrap("invalid choice");
            }
            return rewards;
        }

        /// <summary>
        /// Returns a new map of each urn key whose count minus its used count stays positive; used
        /// keys absent from the urn are ignored and the urn is not changed. E.g. urn {a: 3, b: 1}
        /// with used {a: 1, b: 1} gives {a: 2}.
        /// </summary>
        public virtual object getRemainingUrnContents(object urn, object used)
        {
            object remaining = NewEmptyObject();
            HxArray keys = DynamicObjectImpl.orderedKeys(urn);
            for (int i = 0; i < keys.length; i++)
            {
                string key = Runtime.toString(keys.__get(i));
                object amount = Reflect.field(urn, key);
                if (Reflect.hasField(used, key))
                {
                    amount = Runtime.toInt(amount) - Runtime.toInt(Reflect.field(used, key));
                }
                if (Runtime.toInt(amount) > 0)
                {
                    Reflect.setField(remaining, key, amount);
                }
            }
            return remaining;
        }

        /// <summary>
        /// Makes the two-stage urn choice and records it. A category id is first drawn from
        /// categoryIds weighted by its remaining count, so ids with more left are likelier and ids
        /// absent from remainingContents weigh 0; the draw is counted in usage before the concrete
        /// category is picked.
        /// </summary>
        public virtual object chooseUrnRewardCategory(HxArray categoryIds, object remainingContents, string chestId, int urnIndex, object chestDef, double time)
        {
            _ChestRewardProvider.ChestsRandom random = new _ChestRewardProvider.ChestsRandom(storage, chestId);
            string categoryId = Runtime.toString(random.weightedRandom(categoryIds, new RemainingCountFunction(remainingContents)));

            object chestUrns = GetChestUrns(chestId);
            object urnUsage = chestUrns != null ? Reflect.field(chestUrns, Std.@string(urnIndex)) : null;
            object usedCount = urnUsage != null ? Reflect.field(urnUsage, categoryId) : null;
            // A missing usage count reads as 0, so the first draw of a category stores 1.
            storage._set(new HxArray(new object[] { "self", "chestUrns", chestId, Std.@string(urnIndex), categoryId }), (usedCount != null ? Runtime.toInt(usedCount) : 0) + 1);

            HxArray categories = (HxArray)Reflect.field(Runtime.getField(chestDef, "rewardCategories", 2097871659, true), categoryId);
            // Tutorial chests skip the validity filter and may pick any entry of the category
            // list.
            object tutorial = Runtime.getField(chestDef, "tutorial", 45453214, true);
            if (tutorial == null || !Runtime.toBool(tutorial))
            {
                HxArray validCategories = new HxArray(new object[0]);
                for (int i = 0; i < categories.length; i++)
                {
                    object category = categories.__get(i);
                    // Entries whose reward is restricted or unavailable at this time are dropped
                    // before the weighted pick.
                    if (isRewardCategoryValid(category, time))
                    {
                        validCategories.push(category);
                    }
                }
                categories = validCategories;
            }
            // Second stage: one reward category weighted by getCategoryWeight at time.
            return random.weightedRandom(categories, new UrnCategoryWeightFunction(time, this));
        }

        /// <summary>
        /// Handles one urn in perUrn mode, where urnIndex is already the usage key string; unlike
        /// the urns mode there is no advancing, and an exhausted or fully blocked urn refills in
        /// place.
        /// </summary>
        public virtual object getRewardCategoryFromUrn(string chestId, string urnIndex, object chestDef, object urn, double time)
        {
            object contents = null;
            object chestUrns = GetChestUrns(chestId);
            object used = chestUrns != null ? Reflect.field(chestUrns, urnIndex) : null;
            // No usage yet: store an empty record and draw from the full urn.
            if (used == null)
            {
                storage._set(new HxArray(new object[] { "self", "chestUrns", chestId, urnIndex }), NewEmptyObject());
                contents = urn;
            }
            else
            {
                contents = getRemainingUrnContents(urn, used);
            }

            HxArray categoryIds = getUnrestrictedRewards(chestDef, contents, time);
            // Exhausted or nothing drawable: refill by resetting usage to empty and using the full
            // urn again.
            if (Reflect.fields(contents).length == 0 || categoryIds.length == 0)
            {
                contents = urn;
                categoryIds = getUnrestrictedRewards(chestDef, urn, time);
                storage._set(new HxArray(new object[] { "self", "chestUrns", chestId, urnIndex }), NewEmptyObject());
            }
            // Parses the index string back to an int for the shared chooser, which rebuilds the
            // usage key from it.
            return chooseUrnRewardCategory(categoryIds, contents, chestId, Runtime.toInt(Std.parseInt(urnIndex)), chestDef, time);
        }

        /// <summary>
        /// Lists category ids from contents, in key order, that have a positive count and at least
        /// one reward category valid at time; each id appears at most once because the inner loop
        /// stops at the first valid entry.
        /// </summary>
        public virtual HxArray getUnrestrictedRewards(object chestDef, object contents, double time)
        {
            HxArray result = new HxArray(new object[0]);
            HxArray keys = DynamicObjectImpl.orderedKeys(contents);
            for (int i = 0; i < keys.length; i++)
            {
                string categoryId = Runtime.toString(keys.__get(i));
                if (Runtime.toInt(Reflect.field(contents, categoryId)) <= 0)
                {
                    continue;
                }
                HxArray categories = (HxArray)Reflect.field(Runtime.getField(chestDef, "rewardCategories", 2097871659, true), categoryId);
                for (int j = 0; j < categories.length; j++)
                {
                    if (isRewardCategoryValid(categories.__get(j), time))
                    {
                        result.push(categoryId);
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the base weight, or the limited weight while the limited window is open; the
        /// value is truncated to int, so 2.9 becomes 2.
        /// </summary>
        public virtual int getCategoryWeight(object c, double time)
        {
            int weight = (int)Runtime.getField_f(c, "weight", 27685240, true);
            object limited = Runtime.getField(c, "limited", 250870874, true);
            if (limited != null && isLimitedRewardActive(limited, time))
            {
                weight = (int)Runtime.getField_f(limited, "weight", 27685240, true);
            }
            return weight;
        }

        /// <summary>
        /// Returns the category's reward, swapped for the limited reward while the limited window
        /// contains time.
        /// </summary>
        public virtual object getRewardDataFromCategory(object rewardCategory, double time)
        {
            object reward = Runtime.getField(rewardCategory, "reward", 186260335, true);
            object limited = Runtime.getField(rewardCategory, "limited", 250870874, true);
            if (limited != null && isLimitedRewardActive(limited, time))
            {
                reward = Runtime.getField(limited, "reward", 186260335, true);
            }
            return reward;
        }

        /// <summary>
        /// The window is half-open: with startTime 100 and duration 50, times from 100 up to just
        /// below 150 are active and 150 is not; a time before startTime is inactive without reading
        /// duration.
        /// </summary>
        public virtual bool isLimitedRewardActive(object limited, double time)
        {
            double startTime = Runtime.getField_f(limited, "startTime", 99632527, true);
            if (startTime <= time)
            {
                return time < startTime + Runtime.getField_f(limited, "duration", 344854356, true);
            }
            return false;
        }

        /// <summary>
        /// Looks up the definition named by rewardEntry.defId in the given collection, throws
        /// nullMessage if it is absent, and treats a definition without a restriction field as
        /// allowed.
        /// </summary>
        private bool AreDefRestrictionsMet(string collection, object rewardEntry, string nullMessage)
        {
            string defId = Runtime.toString(Runtime.getField(rewardEntry, "defId", 1461859584, true));
            object def = defs._get(new HxArray(new object[] { collection, defId }));
            if (def == null)
            {
                throw haxe.lang.HaxeException.wrap(nullMessage);
            }
            object restriction = Runtime.getField(def, "restriction", 996864012, true);
            if (restriction != null)
            {
                return restrictions.areRestrictionsMet(restriction);
            }
            return true;
        }

        /// <summary>
        /// The first field name of the reward object names its kind, and each kind has its own
        /// validity rule; an unknown kind throws.
        /// </summary>
        public virtual bool isRewardCategoryValid(object rewardCategory, double time)
        {
            object reward = getRewardDataFromCategory(rewardCategory, time);
            switch (Runtime.toString(Reflect.fields(reward).__get(0)))
            {
                case "hero":
                    return AreDefRestrictionsMet("heroes", Runtime.getField(reward, "hero", 1158363130, true),
                        "Value is null! (at src/evtedor/modules/chests/ChestRewardProvider.hx:205: characters 20-51)");
                case "heroAbilityCard":
                    return AreDefRestrictionsMet("heroAbilityCards", Runtime.getField(reward, "heroAbilityCard", 693999296, true),
                        "Value is null! (at src/evtedor/modules/chests/ChestRewardProvider.hx:213: characters 20-64)");
                case "heroBoostConsumable":
                    return AreDefRestrictionsMet("heroBoostConsumables", Runtime.getField(reward, "heroBoostConsumable", 1380487884, true),
                        "Value is null! (at src/evtedor/modules/chests/ChestRewardProvider.hx:209: characters 20-71)");
                // Hero parts are checked against the hero definitions, not a collection of their
                // own.
                case "heroPart":
                    return AreDefRestrictionsMet("heroes", Runtime.getField(reward, "heroPart", 1472908557, true),
                        "Value is null! (at src/evtedor/modules/chests/ChestRewardProvider.hx:205: characters 20-51)");
                // Lottery rewards are never filtered out.
                case "lotteryReward":
                    return true;
                case "resource":
                {
                    // Resources of type real are valid here; any other type is valid only while
                    // self.resourceLimits has a non-null entry for it, and with no self or no
                    // limits it is invalid.
                    string resourceType = Runtime.toString(Runtime.getField(Runtime.getField(reward, "resource", 312499406, true), "type", 1292432058, true));
                    if (resourceType != "real")
                    {
                        object self = GetSelf();
                        object resourceLimits = self != null ? Runtime.getField(self, "resourceLimits", 404853830, true) : null;
                        return (resourceLimits != null ? Reflect.field(resourceLimits, resourceType) : null) != null;
                    }
                    return true;
                }
                default:
                    throw haxe.lang.HaxeException.wrap("invalid choice");
            }
        }

        /// <summary>
        /// Dynamic field writes: matching hashes assign one of the three collaborator fields with a
        /// cast, and anything else goes to the base object.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            switch (hash)
            {
                case 1109859047:
                    restrictions = (RestrictionsModule)value;
                    return value;
                case 1151917883:
                    storage = (evtedor.core.DataStorage)value;
                    return value;
                case 1114002190:
                    defs = (evtedor.core.DefStorage)value;
                    return value;
                default:
                    return base.__hx_setField(field, hash, value, handleProperties);
            }
        }

        /// <summary>
        /// Dynamic field reads: method names return a closure bound to this instance, field names
        /// return the current value, and others fall through to the base.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 1043337829:
                    return new haxe.lang.Closure(this, "isRewardCategoryValid", 1043337829);
                case 644246597:
                    return new haxe.lang.Closure(this, "isLimitedRewardActive", 644246597);
                case 391125655:
                    return new haxe.lang.Closure(this, "getRewardDataFromCategory", 391125655);
                case 1994527308:
                    return new haxe.lang.Closure(this, "getCategoryWeight", 1994527308);
                case 556289882:
                    return new haxe.lang.Closure(this, "getUnrestrictedRewards", 556289882);
                case 934140324:
                    return new haxe.lang.Closure(this, "getRewardCategoryFromUrn", 934140324);
                case 1317457927:
                    return new haxe.lang.Closure(this, "chooseUrnRewardCategory", 1317457927);
                case 1519856139:
                    return new haxe.lang.Closure(this, "getRemainingUrnContents", 1519856139);
                case 1846249241:
                    return new haxe.lang.Closure(this, "getChestRewards", 1846249241);
                case 1109859047:
                    return restrictions;
                case 1151917883:
                    return storage;
                case 1114002190:
                    return defs;
                default:
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
            }
        }

        /// <summary>
        /// Dynamic calls: converts the untyped argument array to each method's parameter types
        /// before calling it, so argument positions have to match the method signatures.
        /// </summary>
        public override object __hx_invokeField(string field, int hash, object[] dynargs)
        {
            switch (hash)
            {
                case 1043337829:
                    return isRewardCategoryValid(dynargs[0], Runtime.toDouble(dynargs[1]));
                case 644246597:
                    return isLimitedRewardActive(dynargs[0], Runtime.toDouble(dynargs[1]));
                case 391125655:
                    return getRewardDataFromCategory(dynargs[0], Runtime.toDouble(dynargs[1]));
                case 1994527308:
                    return getCategoryWeight(dynargs[0], Runtime.toDouble(dynargs[1]));
                case 556289882:
                    return getUnrestrictedRewards(dynargs[0], dynargs[1], Runtime.toDouble(dynargs[2]));
                case 934140324:
                    return getRewardCategoryFromUrn(Runtime.toString(dynargs[0]), Runtime.toString(dynargs[1]), dynargs[2], dynargs[3], Runtime.toDouble(dynargs[4]));
                case 1317457927:
                    return chooseUrnRewardCategory((HxArray)dynargs[0], dynargs[1], Runtime.toString(dynargs[2]), Runtime.toInt(dynargs[3]), dynargs[4], Runtime.toDouble(dynargs[5]));
                case 1519856139:
                    return getRemainingUrnContents(dynargs[0], dynargs[1]);
                case 1846249241:
                    return getChestRewards(Runtime.toString(dynargs[0]), Runtime.toInt(dynargs[1]), Runtime.toDouble(dynargs[2]));
                default:
                    return base.__hx_invokeField(field, hash, dynargs);
            }
        }

        /// <summary>
        /// Adds this class's three field names ahead of those the base class reports.
        /// </summary>
        public override void __hx_getFields(HxArray baseArr)
        {
            baseArr.push("restrictions");
            baseArr.push("storage");
            baseArr.push("defs");
            base.__hx_getFields(baseArr);
        }
    }

    /// <summary>
    /// Weight callback for the league stage: maps a category id key to its weight in the captured
    /// weights object.
    /// </summary>
    public class KeyWeightFunction : haxe.lang.Function
    {
        public object categoryWeights;

        public KeyWeightFunction(object categoryWeights) : base(1, 1)
        {
            this.categoryWeights = categoryWeights;
        }

        public override double __hx_invoke1_f(double argFloat, object argDynamic)
        {
            // A key may arrive as a float with the dynamic slot undefined, so both forms are
            // turned into the field name string.
            string key = argDynamic == Runtime.undefined ? Runtime.toString(argFloat) : Runtime.toString(argDynamic);
            return Runtime.toDouble(Reflect.field(categoryWeights, key));
        }
    }

    /// <summary>
    /// Weight callback that defers to getCategoryWeight with the time captured at construction.
    /// </summary>
    public class CategoryWeightFunction : haxe.lang.Function
    {
        public double time;
        public ChestRewardProvider provider;

        public CategoryWeightFunction(double time, ChestRewardProvider provider) : base(1, 1)
        {
            this.time = time;
            this.provider = provider;
        }

        public override double __hx_invoke1_f(double argFloat, object argDynamic)
        {
            // A float argument is boxed so getCategoryWeight receives an object either way.
            object category = argDynamic == Runtime.undefined ? (object)argFloat : argDynamic;
            return provider.getCategoryWeight(category, time);
        }
    }

    /// <summary>
    /// Numeric comparer for urn index keys; the static instance is created on first use in
    /// getChestRewards and reused afterwards.
    /// </summary>
    public class UrnIndexComparer : haxe.lang.Function
    {
        public static UrnIndexComparer instance;

        public UrnIndexComparer() : base(2, 1)
        {
        }

        public override double __hx_invoke2_f(double firstFloat, object firstDynamic, double secondFloat, object secondDynamic)
        {
            string second = secondDynamic == Runtime.undefined ? Runtime.toString(secondFloat) : Runtime.toString(secondDynamic);
            string first = firstDynamic == Runtime.undefined ? Runtime.toString(firstFloat) : Runtime.toString(firstDynamic);
            // Parses both keys as integers and compares them, so "9" against "10" compares 9 with
            // 10 and gives a negative result.
            return Reflect.compare((int)Runtime.toDouble(Std.parseInt(first)), (int)Runtime.toDouble(Std.parseInt(second)));
        }
    }

    /// <summary>
    /// Weight callback for urn draws: an id weighs its remaining count, and 0 when it is absent.
    /// </summary>
    public class RemainingCountFunction : haxe.lang.Function
    {
        public object remainingContents;

        public RemainingCountFunction(object remainingContents) : base(1, 1)
        {
            this.remainingContents = remainingContents;
        }

        public override double __hx_invoke1_f(double argFloat, object argDynamic)
        {
            string categoryId = argDynamic == Runtime.undefined ? Runtime.toString(argFloat) : Runtime.toString(argDynamic);
            if (Reflect.hasField(remainingContents, categoryId))
            {
                return Runtime.toDouble(Reflect.field(remainingContents, categoryId));
            }
            return 0d;
        }
    }

    /// <summary>
    /// Behaves like CategoryWeightFunction; used for the second stage of urn draws.
    /// </summary>
    public class UrnCategoryWeightFunction : haxe.lang.Function
    {
        public double time;
        public ChestRewardProvider provider;

        public UrnCategoryWeightFunction(double time, ChestRewardProvider provider) : base(1, 1)
        {
            this.time = time;
            this.provider = provider;
        }

        public override double __hx_invoke1_f(double argFloat, object argDynamic)
        {
            object category = argDynamic == Runtime.undefined ? (object)argFloat : argDynamic;
            return provider.getCategoryWeight(category, time);
        }
    }
}

namespace evtedor.modules.chests._ChestRewardProvider
{
    /// <summary>
    /// Random source whose seed lives in storage at self.chestRandomSeeds[chestId] rather than in
    /// the instance, so every ChestsRandom built for the same chest reads and writes one shared
    /// value.
    /// </summary>
    public class ChestsRandom : evtedor.core.Random
    {
        public evtedor.core.DataStorage storage;
        public string chestId;

        /// <summary>
        /// Leaves storage and chestId null.
        /// </summary>
        public ChestsRandom(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY)
        {
        }

        public ChestsRandom(evtedor.core.DataStorage storage, string chestId)
        {
            __hx_ctor_evtedor_modules_chests__ChestRewardProvider_ChestsRandom(this, storage, chestId);
        }

        protected static void __hx_ctor_evtedor_modules_chests__ChestRewardProvider_ChestsRandom(ChestsRandom self, evtedor.core.DataStorage storage, string chestId)
        {
            self.storage = storage;
            self.chestId = chestId;
        }

        /// <summary>
        /// Throws when no seed is stored for this chest, including when self or chestRandomSeeds is
        /// missing; this class never creates the initial seed.
        /// </summary>
        public override double getSeed()
        {
            object self = Runtime.getField(storage.data, "self", 1280347020, true);
            object seeds = self != null ? Runtime.getField(self, "chestRandomSeeds", 1163704222, true) : null;
            object seed = seeds != null ? Reflect.field(seeds, chestId) : null;
            if (seed != null)
            {
                return Runtime.toDouble(seed);
            }
            throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/chests/ChestRewardProvider.hx:241: characters 40-90)");
        }

        /// <summary>
        /// Writes the seed back to storage, where later instances for this chest read it.
        /// </summary>
        public override void setSeed(double seed)
        {
            storage._set(new HxArray(new object[] { "self", "chestRandomSeeds", chestId }), seed);
        }

        /// <summary>
        /// Dynamic field writes for chestId and storage; other hashes go to the base random class.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            switch (hash)
            {
                case 499046652:
                    chestId = Runtime.toString(value);
                    return value;
                case 1151917883:
                    storage = (evtedor.core.DataStorage)value;
                    return value;
                default:
                    return base.__hx_setField(field, hash, value, handleProperties);
            }
        }

        /// <summary>
        /// Dynamic field reads: the two fields return values, the seed methods return bound
        /// closures, and other hashes fall through to the base.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 499046652:
                    return chestId;
                case 1151917883:
                    return storage;
                case 299157043:
                    return new haxe.lang.Closure(this, "setSeed", 299157043);
                case 517158183:
                    return new haxe.lang.Closure(this, "getSeed", 517158183);
                default:
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
            }
        }

        /// <summary>
        /// Adds chestId and storage ahead of the base class's field names.
        /// </summary>
        public override void __hx_getFields(HxArray baseArr)
        {
            baseArr.push("chestId");
            baseArr.push("storage");
            base.__hx_getFields(baseArr);
        }
    }
}
