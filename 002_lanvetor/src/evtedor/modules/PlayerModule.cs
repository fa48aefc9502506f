/*
 * Keeps the player's own state in context.storage under the "self" branch: resource balances and
 * limits, reputation, experience and level, rating and NPC rating, clan donation progress, and the
 * dock that takes resources which did not fit into storage. Reads follow a chain of null checks
 * through self, player and the named field, and a missing number counts as 0; writes go through
 * storage._set or _delete with a path array. Changes are reported in three ways: Event values
 * pushed to commandEvents.events, Change values pushed to transaction.changes, and calls to the
 * functions in levelChanged. Storage limits combine defs, building levels, perks and a hero skill
 * multiplier, and feed addResource, getRemainStorageCapacity and the dock methods. Reward handling
 * sits on top of all this and routes each part of a reward to the chests, hero ability,
 * consumable, hero or player resource code.
 */
using System;

namespace evtedor.modules
{
    /// <summary>
    /// Implements LevelProvider and CurrentLevelProvider by forwarding getLevel and getCurrentLevel
    /// to a PlayerLevelProvider that is built on first use. The dynamic-access overrides at the end
    /// let Haxe dynamic calls reach every public method and field of this class by the hash of its
    /// name.
    /// </summary>
    public class PlayerModule : global::haxe.lang.HxObject, global::haxe.lang.IHxObject, global::evtedor.modules.player.LevelProvider, global::evtedor.modules.player.CurrentLevelProvider
    {
        /// <summary>
        /// Shared game context, set once by the constructor. Methods read and write player data
        /// through context.storage, read rules through context.defs and reach other modules through
        /// context.modules.
        /// </summary>
        public global::evtedor.Context context;

        /// <summary>
        /// Null until the first getLevelProvider call builds it, so read it through that method
        /// rather than directly.
        /// </summary>
        public global::evtedor.modules.player.PlayerLevelProvider levelProvider;

        /// <summary>
        /// Listener functions that addExp calls with the new level whenever experience crosses a
        /// level boundary. The constructor sets it to an empty array, and nothing in this class
        /// adds to it.
        /// </summary>
        public global::haxe.root.Array levelChanged;

        /// <summary>
        /// Built in the constructor from the same storage and defs that the map storage listeners
        /// receive.
        /// </summary>
        public global::evtedor.modules.player.PlayerQueries playerQueries;


        /// <summary>
        /// Leaves every field unset. An instance made this way needs context and levelChanged
        /// assigned, for instance through __hx_setField, before any method runs, because almost
        /// every method dereferences context.
        /// </summary>
        public PlayerModule(global::haxe.lang.EmptyObject empty)
        {
        }


        /// <summary>
        /// All setup happens in the static __hx_ctor_evtedor_modules_PlayerModule so that the same
        /// body can run on an instance built elsewhere.
        /// </summary>
        public PlayerModule(global::evtedor.Context context)
        {
            global::evtedor.modules.PlayerModule.__hx_ctor_evtedor_modules_PlayerModule(this, context);
        }


        /// <summary>
        /// Stores the context, gives levelChanged an empty array and registers four listeners on
        /// the map storage change handler, each built from the shared storage and defs. After this
        /// the listeners react to map changes with no further call from this class.
        /// context.modules.mapStorage must already exist, otherwise the first addListener call
        /// dereferences null. levelProvider stays null here and is created on first use.
        /// </summary>
        protected static void __hx_ctor_evtedor_modules_PlayerModule(global::evtedor.modules.PlayerModule __hx_this, global::evtedor.Context context)
        {
            __hx_this.context = context;
            __hx_this.levelChanged = new global::haxe.root.Array(new object[]{});
            // Listeners are added in this order, so when the change handler calls them in
            // registration order the resource listener runs before the energy, builders base and
            // generator level listeners.
            context.modules.mapStorage.changeHandler.addListener(new global::evtedor.modules.ResourceStorageListener(context.storage, context.defs));
            context.modules.mapStorage.changeHandler.addListener(new global::evtedor.modules._PlayerModule.EnergyListener(context.storage, context.defs));
            context.modules.mapStorage.changeHandler.addListener(new global::evtedor.modules._PlayerModule.BuildersBaseLevelListener(context.storage, context.defs));
            context.modules.mapStorage.changeHandler.addListener(new global::evtedor.modules.ResGeneratorLevelListener(context.storage, context.defs));
            __hx_this.playerQueries = new global::evtedor.modules.player.PlayerQueries(context.storage, context.defs);
        }


        /// <summary>
        /// Builds the provider once, from storage and the defs array at playerLevelsTable, and
        /// reuses it afterwards. getCurrentLevel, getLevel and through them addExp all depend on
        /// this one instance.
        /// </summary>
        public virtual global::evtedor.modules.player.PlayerLevelProvider getLevelProvider()
        {
            if (this.levelProvider == null)
            {
                this.levelProvider = new global::evtedor.modules.player.PlayerLevelProvider(this.context.storage, ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"playerLevelsTable"}))) ));
            }

            return this.levelProvider;
        }


        public virtual int getCurrentLevel()
        {
            return this.getLevelProvider().getCurrentLevel();
        }


        /// <summary>
        /// Turns an experience total into a level through the shared provider. addExp calls it for
        /// the totals before and after a gain to detect a level change.
        /// </summary>
        public virtual int getLevel(int exp)
        {
            return this.getLevelProvider().getLevel(exp);
        }


        /// <summary>
        /// Free room in storage for one resource: getResourceLimit minus the current balance, never
        /// below 0. With a limit of 1000, a balance of 300 gives 700 and a balance of 1200 gives 0.
        /// A missing balance counts as 0.
        /// </summary>
        public virtual int getRemainStorageCapacity(string resourceName)
        {
            int resourceLimit = this.getResourceLimit(resourceName);
            // Any step of the self.player.resources path may be absent. A null anywhere along it
            // makes the balance 0 instead of throwing.
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object player = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "player", 934865761, true) : null );
            object resources = ( (player != null) ? global::haxe.lang.Runtime.getField(player, "resources", 967890917, true) : null );
            object resourceValue = ( (resources != null) ?global::haxe.root.Reflect.field(resources, resourceName) : null );
            int currentValue = ( (resourceValue != null) ?global::haxe.lang.Runtime.toInt(resourceValue) : 0 );
            if (( currentValue >= resourceLimit ))
            {
                return 0;
            }
            else
            {
                return ( resourceLimit - currentValue );
            }

        }


        /// <summary>
        /// Combines the skill effects of heroes placed on the player's primary map into one
        /// multiplier for resourceType. The result starts at 1 and lives in a one-element array,
        /// which the per-skill callback receives and can update in place; whatever is left in slot
        /// 0 is returned. self.heroes is required: when it is missing the method throws instead of
        /// returning 1.
        /// </summary>
        public virtual double getHeroesResourceIncreaseMultiplier(string resourceType)
        {
            global::evtedor.modules.PlayerModule _gthis = this;
            double[] resultValue = new double[]{((double) (1) )};
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object heroes = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null );
            object characters = null;
            if (( heroes != null ))
            {
                characters = heroes;
            }
            else
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:72: characters 26-65)");
            }

            {
                int _g1 = 0;
                // Walks every hero entry by key. Each entry is the stored hero object, read
                // through its mapId, defId, rareSkillId and skillSlots fields.
                global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(characters);
                while (( _g1 < _g.length ))
                {
                    object character = global::haxe.root.Reflect.field(characters, global::haxe.lang.Runtime.toString(_g.__get(_g1++)));
                    bool hasMap = false;
                    bool _hx_tmp = false;
                    // A hero counts only when it has a mapId and the storage also holds a loaded
                    // map with an id. Otherwise _hx_tmp stays false and the hero is skipped.
                    if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(character, "mapId", 52439447, true)) != null ))
                    {
                        object data = global::haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
                        _hx_tmp = ( ( (data != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(data, "id", 23515, true)) : null ) != null );
                    }
                    else
                    {
                        _hx_tmp = false;
                    }

                    if (_hx_tmp)
                    {
                        string tmp = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(character, "mapId", 52439447, true));
                        string tmp1 = null;
                        if (( tmp != null ))
                        {
                            tmp1 = tmp;
                        }
                        else
                        {
                            throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:78: characters 17-34)");
                        }

                        // The hero must sit on the player's primary map, so its mapId is compared
                        // with self.primaryMap, not with the loaded map's id checked above. A
                        // missing primaryMap yields null, which a non-null mapId never equals.
                        object self1 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                        string tmp2 = ( (self1 != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self1, "primaryMap", 1995130874, true)) : null );
                        hasMap = ( tmp1 == tmp2 );
                    }
                    else
                    {
                        hasMap = false;
                    }

                    if (hasMap)
                    {
                        // One callback object serves all three skill sources of this hero. Each
                        // call passes a skill id and a level, and -1 is passed for the def skill
                        // and the rare skill, which carry no level of their own.
                        global::haxe.lang.Function func = new global::evtedor.modules.PlayerModule_getHeroesResourceIncreaseMultiplier_80__Fun(resultValue, resourceType, character, _gthis);
                        // The hero's built-in skill is read from defs at heroes, defId, skillId. A
                        // hero def without one is skipped, as is a hero without a rareSkillId.
                        string this1 = global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(character, "defId", 1461859584, true)), "skillId"})));
                        if (( this1 != null ))
                        {
                            func.__hx_invoke2_o(((double) (0.0) ), ((object) (this1) ), ((double) (-1.0) ), global::haxe.lang.Runtime.undefined);
                        }

                        string this2 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(character, "rareSkillId", 1075329738, true));
                        if (( this2 != null ))
                        {
                            func.__hx_invoke2_o(((double) (0.0) ), ((object) (this2) ), ((double) (-1.0) ), global::haxe.lang.Runtime.undefined);
                        }

                        // Each slot contributes its own skillId and level. A hero without
                        // skillSlots adds nothing here.
                        global::haxe.root.Array array = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(character, "skillSlots", 1302228324, true)) );
                        if (( array != null ))
                        {
                            global::haxe.root.Array tmp10 = array;
                            int _g2 = 0;
                            while (( _g2 < tmp10.length ))
                            {
                                object tmp11 = tmp10.__get(_g2);
                                _g2 = ( _g2 + 1 );
                                object el = tmp11;
                                func.__hx_invoke2_o(((double) (0.0) ), ((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(el, "skillId", 857480140, true))) ), ((double) (((int) (global::haxe.lang.Runtime.getField_f(el, "level", 1919096196, true)) )) ), global::haxe.lang.Runtime.undefined);
                            }
                        }
                    }

                }
                
            }

            // With no qualifying hero or no effect from the callback, the multiplier stays 1.
            return resultValue[((int) (0) )];
        }


        /// <summary>
        /// Storage capacity for one resource. The base comes from self.resourceLimits. When the
        /// base is positive, the capacity every headquarters and safe box level grants for this
        /// resource is summed into hqBonus, and only the rest of the base is scaled by the perk
        /// value plus the hero multiplier. A base of 0 or a missing entry is returned unchanged,
        /// without reading levels, perks or heroes.
        /// </summary>
        public virtual int getResourceLimit(string resourceType)
        {
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object resources = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "resourceLimits", 404853830, true) : null );
            object resourcesObj = ( (resources != null) ?global::haxe.root.Reflect.field(resources, resourceType) : null );
            int resourcesValue = ( (resourcesObj != null) ?global::haxe.lang.Runtime.toInt(resourcesObj) : 0 );
            global::evtedor.modules.perks.PerksQueries this2 = this.context.modules.perks.queries;
            // Perk values are read through a new SelfPerkProvider built from the perks module's
            // storage, defs and id provider.
            global::evtedor.modules.perks.SelfPerkProvider selfProvider = new global::evtedor.modules.perks.SelfPerkProvider(this2.storage, this2.defs, this2.idsProvider);
            if (( resourcesValue > 0 ))
            {
                int hqBonus = 0;
                object self1 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                // self.levels must exist, and every building id in it must have a mapItems def,
                // otherwise this throws. Buildings that are neither headquarters nor safe box are
                // ignored.
                object levelsObj = ( (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "levels", 609205871, true) : null );
                object levels = null;
                if (( levelsObj != null ))
                {
                    levels = levelsObj;
                }
                else
                {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:124: characters 33-72)");
                }

                {
                    int _g1 = 0;
                    global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(levels);
                    while (( _g1 < _g.length ))
                    {
                        string id = global::haxe.lang.Runtime.toString(_g.__get(_g1));
                        ++_g1;
                        object lvl = global::haxe.root.Reflect.field(levels, id);
                        object def = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", id}));
                        if (( def == null ))
                        {
                            throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:127: characters 29-71)");
                        }

                        // CastTools.as_HeadquartersDef returns null for other kinds of def, which
                        // sends the building on to the safe box check.
                        object headquarters = global::evtedor.CastTools.as_HeadquartersDef(def);
                        if (( headquarters != null ))
                        {
                            // The stored building level indexes the def's levels array directly,
                            // so level n reads levels[n]. Only a level whose capacity object names
                            // this resource adds to hqBonus.
                            object capacity = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(headquarters, "levels", 609205871, true)) ).__get(global::haxe.lang.Runtime.toInt(lvl)), "capacity", 1136329018, true);
                            if (global::haxe.root.Reflect.hasField(capacity, resourceType))
                            {
                                hqBonus = ( hqBonus + global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(capacity, resourceType)) );
                            }

                        }
                        else
                        {
                            object def1 = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", id}));
                            if (( def1 == null ))
                            {
                                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:135: characters 34-76)");
                            }

                            object depository = global::evtedor.CastTools.as_SafeBoxDef(def1);
                            if (( depository != null ))
                            {
                                object capacity1 = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(depository, "levels", 609205871, true)) ).__get(global::haxe.lang.Runtime.toInt(lvl)), "capacity", 1136329018, true);
                                if (global::haxe.root.Reflect.hasField(capacity1, resourceType))
                                {
                                    hqBonus = ( hqBonus + global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(capacity1, resourceType)) );
                                }

                            }

                        }

                    }
                    
                }

                // The perk key is the concatenation BuildingStore_ plus the resource type, for
                // example BuildingStore_wood.
                double increaseMult = selfProvider.getValue(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Building", "Store"), "_"), resourceType));
                double tmp = this.getHeroesResourceIncreaseMultiplier(resourceType);
                increaseMult = ( increaseMult + tmp );
                // Building capacity is added unscaled and only the remainder is multiplied. Base
                // 1000, hqBonus 400, perk 0.5 and hero multiplier 1.0 give increaseMult 1.5 and
                // 400 + (int)(600 * 1.5) = 1300. The cast truncates toward zero, so a remainder of
                // 601 at 1.2 gives 721, not 721.2.
                return ( hqBonus + ((int) (( ( resourcesValue - hqBonus ) * increaseMult )) ) );
            }

            // Reached only with a base of 0 or less, or a missing entry, which becomes 0.
            return resourcesValue;
        }


        /// <summary>
        /// Production rate per resource from self.resourcesRate, multiplied by the BuildingProduce_
        /// perk plus the hero multiplier and truncated. A base of 40 with perk 0.5 and heroes 1.0
        /// gives (int)(40 * 1.5) = 60. A base of 0 or less is returned as it is, so the hero
        /// lookup, which throws when self.heroes is missing, only runs for positive rates.
        /// </summary>
        public virtual int getResourceRate(string resourceType)
        {
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object resources = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "resourcesRate", 162049381, true) : null );
            object resourcesObj = ( (resources != null) ?global::haxe.root.Reflect.field(resources, resourceType) : null );
            int resourcesValue = ( (resourcesObj != null) ?global::haxe.lang.Runtime.toInt(resourcesObj) : 0 );
            if (( resourcesValue > 0 ))
            {
                global::evtedor.modules.perks.PerksQueries this2 = this.context.modules.perks.queries;
                global::evtedor.modules.perks.SelfPerkProvider selfProvider = new global::evtedor.modules.perks.SelfPerkProvider(this2.storage, this2.defs, this2.idsProvider);
                double increaseMult = selfProvider.getValue(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Building", "Produce"), "_"), resourceType));
                double tmp = this.getHeroesResourceIncreaseMultiplier(resourceType);
                increaseMult = ( increaseMult + tmp );
                resourcesValue = ((int) (( resourcesValue * increaseMult )) );
            }

            return resourcesValue;
        }


        /// <summary>
        /// Every resource, reputation and experience change in this class creates one of these to
        /// record what was spent or received under a reason, before it may be turned into revenue
        /// data.
        /// </summary>
        public virtual object createResourceChangeStat(global::evtedor.ResourceChangeReason reason)
        {
            return global::evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_._new(this.context.storage, this, reason);
        }


        /// <summary>
        /// Removes a bundle of resources and can buy any shortfall with real. reason is cast to
        /// ResourceChangeReason, and a null spendReal counts as false. With enough of everything,
        /// it goes straight to doRemoveResources. Otherwise it either throws with the shortfall in
        /// the message or charges real for it, recording one PurchaseByGold stat per bought
        /// resource, and then removes the full bundle. Removal clamps each balance at 0, so the
        /// bought part is never added to a balance first.
        /// </summary>
        public virtual void spendResources(object resources, object reason, object spendReal, object clanwarId)
        {
            object stat = this.createResourceChangeStat(((global::evtedor.ResourceChangeReason) (reason) ));
            // The shortfall is computed once, before anything changes. null means every requested
            // amount is held.
            object missingResources = this.haveResources(resources);
            if (( missingResources != null ))
            {
                // Without spendReal any shortfall aborts before a single balance is changed.
                if ((!global::haxe.lang.Runtime.toBool(( (spendReal == null) ? ((object) (false) ) : spendReal ))))
                {
                    throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Недостаточно ресурсов: ", global::haxe.root.Std.@string(missingResources)));
                }

                // The exchange prices only the missing amounts at the default rate. total is the
                // real to charge, and perResource splits it by resource for the stats.
                object cost = this.context.modules.resourceExchange.getResourcesCost(missingResources, "default");
                int goldAmount = ((int) (global::haxe.lang.Runtime.getField_f(cost, "total", 338842564, true)) );
                // removeResource returns what it actually took, which is below goldAmount only
                // when the real balance was short. The reduced real balance is already written
                // when the exception is thrown.
                if (( this.removeResource("real", goldAmount) < goldAmount ))
                {
                    throw global::haxe.lang.HaxeException.wrap("Недостаточно реала для докупки ресурсов");
                }

                {
                    int _g1 = 0;
                    // Each bought resource gets its own stat: the real spent on it on one side and
                    // its missing amount received on the other, tagged with clanwarId when one is
                    // given.
                    global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(cost, "perResource", 444797643, true));
                    while (( _g1 < _g.length ))
                    {
                        string resName = global::haxe.lang.Runtime.toString(_g.__get(_g1));
                        ++_g1;
                        object gold = this.createResourceChangeStat(global::evtedor.ResourceChangeReason.PurchaseByGold(resName));
                        if (( clanwarId != null ))
                        {
                            global::evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.setClanWarId(gold, global::haxe.lang.Runtime.toString(clanwarId));
                        }

                        global::evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.spendResource(gold, "real", global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(cost, "perResource", 444797643, true), resName)));
                        global::evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.receiveResource(gold, resName, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(missingResources, resName)));
                        global::evtedor.core.TransactionManager this1 = this.context.modules.transaction;
                        // A stat reaches the client only when StatUtils.checkParams accepts its
                        // params. The converted revenue rows are then queued on the transaction as
                        // a ScientificRevenueDataChanged client event.
                        if (global::evtedor.modules.StatUtils.checkParams(global::haxe.lang.Runtime.getField(gold, "params", 1836776262, true)))
                        {
                            global::haxe.root.Array tmp1 = global::evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(gold);
                            if (( (!( tmp1.length >= 0 )) ))
                            {
                                continue;
                            }

                            this1.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ScientificRevenueDataChanged(tmp1)));
                        }

                    }
                    
                }

            }

            // The main stat records the full requested amounts, because trackSpentAmount is null
            // and therefore counts as false.
            this.doRemoveResources(resources, stat, null);
            if (( clanwarId != null ))
            {
                global::evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.setClanWarId(stat, global::haxe.lang.Runtime.toString(clanwarId));
            }

            global::evtedor.core.TransactionManager this2 = this.context.modules.transaction;
            // Same reporting step as for the purchase stats, now for the stat holding the whole
            // spend.
            if (global::evtedor.modules.StatUtils.checkParams(global::haxe.lang.Runtime.getField(stat, "params", 1836776262, true)))
            {
                global::haxe.root.Array tmp2 = global::evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(stat);
                if (( tmp2.length >= 0 ))
                {
                    this2.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ScientificRevenueDataChanged(tmp2)));
                }

            }

        }


        /// <summary>
        /// Shortfall check with no side effects. It returns null when the player holds at least
        /// each requested amount, and otherwise a new object with only the short resources and how
        /// much each lacks. Asking for wood 100 and stone 50 while holding wood 60 and stone 80
        /// gives { wood: 40 }. An absent balance counts as 0, and an empty request returns null.
        /// </summary>
        public virtual object haveResources(object resources)
        {
            object missingResources = null;
            {
                int _g1 = 0;
                global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(resources);
                while (( _g1 < _g.length ))
                {
                    string resName = global::haxe.lang.Runtime.toString(_g.__get(_g1));
                    ++_g1;
                    object resourceValue = global::haxe.root.Reflect.field(resources, resName);
                    object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                    object player = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "player", 934865761, true) : null );
                    object playerResources = ( (player != null) ? global::haxe.lang.Runtime.getField(player, "resources", 967890917, true) : null );
                    object playerValue = ( (playerResources != null) ? global::haxe.root.Reflect.field(playerResources, resName) : null );
                    // A requested amount of 0 or less never produces a shortfall, because missing
                    // must be above 0 to be recorded.
                    int missing = ( global::haxe.lang.Runtime.toInt(resourceValue) - ( (playerValue != null) ? global::haxe.lang.Runtime.toInt(playerValue) : 0 ) );
                    if (( missing > 0 ))
                    {
                        if (( missingResources == null ))
                        {
                            // The result object is created only on the first shortfall, which lets
                            // callers test the result against null.
                            missingResources = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
                        }

                        global::haxe.root.Reflect.setField(missingResources, resName, ((object) (missing) ));
                    }

                }
                
            }

            return missingResources;
        }


        /// <summary>
        /// Removes resources with no shortfall check, clamping each balance at 0, and records what
        /// was actually taken rather than what was asked for.
        /// </summary>
        public virtual void removeResources(object resources, global::evtedor.ResourceChangeReason reason)
        {
            object stat = this.createResourceChangeStat(reason);
            this.doRemoveResources(resources, stat, ((object) (true) ));
            global::evtedor.core.TransactionManager this1 = this.context.modules.transaction;
            if (global::evtedor.modules.StatUtils.checkParams(global::haxe.lang.Runtime.getField(stat, "params", 1836776262, true)))
            {
                global::haxe.root.Array tmp = global::evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(stat);
                if (( tmp.length >= 0 ))
                {
                    this1.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ScientificRevenueDataChanged(tmp)));
                }

            }

        }


        /// <summary>
        /// Removes each listed resource through removeResource and records it on stat. With
        /// trackSpentAmount true the stat gets the amount really taken, otherwise the requested
        /// amount: holding 30 and removing 50 records 30 in the first case and 50 in the second. A
        /// null flag counts as false.
        /// </summary>
        public virtual void doRemoveResources(object resources, object stat, object trackSpentAmount)
        {
            object trackAmount = ( (trackSpentAmount == null) ? ((object) (false) ) : trackSpentAmount );
            {
                int _g1 = 0;
                global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(resources);
                while (( _g1 < _g.length ))
                {
                    string resName = global::haxe.lang.Runtime.toString(_g.__get(_g1));
                    ++_g1;
                    int spentAmount = this.removeResource(resName, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(resources, resName)));
                    global::evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.spendResource(stat, resName, ( global::haxe.lang.Runtime.toBool(trackAmount) ? spentAmount : global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(resources, resName)) ));
                }
                
            }

        }


        /// <summary>
        /// Lowers one balance by amount, never below 0, and returns the part really taken. Holding
        /// 50 and removing 80 stores 0 and returns 50. A missing balance counts as 0 and is then
        /// written explicitly.
        /// </summary>
        public virtual int removeResource(string resourceName, int amount)
        {
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object player = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "player", 934865761, true) : null );
            object resources = ( (player != null) ? global::haxe.lang.Runtime.getField(player, "resources", 967890917, true) : null );
            object storageValue = ( (resources != null) ? global::haxe.root.Reflect.field(resources, resourceName) : null );
            int playerValue = ( (storageValue != null) ?global::haxe.lang.Runtime.toInt(storageValue) : 0 );
            int updated = ( playerValue - amount );
            if (( updated < 0 ))
            {
                updated = 0;
            }

            this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "resources", resourceName}), ((object) (updated) ));
            // The SpendResource event carries the requested amount, not the returned one, so in
            // the example above it reports 80.
            this.context.modules.commandEvents.events.push(global::evtedor.Event.SpendResource(resourceName, amount));
            return ( playerValue - updated );
        }


        /// <summary>
        /// Adds each resource through addResource, which applies the storage limit, and records on
        /// one stat the amount that really arrived for each resource. Afterwards it queues the
        /// revenue client event if the stat qualifies.
        /// </summary>
        public virtual void addResources(object resources, global::evtedor.ResourceChangeReason source)
        {
            object stat = this.createResourceChangeStat(source);
            {
                int _g1 = 0;
                global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(resources);
                while (( _g1 < _g.length ))
                {
                    string resName = global::haxe.lang.Runtime.toString(_g.__get(_g1));
                    ++_g1;
                    // The stat receives addResource's return value, so a resource that hit its
                    // limit is recorded with the smaller amount actually stored.
                    global::evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.receiveResource(stat, resName, this.addResource(resName, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(resources, resName)), source));
                }
                
            }

            global::evtedor.core.TransactionManager this1 = this.context.modules.transaction;
            if (global::evtedor.modules.StatUtils.checkParams(global::haxe.lang.Runtime.getField(stat, "params", 1836776262, true)))
            {
                global::haxe.root.Array tmp = global::evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(stat);
                if (( tmp.length >= 0 ))
                {
                    this1.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ScientificRevenueDataChanged(tmp)));
                }

            }

        }


        /// <summary>
        /// Single-resource form of addResources that also reports the part that did not fit, which
        /// is amount minus what addResource gained. Adding 500 with room for 300 returns 200.
        /// </summary>
        public virtual int addOneResource(string resourceName, int amount, global::evtedor.ResourceChangeReason source)
        {
            object stat = this.createResourceChangeStat(source);
            int value = this.addResource(resourceName, amount, source);
            global::evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.receiveResource(stat, resourceName, value);
            global::evtedor.core.TransactionManager this1 = this.context.modules.transaction;
            if (global::evtedor.modules.StatUtils.checkParams(global::haxe.lang.Runtime.getField(stat, "params", 1836776262, true)))
            {
                global::haxe.root.Array tmp = global::evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(stat);
                if (( tmp.length >= 0 ))
                {
                    this1.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ScientificRevenueDataChanged(tmp)));
                }

            }

            return ( amount - value );
        }


        /// <summary>
        /// Raises one balance by amount and returns the gain actually stored. Every resource except
        /// real is capped at getResourceLimit, so adding 500 to 800 with a limit of 1000 stores
        /// 1000 and returns 200.
        /// </summary>
        public virtual int addResource(string resourceName, int amount, global::evtedor.ResourceChangeReason source)
        {
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object player = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "player", 934865761, true) : null );
            object resources = ( (player != null) ? global::haxe.lang.Runtime.getField(player, "resources", 967890917, true) : null );
            object storageValue = ( (resources != null) ? global::haxe.root.Reflect.field(resources, resourceName) : null );
            int playerValue = ( (storageValue != null) ?global::haxe.lang.Runtime.toInt(storageValue) : 0 );
            int updated = ( playerValue + amount );
            if (( resourceName != "real" ))
            {
                // The limit is recomputed on every call, which includes perk and hero lookups, and
                // getResourceLimit throws when self.levels is missing and the base limit is
                // positive.
                int resourceLimit = this.getResourceLimit(resourceName);
                if (( updated > resourceLimit ))
                {
                    updated = resourceLimit;
                }

            }

            this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "resources", resourceName}), ((object) (updated) ));
            bool sendAmount = true;
            // For the reason whose enum index is 37, the GainResource event carries the full
            // requested amount and the later gain-based event is skipped. For every other reason
            // only the amount actually gained is reported, and only when it is positive.
            if (( source._hx_index == 37 ))
            {
                this.context.modules.commandEvents.events.push(global::evtedor.Event.GainResource(resourceName, amount, source));
                sendAmount = false;
            }
            else
            {
                sendAmount = true;
            }

            // gained is measured against the stored result, so a cap or a negative amount shows up
            // here rather than in amount.
            int gained = ( updated - playerValue );
            if ((( gained > 0 ) && sendAmount))
            {
                this.context.modules.commandEvents.events.push(global::evtedor.Event.GainResource(resourceName, gained, source));
            }
            else
            {
                // A negative gain means the balance was already above its limit, and the write
                // above has already lowered it to the limit. The method then logs a trace and
                // reports a gain of 0 instead of a negative number.
                if (( gained < 0 ))
                {
                    string msg = global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Tried to add resource ", resourceName), " ("), global::haxe.lang.Runtime.toString(((object) (amount) ))), ") when we already have more than storage capacity (cheat?).");
                    global::haxe.Log.trace.__hx_invoke2_o(((double) (0.0) ), msg, ((double) (0.0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"addResource", "evtedor.modules.PlayerModule", "PlayerModule.hx"}, new int[]{1981972957}, new double[]{((double) (275) )}));
                    gained = 0;
                }

            }

            return gained;
        }


        /// <summary>
        /// Adds reputation per type, capped by getReputationLimit, writes each total and pushes a
        /// GainReputation event with the capped gain. Holding 90 of a type with a limit of 100 and
        /// adding 30 stores 100 and reports 10, while the stat records the requested 30.
        /// </summary>
        public virtual void addReputation(object reputation, global::evtedor.ResourceChangeReason reason)
        {
            object stat = this.createResourceChangeStat(reason);
            {
                int _g1 = 0;
                global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(reputation);
                while (( _g1 < _g.length ))
                {
                    string repType = global::haxe.lang.Runtime.toString(_g.__get(_g1));
                    ++_g1;
                    object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                    object reputationValue = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "reputation", 1779036217, true) : null );
                    object storageValue = ( (reputationValue != null) ? global::haxe.root.Reflect.field(reputationValue, repType) : null );
                    int playerValue = ( (storageValue != null) ?global::haxe.lang.Runtime.toInt(storageValue) : 0 );
                    // Runtime.plus adds the stored value and the requested amount dynamically, and
                    // toInt turns the sum back into a whole number before the cap.
                    int sum = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.plus(((object) (playerValue) ), global::haxe.root.Reflect.field(reputation, repType)));
                    int reputationLimit = this.getReputationLimit(repType);
                    if (( sum > reputationLimit ))
                    {
                        sum = reputationLimit;
                    }

                    this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "reputation", repType}), ((object) (sum) ));
                    this.context.modules.commandEvents.events.push(global::evtedor.Event.GainReputation(repType, ( sum - playerValue )));
                    global::evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.receiveItem(stat, repType, "reputation", global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(reputation, repType)));
                }
                
            }

            global::evtedor.core.TransactionManager this2 = this.context.modules.transaction;
            if (global::evtedor.modules.StatUtils.checkParams(global::haxe.lang.Runtime.getField(stat, "params", 1836776262, true)))
            {
                global::haxe.root.Array tmp = global::evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(stat);
                if (( tmp.length >= 0 ))
                {
                    this2.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ScientificRevenueDataChanged(tmp)));
                }

            }

        }


        /// <summary>
        /// Reputation cap for one type. It is the headquarters def's reputationLimits at the
        /// player's headquarters level, plus the black market def's value at its level when the
        /// player has that building. Headquarters at a level giving 100 and a black market level
        /// giving 50 yield 150. The method throws when the player has no headquarters level or
        /// either def is missing.
        /// </summary>
        public virtual int getReputationLimit(string type)
        {
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object levelsObj = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "levels", 609205871, true) : null );
            object headquarters = ( (levelsObj != null) ?global::haxe.root.Reflect.field(levelsObj, "headquarters") : null );
            int headquartersLevel = 0;
            if (( headquarters != null ))
            {
                headquartersLevel = global::haxe.lang.Runtime.toInt(headquarters);
            }
            else
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:300: characters 33-100)");
            }

            object def = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", "headquarters"}));
            if (( def == null ))
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:301: characters 28-89)");
            }

            // The stored building level indexes the def's levels array directly, so it must be a
            // valid index into that array.
            object value = global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::evtedor.CastTools.as_HeadquartersDef(def), "levels", 609205871, true)) ).__get(headquartersLevel), "reputationLimits", 418646513, true), type);
            object self1 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object levelsObj1 = ( (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "levels", 609205871, true) : null );
            object blackMarket = ( (levelsObj1 != null) ?global::haxe.root.Reflect.field(levelsObj1, "blackMarket") : null );
            if (( blackMarket != null ))
            {
                object def1 = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", "blackMarket"}));
                if (( def1 == null ))
                {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:305: characters 31-91)");
                }

                // The black market's share is added only when self.levels has a blackMarket entry,
                // and it is read the same way as the headquarters value.
                value = ( global::haxe.lang.Runtime.toInt(value) + global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::evtedor.CastTools.as_BlackMarketDef(def1), "levels", 609205871, true)) ).__get(global::haxe.lang.Runtime.toInt(blackMarket)), "reputationLimits", 418646513, true), type)) );
            }

            return global::haxe.lang.Runtime.toInt(value);
        }


        /// <summary>
        /// Spends reputation per type. The player's reputation object is read once before the loop,
        /// and each type is handled on its own. A balance left above 0 is written, exactly 0
        /// deletes the entry, and a shortfall either throws or, with spendReal, is bought with
        /// real, after which the entry is deleted. The main stat always records the full cost.
        /// </summary>
        public virtual void spendReputation(object reputationCost, global::evtedor.ResourceChangeReason reason, bool spendReal)
        {
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object reputationValue = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "reputation", 1779036217, true) : null );
            object playerReputation = ( (reputationValue != null) ?reputationValue : null );
            object stat = this.createResourceChangeStat(reason);
            {
                int _g1 = 0;
                global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(reputationCost);
                while (( _g1 < _g.length ))
                {
                    string repType = global::haxe.lang.Runtime.toString(_g.__get(_g1));
                    ++_g1;
                    object cost = global::haxe.root.Reflect.field(reputationCost, repType);
                    // A missing reputation object or type counts as 0, so spending 20 of a type
                    // the player never had gives reputationLeft -20.
                    int reputationLeft = ( global::haxe.lang.Runtime.toInt(( ( ( playerReputation != null ) && global::haxe.root.Reflect.hasField(playerReputation, repType) ) ?global::haxe.root.Reflect.field(playerReputation, repType) : ((object) (0) ) )) - global::haxe.lang.Runtime.toInt(cost) );
                    if (( reputationLeft < 0 ))
                    {
                        if ((!spendReal))
                        {
                            throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Недостаточно репутации ", repType), " для покупки"));
                        }

                        // The exchange is asked for the shortfall as a positive amount, under
                        // force when the type is force and under loyality for any other type. A
                        // shortfall of 20 is priced as { force: 20 } or { loyality: 20 }.
                        string this1 = ( ( repType == "force" ) ?"force" : "loyality" );
                        object change = global::haxe.root._DynamicObject.DynamicObject_Impl_.make(this1, ((object) (-( reputationLeft )) ));
                        object cost1 = this.context.modules.resourceExchange.getResourcesCost(change, "default");
                        int goldAmount = ((int) (global::haxe.lang.Runtime.getField_f(cost1, "total", 338842564, true)) );
                        // Same real check as in spendResources: the reduced real balance is
                        // written before the comparison can throw.
                        if (( this.removeResource("real", goldAmount) < goldAmount ))
                        {
                            throw global::haxe.lang.HaxeException.wrap("Недостаточно реала для докупки ресурсов");
                        }

                        object gold = this.createResourceChangeStat(global::evtedor.ResourceChangeReason.PurchaseByGold(repType));
                        global::evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.spendResource(gold, "real", goldAmount);
                        global::evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.receiveItem(gold, repType, "reputation", -( reputationLeft ));
                        global::evtedor.core.TransactionManager this2 = this.context.modules.transaction;
                        if (global::evtedor.modules.StatUtils.checkParams(global::haxe.lang.Runtime.getField(gold, "params", 1836776262, true)))
                        {
                            global::haxe.root.Array tmp = global::evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(gold);
                            if (( tmp.length >= 0 ))
                            {
                                this2.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ScientificRevenueDataChanged(tmp)));
                            }

                        }

                        // The bought amount exactly fills the gap, so the balance ends at 0 and
                        // the entry is removed, as in the equal case below.
                        this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "reputation", repType}));
                    }
                    else
                    {
                        if (( reputationLeft == 0 ))
                        {
                            this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "reputation", repType}));
                        }
                        else
                        {
                            this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "reputation", repType}), ((object) (reputationLeft) ));
                        }

                    }

                    if (( stat != null ))
                    {
                        // stat is never null here, because createResourceChangeStat was called
                        // above; the full cost is recorded whether or not part of it was bought.
                        global::evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.spendItem(stat, repType, "reputation", global::haxe.lang.Runtime.toInt(cost));
                    }

                }
                
            }

            global::evtedor.core.TransactionManager this3 = this.context.modules.transaction;
            if (global::evtedor.modules.StatUtils.checkParams(global::haxe.lang.Runtime.getField(stat, "params", 1836776262, true)))
            {
                global::haxe.root.Array tmp1 = global::evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(stat);
                if (( tmp1.length >= 0 ))
                {
                    this3.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ScientificRevenueDataChanged(tmp1)));
                }

            }

        }


        /// <summary>
        /// Adds experience, records it as an experience item, and compares the level before and
        /// after through getLevel. On a level change it updates the player's own base on the global
        /// map, calls each levelChanged function with the new level in array order, and queues
        /// updateClanMemberLevel as a server command when the player has a clanId. The amount is
        /// not checked, so a negative amount lowers the total and can lower the level.
        /// </summary>
        public virtual void addExp(int amount, global::evtedor.ResourceChangeReason reason)
        {
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object player = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "player", 934865761, true) : null );
            object storageValue = ( (player != null) ? global::haxe.lang.Runtime.getField(player, "exp", 5049501, true) : null );
            int playerValue = ( (storageValue != null) ?global::haxe.lang.Runtime.toInt(storageValue) : 0 );
            int expValue = ( playerValue + amount );
            this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "exp"}), ((object) (expValue) ));
            object stat = this.createResourceChangeStat(reason);
            global::evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.receiveItem(stat, "exp", "experience", amount);
            global::evtedor.core.TransactionManager this1 = this.context.modules.transaction;
            if (global::evtedor.modules.StatUtils.checkParams(global::haxe.lang.Runtime.getField(stat, "params", 1836776262, true)))
            {
                global::haxe.root.Array tmp = global::evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(stat);
                if (( tmp.length >= 0 ))
                {
                    this1.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ScientificRevenueDataChanged(tmp)));
                }

            }

            int oldLvl = this.getLevel(playerValue);
            int newLvl = this.getLevel(expValue);
            // Only a crossed level boundary matters: a gain that stays within one level triggers
            // nothing beyond the stat.
            if (( newLvl != oldLvl ))
            {
                this.context.modules.globalMap.setOwnBaseLevel(newLvl);
                {
                    int _g = 0;
                    global::haxe.root.Array _g1 = this.levelChanged;
                    while (( _g < _g1.length ))
                    {
                        global::haxe.lang.Function listener = ((global::haxe.lang.Function) (_g1.__get(_g)) );
                        ++_g;
                        listener.__hx_invoke1_o(((double) (newLvl) ), global::haxe.lang.Runtime.undefined);
                    }
                    
                }

                object self1 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                // A missing self or clanId skips the clan update, so only clan members send the
                // new level to the server.
                if (( ( (self1 != null) ?global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self1, "clanId", 84724049, true)) : null ) != null ))
                {
                    this.context.modules.transaction.changes.push(global::evtedor.core.Change.ExecuteServerCommand("updateClanMemberLevel", new global::haxe.root.Array(new object[]{})));
                }

            }

        }


        /// <summary>
        /// Adds delta to the rating, clamped at 0, and reports both the applied change and the new
        /// value. A rating of 30 with delta -50 stores 0 and reports a change of -30 and a value of
        /// 0.
        /// </summary>
        public virtual void changeRating(int delta)
        {
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object player = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "player", 934865761, true) : null );
            object storageValue = ( (player != null) ? global::haxe.lang.Runtime.getField(player, "rating", 998913053, true) : null );
            int playerValue = ( (storageValue != null) ?global::haxe.lang.Runtime.toInt(storageValue) : 0 );
            int newValue = ( playerValue + delta );
            if (( newValue < 0 ))
            {
                newValue = 0;
            }

            this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "rating"}), ((object) (newValue) ));
            this.context.modules.commandEvents.events.push(global::evtedor.Event.ChangeRating(( newValue - playerValue ), newValue));
        }


        /// <summary>
        /// Picks the hard or normal value from spawnSettings: victoryNpcRatingReward after a win,
        /// or defeatNpcRatingLoss negated after a loss, and hands it to changeNpcRating.
        /// </summary>
        public virtual void modifyNpcRating(bool victory, bool hard)
        {
            if (victory)
            {
                object def = this.context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "victoryNpcRatingReward"}));
                this.changeNpcRating(( hard ? ((int) (global::haxe.lang.Runtime.getField_f(def, "hard", 1158164203, true)) ) : ((int) (global::haxe.lang.Runtime.getField_f(def, "normal", 812216871, true)) ) ));
            }
            else
            {
                object def1 = this.context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "defeatNpcRatingLoss"}));
                this.changeNpcRating(-( ( hard ? ((int) (global::haxe.lang.Runtime.getField_f(def1, "hard", 1158164203, true)) ) : ((int) (global::haxe.lang.Runtime.getField_f(def1, "normal", 812216871, true)) ) ) ));
            }

        }


        /// <summary>
        /// Adds change to the NPC rating and clamps the result between 0 and
        /// spawnSettings.maximumNpcRating. The maximum is read only when the result is not below 0.
        /// With a rating of 90, a change of 20 and a maximum of 100, the stored value is 100.
        /// </summary>
        public virtual void changeNpcRating(int change)
        {
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object player = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "player", 934865761, true) : null );
            object storageValue = ( (player != null) ? global::haxe.lang.Runtime.getField(player, "npcRating", 783851742, true) : null );
            int playerValue = ( (storageValue != null) ? global::haxe.lang.Runtime.toInt(storageValue) : 0 );
            int newValue = ( playerValue + change );
            if (( newValue < 0 ))
            {
                newValue = 0;
            }
            else
            {
                int maximumNpcRating = global::haxe.lang.Runtime.toInt(this.context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "maximumNpcRating"})));
                if (( newValue > maximumNpcRating ))
                {
                    newValue = maximumNpcRating;
                }

            }

            this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "npcRating"}), ((object) (newValue) ));
            // The pack is looked up for the rating before the change, and the hard NPC map setting
            // is cleared when the new rating exceeds that pack's maxNpcRating. An old rating of 40
            // in a pack with maxNpcRating 50, moving to 55, triggers unsetNpcMapHard.
            if (( newValue > ((int) (global::haxe.lang.Runtime.getField_f(this.context.modules.globalMap.getNpcPack(playerValue), "maxNpcRating", 1178337690, true)) ) ))
            {
                this.context.modules.globalMap.unsetNpcMapHard();
            }

        }


        /// <summary>
        /// Converts clan donation experience to a level index over defs.clanDonateLevels, whose exp
        /// thresholds must rise with the index and which needs at least two entries. Below the last
        /// threshold it returns the highest index whose threshold is reached. From the last
        /// threshold on, each further step the size of the last gap adds one level. With thresholds
        /// 0, 100, 300, 600: exp 250 gives 1, exp 600 gives 3, and exp 1000 gives 3 + floor(400 /
        /// 300) = 4.
        /// </summary>
        public virtual int clanDonateExpToLevel(int exp)
        {
            global::haxe.root.Array levels = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"clanDonateLevels"}))) );
            if (( exp < ((int) (global::haxe.lang.Runtime.getField_f(levels.__get(( levels.length - 1 )), "exp", 5049501, true)) ) ))
            {
                int i = ( levels.length - 1 );
                // The pre-decrement starts the scan at length - 2, since the last threshold is
                // already known to lie above exp. Exp below the first threshold runs out of
                // entries and throws.
                while (( ( i = ( i - 1 ) ) >= 0 ))
                {
                    if (( exp >= ((int) (global::haxe.lang.Runtime.getField_f(levels.__get(i), "exp", 5049501, true)) ) ))
                    {
                        return i;
                    }

                }
                
                throw global::haxe.lang.HaxeException.wrap("bad clan donate levels");
            }

            int lastExp = ((int) (global::haxe.lang.Runtime.getField_f(levels.__get(( levels.length - 1 )), "exp", 5049501, true)) );
            int prevExp = ((int) (global::haxe.lang.Runtime.getField_f(levels.__get(( levels.length - 2 )), "exp", 5049501, true)) );
            // The floor keeps partial steps from counting, so exp 899 with a last gap of 300 still
            // gives 3 + floor(299 / 300) = 3.
            return ( ( levels.length - 1 ) + ((int) (global::System.Math.Floor(( ((double) (( exp - lastExp )) ) / ((double) (( lastExp - prevExp )) ) ))) ) );
        }


        /// <summary>
        /// Def for the level after the player's current clan donation level, where a missing
        /// clanDonateExp counts as 0. Past the end of the table the last def is returned again, so
        /// every level reached through the overflow formula sees the same final def.
        /// </summary>
        public virtual object getClanDonateNextLevelDef()
        {
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object expObj = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "player", 934865761, true) : null );
            object exp = ( (expObj != null) ? global::haxe.lang.Runtime.getField(expObj, "clanDonateExp", 868347832, true) : null );
            int nextLevelIndex = ( this.clanDonateExpToLevel(( (exp != null) ?global::haxe.lang.Runtime.toInt(exp) : 0 )) + 1 );
            global::haxe.root.Array levels = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"clanDonateLevels"}))) );
            if (( nextLevelIndex >= levels.length ))
            {
                nextLevelIndex = ( levels.length - 1 );
            }

            return levels.__get(nextLevelIndex);
        }


        /// <summary>
        /// Returns the def of the highest level whose exp threshold is reached, scanning from the
        /// end. Unlike clanDonateExpToLevel it never goes past the last def, and exp below every
        /// threshold throws.
        /// </summary>
        public virtual object clanDonateExpToLevelDef(int exp)
        {
            global::haxe.root.Array levels = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"clanDonateLevels"}))) );
            int i = levels.length;
            while (( ( i = ( i - 1 ) ) >= 0 ))
            {
                object level = levels.__get(i);
                if (( exp >= ((int) (global::haxe.lang.Runtime.getField_f(level, "exp", 5049501, true)) ) ))
                {
                    return level;
                }

            }
            
            throw global::haxe.lang.HaxeException.wrap("bad clan donate levels settings");
        }


        /// <summary>
        /// Values donated resources in clan donation experience, using the resourceToExpExchange
        /// rates of the player's current donation level. Each amount is multiplied by its rate and
        /// the sum is rounded once, so wood 150 at 0.5 and stone 3 at 0.5 give 75 + 1.5 = 76.5,
        /// which rounds to 77.
        /// </summary>
        public virtual int clanDonateResourcesToExp(object resources)
        {
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object expObj = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "player", 934865761, true) : null );
            object exp = ( (expObj != null) ? global::haxe.lang.Runtime.getField(expObj, "clanDonateExp", 868347832, true) : null );
            object exchangeRates = global::haxe.lang.Runtime.getField(this.clanDonateExpToLevelDef(( (exp != null) ?global::haxe.lang.Runtime.toInt(exp) : 0 )), "resourceToExpExchange", 1754069111, true);
            double totalExp = 0.0;
            {
                int _g1 = 0;
                global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(resources);
                while (( _g1 < _g.length ))
                {
                    string resource = global::haxe.lang.Runtime.toString(_g.__get(_g1));
                    ++_g1;
                    totalExp = ( totalExp + ( global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(resources, resource)) * global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(exchangeRates, resource)) ) );
                }
                
            }

            return global::haxe.root.Math.round(totalExp);
        }


        /// <summary>
        /// Clears the donation limits once clan.clanDonateCooldown has passed since
        /// self.clanDonateTime. A donation time of 1000 with a cooldown of 3600 resets from time
        /// 4600 on. A missing donation time counts as 0, so the reset happens as soon as time
        /// reaches the cooldown.
        /// </summary>
        public virtual void tryResetClanDonateResourcesLimit(double time)
        {
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object storageValue = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "clanDonateTime", 533635218, true) : null );
            double clanDonateTime = ( (storageValue != null) ?global::haxe.lang.Runtime.toDouble(storageValue) : 0.0 );
            double nextResetTime = ( clanDonateTime + global::haxe.lang.Runtime.toDouble(this.context.defs._get(new global::haxe.root.Array(new object[]{"clan", "clanDonateCooldown"}))) );
            if (( time >= nextResetTime ))
            {
                this.resetClanDonateResourcesLimit();
            }

        }


        /// <summary>
        /// Clears the donation limit early for real. The price is taken from
        /// clan.clanDonateLimitResetCost at the index of earlier paid resets and holds at the last
        /// entry: with costs 10, 20, 50, the fourth and every later reset cost 50. spendResources
        /// runs first with spendReal false, so a player short of real gets an exception and neither
        /// the donated amounts nor the counter change. clanDonateTime stays as it is.
        /// </summary>
        public virtual void resetClanDonateResourcesLimitForReal()
        {
            int limitResets = 0;
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object limitsResets = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "clanDonateLimitResets", 782726010, true) : null );
            if (( limitsResets != null ))
            {
                limitResets = global::haxe.lang.Runtime.toInt(limitsResets);
            }

            global::haxe.root.Array costs = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"clan", "clanDonateLimitResetCost"}))) );
            object cost = costs.__get(( ( limitResets >= costs.length ) ? ( costs.length - 1 ) : limitResets ));
            this.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (global::haxe.lang.Runtime.toInt(cost)) )), global::evtedor.ResourceChangeReason.ClanLimitSkip, ((object) (false) ), null);
            this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "clanDonateResources"}));
            // The counter grows only after the payment succeeded, so the next paid reset moves one
            // step along the cost list.
            this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "clanDonateLimitResets"}), ((object) (( limitResets + 1 )) ));
        }


        /// <summary>
        /// Removes the donated amounts, the donation time and the paid reset counter together, so
        /// the next paid reset is priced from the first cost entry again.
        /// </summary>
        public virtual void resetClanDonateResourcesLimit()
        {
            this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "clanDonateResources"}));
            this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "clanDonateTime"}));
            this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "clanDonateLimitResets"}));
        }


        /// <summary>
        /// Moves dock resources into storage as far as capacity allows. Whatever does not fit stays
        /// in the dock, and an empty remainder removes the dock entry through setDockResources.
        /// </summary>
        public virtual void collectDockResources()
        {
            global::evtedor.modules.PlayerModule _gthis = this;
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object res = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "dockResources", 1373166194, true) : null );
            if (( res != null ))
            {
                _gthis.setDockResources(_gthis.addResourcesGetOverhead(res, global::evtedor.ResourceChangeReason.DockResources));
            }

        }


        /// <summary>
        /// Takes a share of each dock resource by resRemoveMultiplier, truncating each share toward
        /// zero, so 100 wood at 0.25 gives 25. The loot amounts become the new dock contents
        /// through setDockResources, and the method returns the remaining amount of each resource,
        /// here wood 75. A loot of 0 and a remainder of 0 are left out of their objects.
        /// </summary>
        public virtual object applyDockPlundering(object resRemoveMultiplier)
        {
            global::evtedor.modules.PlayerModule _gthis = this;
            object resourceDiff = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object res = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "dockResources", 1373166194, true) : null );
            if (( res != null ))
            {
                object dockResLeft = res;
                object dockResLootAmount = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
                {
                    int _g1 = 0;
                    global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(dockResLeft);
                    while (( _g1 < _g.length ))
                    {
                        string resType = global::haxe.lang.Runtime.toString(_g.__get(_g1));
                        ++_g1;
                        int lootAmnt = ((int) (( global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(dockResLeft, resType)) * global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(resRemoveMultiplier, resType)) )) );
                        if (( lootAmnt > 0 ))
                        {
                            global::haxe.root.Reflect.setField(dockResLootAmount, resType, ((object) (lootAmnt) ));
                        }

                        int left = ( global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(dockResLeft, resType)) - lootAmnt );
                        if (( left > 0 ))
                        {
                            global::haxe.root.Reflect.setField(resourceDiff, resType, ((object) (left) ));
                        }

                    }
                    
                }

                // When nothing was looted, dockResLootAmount has no fields and the dock entry is
                // deleted.
                _gthis.setDockResources(dockResLootAmount);
            }

            return resourceDiff;
        }


        /// <summary>
        /// Writes the dock object, or deletes the dock entry when the object has no fields, so an
        /// empty dock is never stored as an empty object.
        /// </summary>
        public virtual void setDockResources(object resources)
        {
            if (( global::haxe.root.Reflect.fields(resources).length > 0 ))
            {
                this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "dockResources"}), resources);
            }
            else
            {
                this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "dockResources"}));
            }

        }


        /// <summary>
        /// Credits a reward up to each resource's free room and returns what did not fit. Real is
        /// never limited: its free room is taken to be the reward itself, so it is added in full
        /// and never overflows. Wood 500 with room for 300 adds 300 and returns { wood: 200 }.
        /// addResources runs only when something fits, and all fitting resources share one stat.
        /// </summary>
        public virtual object addResourcesGetOverhead(object reward, global::evtedor.ResourceChangeReason reason)
        {
            object overheadReward = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
            object rewardAdded = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
            {
                int _g1 = 0;
                global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(reward);
                while (( _g1 < _g.length ))
                {
                    string resType = global::haxe.lang.Runtime.toString(_g.__get(_g1));
                    ++_g1;
                    object rewardAmount = global::haxe.root.Reflect.field(reward, resType);
                    object remainStorageCapacity = ( ( resType == "real" ) ?rewardAmount : ((object) (this.getRemainStorageCapacity(resType)) ) );
                    int rewardBeAdded = ((int) (global::System.Math.Min(global::haxe.lang.Runtime.toDouble(rewardAmount), global::haxe.lang.Runtime.toDouble(remainStorageCapacity))) );
                    if (( rewardBeAdded > 0 ))
                    {
                        global::haxe.root.Reflect.setField(rewardAdded, resType, ((object) (rewardBeAdded) ));
                    }

                    // The overflow is the reward minus the free room, recorded only when the
                    // reward is larger. Because the two are equal for real, real never appears in
                    // the result.
                    if (( global::haxe.lang.Runtime.compare(rewardAmount, remainStorageCapacity) > 0 ))
                    {
                        global::haxe.root.Reflect.setField(overheadReward, resType, ((object) (( global::haxe.lang.Runtime.toInt(rewardAmount) - global::haxe.lang.Runtime.toInt(remainStorageCapacity) )) ));
                    }

                }
                
            }

            if (( global::haxe.root.Reflect.fields(rewardAdded).length > 0 ))
            {
                this.addResources(rewardAdded, reason);
            }

            return overheadReward;
        }


        /// <summary>
        /// Adds resources and sends the overflow to the dock. The current dock contents are copied,
        /// merged with the new resources and credited together, so the dock is collected here as
        /// well. The overflow, capped per resource by the current dock level's capacity, becomes
        /// the new dock contents. Returns null when nothing overflowed, otherwise an object whose
        /// single key names the limit hit, storageCapacity or dockCapacity, holding the full
        /// overflow.
        /// </summary>
        public virtual object addResourcesAddOverheadToDock(object resources, global::evtedor.ResourceChangeReason reason)
        {
            object dockChanged = null;
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object currentDockResources = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "dockResources", 1373166194, true) : null );
            // The copy keeps the merge below from writing into the dock object that storage still
            // holds.
            object dockResources = global::evtedor.core.CopyObject.copyObjectDynamic(( (currentDockResources != null) ?currentDockResources : new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}) ));
            dockResources = global::evtedor.ResourceTools.add(dockResources, resources);
            object dockOverhead = this.addResourcesGetOverhead(dockResources, reason);
            if (( global::haxe.root.Reflect.fields(dockOverhead).length > 0 ))
            {
                dockChanged = global::haxe.root._DynamicObject.DynamicObject_Impl_.make("storageCapacity", dockOverhead);
            }

            object newDockResources = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
            object dockDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", "dock"}));
            if (( dockDef == null ))
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:697: characters 23-76)");
            }

            object dock = global::evtedor.CastTools.as_DockDef(dockDef);
            object self1 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object statValue = ( (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "levels", 609205871, true) : null );
            object levels = ( (statValue != null) ?global::haxe.root.Reflect.field(statValue, "dock") : null );
            // A missing dock level becomes -1 and skips the dock update, so the dock entry is not
            // rewritten. The returned object then still reports the overflow under
            // storageCapacity.
            int dockLvl = ( (levels != null) ?global::haxe.lang.Runtime.toInt(levels) : -1 );
            if (( dockLvl > -1 ))
            {
                global::haxe.root.Array levels1 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(dock, "levels", 609205871, true)) );
                object self2 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                object statValue1 = ( (self2 != null) ? global::haxe.lang.Runtime.getField(self2, "levels", 609205871, true) : null );
                object levels2 = ( (statValue1 != null) ?global::haxe.root.Reflect.field(statValue1, "dock") : null );
                object dockLevel = levels1.__get(( (levels2 != null) ? global::haxe.lang.Runtime.toInt(levels2) : 0 ));
                {
                    int _g1 = 0;
                    global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(dockOverhead);
                    while (( _g1 < _g.length ))
                    {
                        string resType = global::haxe.lang.Runtime.toString(_g.__get(_g1));
                        ++_g1;
                        // A resource the dock level has no capacity entry for is left out of the
                        // new dock and switches the result to dockCapacity. A resource above
                        // capacity is stored at capacity and switches it as well; with a capacity
                        // of 200, an overflow of 250 stores 200.
                        if ((!global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(dockLevel, "capacity", 1136329018, true), resType)))
                        {
                            dockChanged = global::haxe.root._DynamicObject.DynamicObject_Impl_.make("dockCapacity", dockOverhead);
                        }
                        else
                        {
                            object resourceAmountToAdd = global::haxe.root.Reflect.field(dockOverhead, resType);
                            object capacity = global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(dockLevel, "capacity", 1136329018, true), resType);
                            if (( global::haxe.lang.Runtime.compare(resourceAmountToAdd, capacity) > 0 ))
                            {
                                global::haxe.root.Reflect.setField(newDockResources, resType, capacity);
                                dockChanged = global::haxe.root._DynamicObject.DynamicObject_Impl_.make("dockCapacity", dockOverhead);
                            }
                            else
                            {
                                global::haxe.root.Reflect.setField(newDockResources, resType, resourceAmountToAdd);
                            }

                        }

                    }
                    
                }

                this.setDockResources(newDockResources);
            }

            return dockChanged;
        }


        /// <summary>
        /// Real is always available. Any other resource is available exactly when
        /// self.resourceLimits has an entry for it, whatever that entry's value is.
        /// </summary>
        public virtual bool isResourceAvailable(string resourceType)
        {
            if (( resourceType != "real" ))
            {
                object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                object statValue = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "resourceLimits", 404853830, true) : null );
                object resource = ( (statValue != null) ?global::haxe.root.Reflect.field(statValue, resourceType) : null );
                return ( resource != null );
            }

            return true;
        }


        /// <summary>
        /// Stores the new name and counts the rename. The count starts from 0 when absent, so the
        /// first rename stores 1.
        /// </summary>
        public virtual void updateName(string name)
        {
            this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "name"}), ((object) (name) ));
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object player = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "player", 934865761, true) : null );
            object renamesCountValue = ( (player != null) ? global::haxe.lang.Runtime.getField(player, "renamesCount", 1199903066, true) : null );
            int renamesCount = ( (renamesCountValue != null) ?global::haxe.lang.Runtime.toInt(renamesCountValue) : 0 );
            this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "renamesCount"}), ((object) (( renamesCount + 1 )) ));
        }


        /// <summary>
        /// Applies each part of a reward in a fixed order (chests, hero abilities, consumables,
        /// resources, heroes, hero parts) and returns one single-key entry per granted item. Chests
        /// produce no entries. Hero abilities produce one entry per unit of count; resources and
        /// consumables one per type; heroes one per hero, holding the new hero id under hero; hero
        /// parts one per def. resourcesToDock decides whether resources overflow into the dock or
        /// are simply capped by storage.
        /// </summary>
        public virtual global::haxe.root.Array recieveRewards(object reward, object rewardReason, global::evtedor.ResourceChangeReason resourceChangeReason, bool resourcesToDock, double time)
        {
            global::evtedor.modules.PlayerModule _gthis = this;
            global::haxe.root.Array rewardArray = new global::haxe.root.Array();
            object rewardChests = global::haxe.lang.Runtime.getField(reward, "chests", 974865042, true);
            if (( rewardChests != null ))
            {
                int _g1 = 0;
                global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(rewardChests);
                while (( _g1 < _g.length ))
                {
                    string chestId = global::haxe.lang.Runtime.toString(_g.__get(_g1));
                    ++_g1;
                    _gthis.context.modules.chests.addChests(chestId, time, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(rewardChests, chestId)), rewardReason);
                }

            }

            global::haxe.root.Array rewardHeroAbilities = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(reward, "heroAbilities", 2106764590, true)) );
            if (( rewardHeroAbilities != null ))
            {
                // All hero ability grants in this reward share one stat. It is passed to the hero
                // abilities module for each grant and turned into revenue data once, after the
                // loop.
                object reason = _gthis.context.modules.player.createResourceChangeStat(resourceChangeReason);
                {
                    int _g = 0;
                    while (( _g < rewardHeroAbilities.length ))
                    {
                        object hero = rewardHeroAbilities.__get(_g);
                        ++_g;
                        {
                            int _g1 = 0;
                            int _g2 = ((int) (global::haxe.lang.Runtime.getField_f(hero, "count", 1248019663, true)) );
                            while (( _g1 < _g2 ))
                            {
                                ++_g1;
                                object item = null;
                                object value = null;
                                string this1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true));
                                int this2 = ((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) );
                                value = new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{this1}, new int[]{1919096196}, new double[]{((double) (this2) )});
                                item = new global::haxe.lang.DynamicObject(new int[]{693999296}, new object[]{value}, new int[]{}, new double[]{});
                                rewardArray.push(item);
                            }
                            
                        }

                        // The module gets the whole count in one call, while the entries above
                        // list each unit separately.
                        _gthis.context.modules.heroAbilities.addHeroAbilityCardItems(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true)), ((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) ), ((int) (global::haxe.lang.Runtime.getField_f(hero, "count", 1248019663, true)) ), reason);
                    }
                    
                }

                global::evtedor.core.TransactionManager this3 = _gthis.context.modules.transaction;
                if (global::evtedor.modules.StatUtils.checkParams(global::haxe.lang.Runtime.getField(reason, "params", 1836776262, true)))
                {
                    global::haxe.root.Array tmp = global::evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(reason);
                    if (( tmp.length >= 0 ))
                    {
                        this3.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ScientificRevenueDataChanged(tmp)));
                    }

                }

            }

            object rewardConsumables = global::haxe.lang.Runtime.getField(reward, "consumables", 1021241968, true);
            if (( rewardConsumables != null ))
            {
                // Consumables are granted before their entries are built, and the entries carry
                // the amounts from the reward.
                _gthis.context.modules.consumables.addConsumables(rewardConsumables, resourceChangeReason);
                {
                    int _g1 = 0;
                    global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(rewardConsumables);
                    while (( _g1 < _g.length ))
                    {
                        string consId = global::haxe.lang.Runtime.toString(_g.__get(_g1));
                        ++_g1;
                        object item1 = null;
                        object value1 = null;
                        object this4 = global::haxe.root.Reflect.field(rewardConsumables, consId);
                        value1 = new global::haxe.lang.DynamicObject(new int[]{1248019663, 1461859584}, new object[]{this4, consId}, new int[]{}, new double[]{});
                        item1 = new global::haxe.lang.DynamicObject(new int[]{1380487884}, new object[]{value1}, new int[]{}, new double[]{});
                        rewardArray.push(item1);
                    }
                    
                }
            }

            object rewardResources = global::haxe.lang.Runtime.getField(reward, "resources", 967890917, true);
            if (( rewardResources != null ))
            {
                {
                    int _g1 = 0;
                    global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(rewardResources);
                    while (( _g1 < _g.length ))
                    {
                        string resType = global::haxe.lang.Runtime.toString(_g.__get(_g1));
                        ++_g1;
                        object item2 = null;
                        object value2 = null;
                        object this6 = global::haxe.root.Reflect.field(rewardResources, resType);
                        // Resource entries carry the requested amounts and are pushed before any
                        // crediting, so they can exceed what storage actually accepted.
                        value2 = new global::haxe.lang.DynamicObject(new int[]{1292432058, 1426264536}, new object[]{resType, this6}, new int[]{}, new double[]{});
                        item2 = new global::haxe.lang.DynamicObject(new int[]{110295551}, new object[]{value2}, new int[]{}, new double[]{});
                        rewardArray.push(item2);
                    }
                    
                }

                // The dock variant's result, which says which limit was hit, is not passed on to
                // the caller.
                if (resourcesToDock)
                {
                    _gthis.context.modules.player.addResourcesAddOverheadToDock(rewardResources, resourceChangeReason);
                }
                else
                {
                    _gthis.context.modules.player.addResources(rewardResources, resourceChangeReason);
                }

            }

            global::haxe.root.Array rewardHeroes = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(reward, "heroes", 138740456, true)) );
            if (( rewardHeroes != null ))
            {
                int _g_current = 0;
                int _g_length = rewardHeroes.length;
                while (( _g_current < _g_length ))
                {
                    int i = _g_current++;
                    // boost is passed through only when present. addHero returns the new hero's
                    // id, which addRewards later picks out of the entries.
                    object boostValue = global::haxe.lang.Runtime.getField(rewardHeroes.__get(i), "boost", 922232611, true);
                    object item3 = null;
                    int heroId = _gthis.context.modules.heroes.addHero(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(rewardHeroes.__get(i), "defId", 1461859584, true)), rewardReason, time, ( (boostValue != null) ?boostValue : null ));
                    item3 = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{1158363130}, new double[]{((double) (heroId) )});
                    rewardArray.push(item3);
                }
                
            }

            object rewardHeroParts = global::haxe.lang.Runtime.getField(reward, "heroParts", 2041093830, true);
            if (( rewardHeroParts != null ))
            {
                {
                    int _g1 = 0;
                    global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(rewardHeroParts);
                    while (( _g1 < _g.length ))
                    {
                        string heroDefId = global::haxe.lang.Runtime.toString(_g.__get(_g1));
                        ++_g1;
                        // The heroes module turns the raw addHeroParts result into the entry
                        // value, using the hero id that the result reports.
                        object result = _gthis.context.modules.heroes.addHeroParts(heroDefId, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(rewardHeroParts, heroDefId)), rewardReason, time);
                        object value3 = null;
                        object value4 = _gthis.context.modules.heroes.convertAddHeroPartsResult(((object) (((int) (global::haxe.lang.Runtime.getField_f(result, "heroId", 138734197, true)) )) ), heroDefId, result);
                        value3 = new global::haxe.lang.DynamicObject(new int[]{1472908557}, new object[]{value4}, new int[]{}, new double[]{});
                        rewardArray.push(value3);
                    }
                    
                }
            }

            return rewardArray;
        }


        /// <summary>
        /// Applies the reward like recieveRewards and keeps only the ids of newly added heroes,
        /// taking an entry when its first field is named hero. A reward with two heroes and some
        /// resources returns the two hero ids.
        /// </summary>
        public virtual global::haxe.root.Array addRewards(object reward, object rewardReason, global::evtedor.ResourceChangeReason resourceChangeReason, bool resourcesToDock, double time)
        {
            global::haxe.root.Array rewards = this.recieveRewards(reward, rewardReason, resourceChangeReason, resourcesToDock, time);
            global::haxe.root.Array heroesReceived = new global::haxe.root.Array();
            {
                int _g = 0;
                while (( _g < rewards.length ))
                {
                    object r = rewards.__get(_g);
                    ++_g;
                    if (( global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(r).__get(0)) == "hero" ))
                    {
                        heroesReceived.push(((object) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(r, "hero", 1158363130, true))) ));
                    }

                }
                
            }

            return heroesReceived;
        }


        /// <summary>
        /// Dynamic field writes are dispatched on the field name hash. The four fields of this
        /// class are assigned with a cast, and every other hash goes to the base object.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            switch (hash)
            {
                case 223767557:
                {
                    this.playerQueries = ((global::evtedor.modules.player.PlayerQueries) (value) );
                    return value;
                }

                case 729430992:
                {
                    this.levelChanged = ((global::haxe.root.Array) (value) );
                    return value;
                }

                case 476440277:
                {
                    this.levelProvider = ((global::evtedor.modules.player.PlayerLevelProvider) (value) );
                    return value;
                }

                case 427267567:
                {
                    this.context = ((global::evtedor.Context) (value) );
                    return value;
                }

                default:
                {
                    return base.__hx_setField(field, hash, value, handleProperties);
                }

            }

        }


        /// <summary>
        /// Dynamic reads: a method name returns a Closure bound to this instance, one of the four
        /// fields returns its current value, and anything else is passed to the base object.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 323490307:
                {
                    return new global::haxe.lang.Closure(this, "addRewards", 323490307);
                }

                case 553634825:
                {
                    return new global::haxe.lang.Closure(this, "recieveRewards", 553634825);
                }

                case 28597492:
                {
                    return new global::haxe.lang.Closure(this, "updateName", 28597492);
                }

                case 679358417:
                {
                    return new global::haxe.lang.Closure(this, "isResourceAvailable", 679358417);
                }

                case 1323301247:
                {
                    return new global::haxe.lang.Closure(this, "addResourcesAddOverheadToDock", 1323301247);
                }

                case 41909254:
                {
                    return new global::haxe.lang.Closure(this, "addResourcesGetOverhead", 41909254);
                }

                case 305885552:
                {
                    return new global::haxe.lang.Closure(this, "setDockResources", 305885552);
                }

                case 2018488231:
                {
                    return new global::haxe.lang.Closure(this, "applyDockPlundering", 2018488231);
                }

                case 1312735848:
                {
                    return new global::haxe.lang.Closure(this, "collectDockResources", 1312735848);
                }

                case 1427407050:
                {
                    return new global::haxe.lang.Closure(this, "resetClanDonateResourcesLimit", 1427407050);
                }

                case 720612189:
                {
                    return new global::haxe.lang.Closure(this, "resetClanDonateResourcesLimitForReal", 720612189);
                }

                case 1174116495:
                {
                    return new global::haxe.lang.Closure(this, "tryResetClanDonateResourcesLimit", 1174116495);
                }

                case 541729922:
                {
                    return new global::haxe.lang.Closure(this, "clanDonateResourcesToExp", 541729922);
                }

                case 607749396:
                {
                    return new global::haxe.lang.Closure(this, "clanDonateExpToLevelDef", 607749396);
                }

                case 29575535:
                {
                    return new global::haxe.lang.Closure(this, "getClanDonateNextLevelDef", 29575535);
                }

                case 2003075377:
                {
                    return new global::haxe.lang.Closure(this, "clanDonateExpToLevel", 2003075377);
                }

                case 1767063886:
                {
                    return new global::haxe.lang.Closure(this, "changeNpcRating", 1767063886);
                }

                case 459017476:
                {
                    return new global::haxe.lang.Closure(this, "modifyNpcRating", 459017476);
                }

                case 582479277:
                {
                    return new global::haxe.lang.Closure(this, "changeRating", 582479277);
                }

                case 519970044:
                {
                    return new global::haxe.lang.Closure(this, "addExp", 519970044);
                }

                case 363640119:
                {
                    return new global::haxe.lang.Closure(this, "spendReputation", 363640119);
                }

                case 1094438988:
                {
                    return new global::haxe.lang.Closure(this, "getReputationLimit", 1094438988);
                }

                case 1414740410:
                {
                    return new global::haxe.lang.Closure(this, "addReputation", 1414740410);
                }

                case 1140626447:
                {
                    return new global::haxe.lang.Closure(this, "addResource", 1140626447);
                }

                case 1003983027:
                {
                    return new global::haxe.lang.Closure(this, "addOneResource", 1003983027);
                }

                case 956627332:
                {
                    return new global::haxe.lang.Closure(this, "addResources", 956627332);
                }

                case 1559664946:
                {
                    return new global::haxe.lang.Closure(this, "removeResource", 1559664946);
                }

                case 1618696118:
                {
                    return new global::haxe.lang.Closure(this, "doRemoveResources", 1618696118);
                }

                case 2060415745:
                {
                    return new global::haxe.lang.Closure(this, "removeResources", 2060415745);
                }

                case 1596323933:
                {
                    return new global::haxe.lang.Closure(this, "haveResources", 1596323933);
                }

                case 1086733479:
                {
                    return new global::haxe.lang.Closure(this, "spendResources", 1086733479);
                }

                case 1740554734:
                {
                    return new global::haxe.lang.Closure(this, "createResourceChangeStat", 1740554734);
                }

                case 905031812:
                {
                    return new global::haxe.lang.Closure(this, "getResourceRate", 905031812);
                }

                case 241545495:
                {
                    return new global::haxe.lang.Closure(this, "getResourceLimit", 241545495);
                }

                case 84146191:
                {
                    return new global::haxe.lang.Closure(this, "getHeroesResourceIncreaseMultiplier", 84146191);
                }

                case 544908051:
                {
                    return new global::haxe.lang.Closure(this, "getRemainStorageCapacity", 544908051);
                }

                case 1379542286:
                {
                    return new global::haxe.lang.Closure(this, "getLevel", 1379542286);
                }

                case 1549357121:
                {
                    return new global::haxe.lang.Closure(this, "getCurrentLevel", 1549357121);
                }

                case 109482079:
                {
                    return new global::haxe.lang.Closure(this, "getLevelProvider", 109482079);
                }

                case 223767557:
                {
                    return this.playerQueries;
                }

                case 729430992:
                {
                    return this.levelChanged;
                }

                case 476440277:
                {
                    return this.levelProvider;
                }

                case 427267567:
                {
                    return this.context;
                }

                default:
                {
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                }

            }

        }


        /// <summary>
        /// Dynamic calls convert dynargs to each method's parameter types and run the method.
        /// Methods with a result return it, while void methods break out of the switch and return
        /// null. spendResources receives clanwarId converted with Runtime.toString.
        /// </summary>
        public override object __hx_invokeField(string field, int hash, object[] dynargs)
        {
            switch (hash)
            {
                case 323490307:
                {
                    return this.addRewards(dynargs[0], dynargs[1], ((global::evtedor.ResourceChangeReason) (dynargs[2]) ), global::haxe.lang.Runtime.toBool(dynargs[3]), global::haxe.lang.Runtime.toDouble(dynargs[4]));
                }

                case 553634825:
                {
                    return this.recieveRewards(dynargs[0], dynargs[1], ((global::evtedor.ResourceChangeReason) (dynargs[2]) ), global::haxe.lang.Runtime.toBool(dynargs[3]), global::haxe.lang.Runtime.toDouble(dynargs[4]));
                }

                case 28597492:
                {
                    this.updateName(global::haxe.lang.Runtime.toString(dynargs[0]));
                    break;
                }

                case 679358417:
                {
                    return this.isResourceAvailable(global::haxe.lang.Runtime.toString(dynargs[0]));
                }

                case 1323301247:
                {
                    return this.addResourcesAddOverheadToDock(dynargs[0], ((global::evtedor.ResourceChangeReason) (dynargs[1]) ));
                }

                case 41909254:
                {
                    return this.addResourcesGetOverhead(dynargs[0], ((global::evtedor.ResourceChangeReason) (dynargs[1]) ));
                }

                case 305885552:
                {
                    this.setDockResources(dynargs[0]);
                    break;
                }

                case 2018488231:
                {
                    return this.applyDockPlundering(dynargs[0]);
                }

                case 1312735848:
                {
                    this.collectDockResources();
                    break;
                }

                case 1427407050:
                {
                    this.resetClanDonateResourcesLimit();
                    break;
                }

                case 720612189:
                {
                    this.resetClanDonateResourcesLimitForReal();
                    break;
                }

                case 1174116495:
                {
                    this.tryResetClanDonateResourcesLimit(global::haxe.lang.Runtime.toDouble(dynargs[0]));
                    break;
                }

                case 541729922:
                {
                    return this.clanDonateResourcesToExp(dynargs[0]);
                }

                case 607749396:
                {
                    return this.clanDonateExpToLevelDef(global::haxe.lang.Runtime.toInt(dynargs[0]));
                }

                case 29575535:
                {
                    return this.getClanDonateNextLevelDef();
                }

                case 2003075377:
                {
                    return this.clanDonateExpToLevel(global::haxe.lang.Runtime.toInt(dynargs[0]));
                }

                case 1767063886:
                {
                    this.changeNpcRating(global::haxe.lang.Runtime.toInt(dynargs[0]));
                    break;
                }

                case 459017476:
                {
                    this.modifyNpcRating(global::haxe.lang.Runtime.toBool(dynargs[0]), global::haxe.lang.Runtime.toBool(dynargs[1]));
                    break;
                }

                case 582479277:
                {
                    this.changeRating(global::haxe.lang.Runtime.toInt(dynargs[0]));
                    break;
                }

                case 519970044:
                {
                    this.addExp(global::haxe.lang.Runtime.toInt(dynargs[0]), ((global::evtedor.ResourceChangeReason) (dynargs[1]) ));
                    break;
                }

                case 363640119:
                {
                    this.spendReputation(dynargs[0], ((global::evtedor.ResourceChangeReason) (dynargs[1]) ), global::haxe.lang.Runtime.toBool(dynargs[2]));
                    break;
                }

                case 1094438988:
                {
                    return this.getReputationLimit(global::haxe.lang.Runtime.toString(dynargs[0]));
                }

                case 1414740410:
                {
                    this.addReputation(dynargs[0], ((global::evtedor.ResourceChangeReason) (dynargs[1]) ));
                    break;
                }

                case 1140626447:
                {
                    return this.addResource(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), ((global::evtedor.ResourceChangeReason) (dynargs[2]) ));
                }

                case 1003983027:
                {
                    return this.addOneResource(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), ((global::evtedor.ResourceChangeReason) (dynargs[2]) ));
                }

                case 956627332:
                {
                    this.addResources(dynargs[0], ((global::evtedor.ResourceChangeReason) (dynargs[1]) ));
                    break;
                }

                case 1559664946:
                {
                    return this.removeResource(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
                }

                case 1618696118:
                {
                    this.doRemoveResources(dynargs[0], dynargs[1], dynargs[2]);
                    break;
                }

                case 2060415745:
                {
                    this.removeResources(dynargs[0], ((global::evtedor.ResourceChangeReason) (dynargs[1]) ));
                    break;
                }

                case 1596323933:
                {
                    return this.haveResources(dynargs[0]);
                }

                case 1086733479:
                {
                    this.spendResources(dynargs[0], ((global::evtedor.ResourceChangeReason) (dynargs[1]) ), dynargs[2], global::haxe.lang.Runtime.toString(dynargs[3]));
                    break;
                }

                case 1740554734:
                {
                    return this.createResourceChangeStat(((global::evtedor.ResourceChangeReason) (dynargs[0]) ));
                }

                case 905031812:
                {
                    return this.getResourceRate(global::haxe.lang.Runtime.toString(dynargs[0]));
                }

                case 241545495:
                {
                    return this.getResourceLimit(global::haxe.lang.Runtime.toString(dynargs[0]));
                }

                case 84146191:
                {
                    return this.getHeroesResourceIncreaseMultiplier(global::haxe.lang.Runtime.toString(dynargs[0]));
                }

                case 544908051:
                {
                    return this.getRemainStorageCapacity(global::haxe.lang.Runtime.toString(dynargs[0]));
                }

                case 1379542286:
                {
                    return this.getLevel(global::haxe.lang.Runtime.toInt(dynargs[0]));
                }

                case 1549357121:
                {
                    return this.getCurrentLevel();
                }

                case 109482079:
                {
                    return this.getLevelProvider();
                }

                default:
                {
                    return base.__hx_invokeField(field, hash, dynargs);
                }

            }

            return null;
        }


        /// <summary>
        /// Lists this class's field names for reflection, then lets the base object add its own.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr)
        {
            baseArr.push("playerQueries");
            baseArr.push("levelChanged");
            baseArr.push("levelProvider");
            baseArr.push("context");
            base.__hx_getFields(baseArr);
        }

    }
}
