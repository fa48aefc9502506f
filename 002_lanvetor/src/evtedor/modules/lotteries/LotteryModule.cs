/*
 * Answers lottery questions from player data. getActiveLotteryEndTime scans the stored npcChains
 * for the first chain that has not ended and whose definition sets activateLottery.
 * isAnyLotteryAvailable compares that end time with the given time, and cleanup deletes the stored
 * lotteryData block once its wheelLottery end time has passed. All three read storage.data.self
 * and treat an absent self or sub-object as nothing to do. The constructor keeps the injected
 * modules and builds its own LotteryRewardProvider. The __hx_ members give the runtime name-hash
 * access to the ten fields and three methods.
 */
using System;
using haxe.root;
using evtedor.core;
using evtedor.modules;
using evtedor.modules.chests;
using evtedor.modules.heroes;

namespace evtedor.modules.lotteries {
    public class LotteryModule : haxe.lang.HxObject {
        public   LotteryRewardProvider rewardProvider;
        public   RestrictionsModule restrictions;
        public   evtedor.core.DataStorage storage;
        public   evtedor.core.DefStorage defs;
        public   PlayerModule player;
        public   evtedor.modules.heroes.HeroesModule heroes;
        public   evtedor.modules.heroes.HeroAbilitiesModule heroAbilities;
        public   ConsumablesModule consumables;
        public   CommandEvents commandEvents;
        public   evtedor.core.TransactionManager statReporter;
        
        /// <summary>
        /// Sets no fields; every collaborator and rewardProvider stay null until assigned through
        /// __hx_setField.
        /// </summary>
        public LotteryModule(haxe.lang.EmptyObject empty) {
        }
        
        
        public LotteryModule(evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, PlayerModule player, evtedor.modules.heroes.HeroesModule heroes, evtedor.modules.heroes.HeroAbilitiesModule heroAbilities, ConsumablesModule consumables, RestrictionsModule restrictions, CommandEvents commandEvents, evtedor.core.TransactionManager statReporter) {
            global::evtedor.modules.lotteries.LotteryModule.__hx_ctor_evtedor_modules_lotteries_LotteryModule(this, storage, defs, player, heroes, heroAbilities, consumables, restrictions, commandEvents, statReporter);
        }
        
        
        /// <summary>
        /// Assigns the nine arguments as given, with no null checks. It then builds rewardProvider
        /// last, so the provider receives the same storage, defs and restrictions this module
        /// holds.
        /// </summary>
        protected static void __hx_ctor_evtedor_modules_lotteries_LotteryModule(global::evtedor.modules.lotteries.LotteryModule __hx_this, evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, PlayerModule player, evtedor.modules.heroes.HeroesModule heroes, evtedor.modules.heroes.HeroAbilitiesModule heroAbilities, ConsumablesModule consumables, RestrictionsModule restrictions, CommandEvents commandEvents, evtedor.core.TransactionManager statReporter) {
            __hx_this.storage = storage;
            __hx_this.defs = defs;
            __hx_this.player = player;
            __hx_this.heroes = heroes;
            __hx_this.heroAbilities = heroAbilities;
            __hx_this.consumables = consumables;
            __hx_this.restrictions = restrictions;
            __hx_this.commandEvents = commandEvents;
            __hx_this.statReporter = statReporter;
            __hx_this.rewardProvider = new evtedor.modules.lotteries.LotteryRewardProvider(storage, defs, restrictions);
        }
        
        
        /// <summary>
        /// True only when the found end time lies strictly after time. Example: an active lottery
        /// chain ending at 120 gives true at time 100 and false at time 120. The 0.0 returned when
        /// nothing is found gives false for any time of zero or more.
        /// </summary>
        public virtual bool isAnyLotteryAvailable(double time) {
            return this.getActiveLotteryEndTime(time) > time;
        }
        
        
        /// <summary>
        /// Returns the endTime of the first qualifying chain in the order orderedKeys gives, or 0.0
        /// when npcChains is absent or no chain qualifies; chains after the first match are never
        /// examined.
        /// </summary>
        public virtual double getActiveLotteryEndTime(double time) {
            global::evtedor.modules.lotteries.LotteryModule _gthis = this;
            double singleLotteryEndTime = 0.0;
            // Reads self.npcChains without failing on null; a missing self or npcChains skips the
            // scan.
            object npcChains = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true) == null ? default(object) : global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true), "npcChains", 714946835, true);
            if (npcChains != null) {
                object _g_obj = npcChains;
                int _g1 = 0;
                global::haxe.root.Array _g_arr = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(_g_obj);
                while (_g1 < _g_arr.length) {
                    string id = global::haxe.lang.Runtime.toString(_g_arr.__get(_g1));
                    ++_g1;
                    object npcChain = global::haxe.root.Reflect.field(_g_obj, id);
                    // A chain whose endTime is before time is skipped; one ending exactly at time
                    // still counts here.
                    if (time > ((double) (global::haxe.lang.Runtime.getField_f(npcChain, "endTime", 790726024, true)) )) {
                        continue;
                    }
                    // The flag comes from the definitions under npcChains.events.<chain
                    // id>.activateLottery, not from the stored chain, and a missing or false flag
                    // moves on. Example at time 100: chain a ends at 90 and is skipped, b ends at
                    // 150 without the flag, and c ends at 120 with it, so the result is 120.
                    object activateLottery = _gthis.defs._get(new global::haxe.root.Array(new object[]{"npcChains", "events", id, "activateLottery"}));
                    if ((activateLottery != null) && global::haxe.lang.Runtime.toBool(activateLottery )) {
                        singleLotteryEndTime = ((double) (global::haxe.lang.Runtime.getField_f(npcChain, "endTime", 790726024, true)) );
                        break;
                    }
                    
                }
                
            }
            
            return singleLotteryEndTime;
        }
        
        
        /// <summary>
        /// Deletes the whole self.lotteryData entry, not only wheelLottery, once time is strictly
        /// greater than lotteryData.wheelLottery.endTime. Example: with endTime 500, a call at 500
        /// keeps it and a call at 501 deletes it.
        /// </summary>
        public virtual void cleanup(double time) {
            object lotteryData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true) == null ? default(object) : global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true), "lotteryData", 331232083, true);
            object __temp_stmt5 = default(object);
            object __temp_stmt6 = default(object);
            object __temp_stmt7 = default(object);
            object __temp_stmt8 = default(object);
            // Walks lotteryData, then wheelLottery; if either is null, __temp_stmt5 stays null and
            // nothing is deleted.
            if (lotteryData == null) {
                __temp_stmt5 = default(object);
            }
            else {
                __temp_stmt6 = lotteryData;
                __temp_stmt7 = global::haxe.lang.Runtime.getField(__temp_stmt6, "wheelLottery", 1940964654, true);
                if (__temp_stmt7 == null) {
                    __temp_stmt5 = default(object);
                }
                else {
                    __temp_stmt8 = __temp_stmt7;
                    __temp_stmt5 = global::haxe.lang.Runtime.getField_f(__temp_stmt8, "endTime", 790726024, true);
                }
                
            }
            
            // __temp_stmt9 is just __temp_stmt5 again; the endTime is converted to double for the
            // comparison.
            object __temp_stmt9 = (__temp_stmt5 != null) ? (((object)(__temp_stmt5) )) : (default(object));
            if ((__temp_stmt9 != null) && (time > ((double) (global::haxe.lang.Runtime.toDouble(__temp_stmt9)) ))) {
                this.storage._delete(new global::haxe.root.Array(new object[]{"self", "lotteryData"}));
            }
            
        }
        
        
        /// <summary>
        /// Each hash paired with a field assigns the cast value, so a value of the wrong type
        /// throws InvalidCastException. Reassigning storage, defs or restrictions here does not
        /// rebuild rewardProvider.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
            switch (hash) {
                case 380091925:
                {
                    this.statReporter = ((evtedor.core.TransactionManager) (value) );
                    return value;
                }
                
                
                case 1147190980:
                {
                    this.commandEvents = ((CommandEvents) (value ));
                    return value;
                }
                
                
                case 1021241968:
                {
                    this.consumables = ((ConsumablesModule) (value ));
                    return value;
                }
                
                
                case 2106764590:
                {
                    this.heroAbilities = ((global::evtedor.modules.heroes.HeroAbilitiesModule) (value ));
                    return value;
                }
                
                
                case 138740456:
                {
                    this.heroes = ((global::evtedor.modules.heroes.HeroesModule) (value ));
                    return value;
                }
                
                
                case 934865761:
                {
                    this.player = ((global::evtedor.modules.PlayerModule) (value) );
                    return value;
                }
                
                
                case 1114002190:
                {
                    this.defs = ((global::evtedor.core.DefStorage) (value ));
                    return value;
                }
                
                
                case 1151917883:
                {
                    this.storage = ((global::evtedor.core.DataStorage) (value) );
                    return value;
                }
                
                
                case 1109859047:
                {
                    this.restrictions = ((global::evtedor.modules.RestrictionsModule) (value) );
                    return value;
                }
                
                
                case 516247488:
                {
                    this.rewardProvider = ((global::evtedor.modules.lotteries.LotteryRewardProvider) (value) );
                    return value;
                }
                
                
                default:
                {
                    return base.__hx_setField(field, hash, value, handleProperties);
                }
                
            }
            
        }
        
        
        /// <summary>
        /// Field hashes return the stored reference, method hashes return a Closure bound to this
        /// instance, and unknown hashes go to the base class.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            switch (hash) {
                case 380091925:
                {
                    return this.statReporter;
                }
                
                
                case 1147190980:
                {
                    return this.commandEvents;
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
                
                
                case 1114002190:
                {
                    return this.defs;
                }
                
                
                case 1151917883:
                {
                    return this.storage;
                }
                
                
                case 725748772:
                {
                    return new haxe.lang.Closure(this, "cleanup", ((int) (725748772) ));
                }
                
                
                case 721004571:
                {
                    return new haxe.lang.Closure(this, "getActiveLotteryEndTime", ((int) (721004571) ));
                }
                
                
                case 1346899266:
                {
                    return new haxe.lang.Closure(this, "isAnyLotteryAvailable", ((int) (1346899266) ));
                }
                
                
                case 1109859047:
                {
                    return this.restrictions;
                }
                
                
                case 516247488:
                {
                    return this.rewardProvider;
                }
                
                
                default:
                {
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                }
                
            }
            
        }
        
        
        public override object __hx_invokeField(string field, int hash, object[] dynargs) {
            switch (hash) {
                case 725748772:
                {
                    this.cleanup(global::haxe.lang.Runtime.toDouble(dynargs[0]));
                    break;
                }
                
                
                case 721004571:
                {
                    return this.getActiveLotteryEndTime(global::haxe.lang.Runtime.toDouble(dynargs[0]));
                }
                
                
                case 1346899266:
                {
                    return this.isAnyLotteryAvailable(global::haxe.lang.Runtime.toDouble(dynargs[0]));
                }
                
                
                default:
                {
                    return base.__hx_invokeField(field, hash, dynargs);
                }
                
            }
            
            return default(object);
        }
        
        
        /// <summary>
        /// Lists the ten field names, then lets the base class append its own.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr) {
            baseArr.push("statReporter");
            baseArr.push("commandEvents");
            baseArr.push("consumables");
            baseArr.push("heroAbilities");
            baseArr.push("heroes");
            baseArr.push("player");
            baseArr.push("defs");
            baseArr.push("storage");
            baseArr.push("restrictions");
            baseArr.push("rewardProvider");
            base.__hx_getFields(baseArr);
        }
        
    }
    
}
