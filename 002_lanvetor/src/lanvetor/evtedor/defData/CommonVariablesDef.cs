/*
 * Holds a fixed set of game-wide settings, read once from a dynamic object passed to the
 * constructor. The constructor pulls every setting by field name through haxe.lang.Runtime. It
 * casts numbers to int or double, wraps nested objects in their own def classes and copies two
 * source arrays into typed C# arrays. After that the values are only read: each public property
 * forwards to a protected _get_ method that returns the matching protected field. No call order is
 * needed beyond construction. No setter exists, yet the arrays and nested objects are handed out
 * as the very instances the constructor built.
 */
using System;
using haxe.lang;
using global::haxe.root;

namespace lanvetor.evtedor.defData
{
    
    /// <summary>
    /// Numbers, the string, the flag and both arrays are copied out at construction, so later edits
    /// to the source object's plain fields do not reach this instance.
    /// </summary>
    public class CommonVariablesDef
    {
        /// <summary>
        /// Each protected field mirrors a source field name with a leading underscore. It is
        /// assigned exactly once, in the constructor, and is read within this class only through
        /// its _get_ method.
        /// </summary>
        protected double _battleSpeedUpHQHealth;
        
        /// <summary>
        /// Int fields such as this one hold the source number truncated toward zero by the
        /// constructor's cast, so 2.9 is stored as 2 and -1.5 as -1.
        /// </summary>
        protected int _battlesWithoutMicrocontrol;
        
        protected double _changeEnemyNewMineChance;
        
        protected double _changeEnemyPeriod;
        
        protected double _changeEnemyPeriodForMines;
        
        protected double _changeNpcPeriod;
        
        /// <summary>
        /// Built from the nested clearTransientMapItemDebrisValues object, whose reward entries
        /// that class copies into a string-to-int Dictionary.
        /// </summary>
        protected global::lanvetor.evtedor.defData.CommonVariablesDef_clearTransientMapItemDebrisValues _clearTransientMapItemDebrisValues;
        
        protected int _defaultHeroSacrificeExp;
        
        /// <summary>
        /// The only string setting. The constructor converts the raw value with Runtime.toString
        /// rather than casting it, so a non-string source value still ends up as a string.
        /// </summary>
        protected string _defaultRegion;
        
        protected double _defenderHeroHealthModifier;
        
        /// <summary>
        /// Wraps the nested object of the same name. This class passes the sub-object on and never
        /// looks inside it.
        /// </summary>
        protected global::lanvetor.evtedor.defData.RestrictionsDef _enableTemporaryMissionsRestriction;
        
        protected double _exchangeTimeFactor;
        
        protected double _exchangeTimePow;
        
        /// <summary>
        /// Another nested setting handed whole to its own def class at construction. Reads return
        /// that same instance every time.
        /// </summary>
        protected global::lanvetor.evtedor.defData.FacebookRewardDef _facebookReward;
        
        protected double _fusionGrowth;
        
        protected double _globalUpdateTimeOffset;
        
        protected double _heroSacrificeExpMultiplier;
        
        protected double _levelGrowth;
        
        /// <summary>
        /// Elements line up index for index with the source array. A backward loop in the
        /// constructor fills them before the array is stored here.
        /// </summary>
        protected global::lanvetor.evtedor.defData.LooseBlocker[] _looseBlockers;
        
        protected double _manuallyReplaceContractDelay;
        
        protected int _maxBaseSpawnAfterTutor;
        
        protected int _maxBattleReportsCount;
        
        protected int _maxChatMessageLenght;
        
        protected int _maxChatMessagesCount;
        
        protected int _maxDailyContractsCount;
        
        protected int _maxHeroTombs;
        
        protected int _maxRateUsShowTimes;
        
        protected double _minEnergyGainMultiplier;
        
        protected int _minTributeAmount;
        
        protected double _mineRewardRandomSpread;
        
        protected double _rateUsShowCooldown;
        
        protected double _replaceTemporaryMissionDelay;
        
        protected double _skipMissionCostCoef;
        
        protected double[] _speedupValues;
        
        protected double _videoOfferResponeTimeout;
        
        /// <summary>
        /// Built from the nested videoOfferSpawnTime object. Like the other wrapped settings, it is
        /// created once and shared with every reader.
        /// </summary>
        protected global::lanvetor.evtedor.defData.VideoOfferSpawnTimeDef _videoOfferSpawnTime;
        
        /// <summary>
        /// The only bool setting. It is converted with Runtime.toBool instead of a cast, so the raw
        /// value need not already be a C# bool.
        /// </summary>
        protected bool _videoOffersEnabled;
        
        
        /// <summary>
        /// Fields are read in alphabetical order. No assignment depends on another, since each line
        /// uses only value and its own locals, so lines may be reordered freely.
        /// </summary>
        public CommonVariablesDef(object value)
        {
            // getField_f returns a double. Double settings are stored as read, and int settings
            // pass through an explicit cast.
            this._battleSpeedUpHQHealth = ((double) (global::haxe.lang.Runtime.getField_f(value, "battleSpeedUpHQHealth", 469880303, true)) );
            // The cast drops any fraction, so a source 3 or 3.8 both store 3. Values outside the
            // int range give an unspecified result under C#'s default unchecked conversion.
            this._battlesWithoutMicrocontrol = ((int) (global::haxe.lang.Runtime.getField_f(value, "battlesWithoutMicrocontrol", 888313286, true)) );
            this._changeEnemyNewMineChance = ((double) (global::haxe.lang.Runtime.getField_f(value, "changeEnemyNewMineChance", 948785039, true)) );
            this._changeEnemyPeriod = ((double) (global::haxe.lang.Runtime.getField_f(value, "changeEnemyPeriod", 832924121, true)) );
            this._changeEnemyPeriodForMines = ((double) (global::haxe.lang.Runtime.getField_f(value, "changeEnemyPeriodForMines", 221716912, true)) );
            this._changeNpcPeriod = ((double) (global::haxe.lang.Runtime.getField_f(value, "changeNpcPeriod", 1759800882, true)) );
            // The raw sub-object goes straight into the wrapper's constructor, so any exception
            // raised while building the wrapper stops construction of this object too.
            this._clearTransientMapItemDebrisValues = new global::lanvetor.evtedor.defData.CommonVariablesDef_clearTransientMapItemDebrisValues(((object) (global::haxe.lang.Runtime.getField(value, "clearTransientMapItemDebrisValues", 320448111, true)) ));
            this._defaultHeroSacrificeExp = ((int) (global::haxe.lang.Runtime.getField_f(value, "defaultHeroSacrificeExp", 2033867623, true)) );
            // Unlike the numeric reads, this uses getField and a runtime string conversion rather
            // than getField_f and a cast.
            this._defaultRegion = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defaultRegion", 2063963285, true));
            this._defenderHeroHealthModifier = ((double) (global::haxe.lang.Runtime.getField_f(value, "defenderHeroHealthModifier", 273643440, true)) );
            // Same pattern as the other nested settings: the sub-object is read by name and
            // wrapped immediately.
            this._enableTemporaryMissionsRestriction = new global::lanvetor.evtedor.defData.RestrictionsDef(((object) (global::haxe.lang.Runtime.getField(value, "enableTemporaryMissionsRestriction", 48479927, true)) ));
            this._exchangeTimeFactor = ((double) (global::haxe.lang.Runtime.getField_f(value, "exchangeTimeFactor", 843075775, true)) );
            this._exchangeTimePow = ((double) (global::haxe.lang.Runtime.getField_f(value, "exchangeTimePow", 1111052200, true)) );
            this._facebookReward = new global::lanvetor.evtedor.defData.FacebookRewardDef(((object) (global::haxe.lang.Runtime.getField(value, "facebookReward", 1157337941, true)) ));
            this._fusionGrowth = ((double) (global::haxe.lang.Runtime.getField_f(value, "fusionGrowth", 2050703211, true)) );
            this._globalUpdateTimeOffset = ((double) (global::haxe.lang.Runtime.getField_f(value, "globalUpdateTimeOffset", 1562243692, true)) );
            this._heroSacrificeExpMultiplier = ((double) (global::haxe.lang.Runtime.getField_f(value, "heroSacrificeExpMultiplier", 1583440807, true)) );
            this._levelGrowth = ((double) (global::haxe.lang.Runtime.getField_f(value, "levelGrowth", 1664102635, true)) );
            // The cast requires looseBlockers to be a Haxe Array: any other type throws
            // InvalidCastException, and null fails at the length read below.
            global::haxe.root.Array blockerData = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "looseBlockers", 1572281975, true)) );
            int blockerCount = ((int) (blockerData.length) );
            global::lanvetor.evtedor.defData.LooseBlocker[] blockers = new global::lanvetor.evtedor.defData.LooseBlocker[blockerCount];
            // The post-decrement tests the old count and then indexes with the new one. For length
            // 3 the body runs with 2, 1 and 0; for length 0 it never runs and the array stays
            // empty.
            while (((blockerCount)-- > 0))
            {
                // Each element is wrapped in its own LooseBlocker at the same index, so blocker
                // order follows the source array even though the loop runs backwards.
                blockers[blockerCount] = new global::lanvetor.evtedor.defData.LooseBlocker(((object) (blockerData.__get(blockerCount)) ));
            }
            
            // The field is set only after the loop finishes, so it is never left pointing at a
            // partly filled array.
            this._looseBlockers = blockers;
            this._manuallyReplaceContractDelay = ((double) (global::haxe.lang.Runtime.getField_f(value, "manuallyReplaceContractDelay", 567627824, true)) );
            this._maxBaseSpawnAfterTutor = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxBaseSpawnAfterTutor", 1578230976, true)) );
            this._maxBattleReportsCount = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxBattleReportsCount", 1030396972, true)) );
            this._maxChatMessageLenght = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxChatMessageLenght", 1510689385, true)) );
            this._maxChatMessagesCount = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxChatMessagesCount", 1594523431, true)) );
            this._maxDailyContractsCount = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxDailyContractsCount", 325242211, true)) );
            this._maxHeroTombs = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxHeroTombs", 1745056581, true)) );
            this._maxRateUsShowTimes = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxRateUsShowTimes", 1698818567, true)) );
            this._minEnergyGainMultiplier = ((double) (global::haxe.lang.Runtime.getField_f(value, "minEnergyGainMultiplier", 307400314, true)) );
            this._minTributeAmount = ((int) (global::haxe.lang.Runtime.getField_f(value, "minTributeAmount", 2014564085, true)) );
            this._mineRewardRandomSpread = ((double) (global::haxe.lang.Runtime.getField_f(value, "mineRewardRandomSpread", 1592271448, true)) );
            this._rateUsShowCooldown = ((double) (global::haxe.lang.Runtime.getField_f(value, "rateUsShowCooldown", 1044551750, true)) );
            this._replaceTemporaryMissionDelay = ((double) (global::haxe.lang.Runtime.getField_f(value, "replaceTemporaryMissionDelay", 492577268, true)) );
            this._skipMissionCostCoef = ((double) (global::haxe.lang.Runtime.getField_f(value, "skipMissionCostCoef", 676988839, true)) );
            // The same backward copy as looseBlockers. For source values 1, 2 and 4 the loop
            // writes 4.0, 2.0 and 1.0 into slots 2, 1 and 0.
            global::haxe.root.Array speedupData = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "speedupValues", 241470244, true)) );
            int speedupCount = ((int) (speedupData.length) );
            double[] speedups = new double[speedupCount];
            while (((speedupCount)-- > 0))
            {
                speedups[speedupCount] = global::haxe.lang.Runtime.toDouble(speedupData.__get(speedupCount));
            }
            
            this._speedupValues = speedups;
            this._videoOfferResponeTimeout = ((double) (global::haxe.lang.Runtime.getField_f(value, "videoOfferResponeTimeout", 700497644, true)) );
            // Another nested read handed whole to its def class; errors from inside it surface
            // here.
            this._videoOfferSpawnTime = new global::lanvetor.evtedor.defData.VideoOfferSpawnTimeDef(((object) (global::haxe.lang.Runtime.getField(value, "videoOfferSpawnTime", 219521159, true)) ));
            // The final read. Once the constructor returns, every field has its value and none is
            // assigned again within this class.
            this._videoOffersEnabled = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "videoOffersEnabled", 178723951, true));
        }
        
        
        /// <summary>
        /// The properties below run in reverse alphabetical order and only forward to their _get_
        /// methods. None has a setter, so outside code cannot replace a value.
        /// </summary>
        public bool videoOffersEnabled
        {
            get
            {
                return this._get_videoOffersEnabled();
            }
            
        }
        
        
        /// <summary>
        /// Returns the same VideoOfferSpawnTimeDef instance on every read.
        /// </summary>
        public lanvetor.evtedor.defData.VideoOfferSpawnTimeDef videoOfferSpawnTime
        {
            get
            {
                return this._get_videoOfferSpawnTime();
            }
            
        }
        
        
        public double videoOfferResponeTimeout
        {
            get
            {
                return this._get_videoOfferResponeTimeout();
            }
            
        }
        
        
        /// <summary>
        /// Hands out the stored array itself, not a copy, so a caller writing into it changes what
        /// later readers see.
        /// </summary>
        public double[] speedupValues
        {
            get
            {
                return this._get_speedupValues();
            }
            
        }
        
        
        public double skipMissionCostCoef
        {
            get
            {
                return this._get_skipMissionCostCoef();
            }
            
        }
        
        
        public double replaceTemporaryMissionDelay
        {
            get
            {
                return this._get_replaceTemporaryMissionDelay();
            }
            
        }
        
        
        public double rateUsShowCooldown
        {
            get
            {
                return this._get_rateUsShowCooldown();
            }
            
        }
        
        
        public double mineRewardRandomSpread
        {
            get
            {
                return this._get_mineRewardRandomSpread();
            }
            
        }
        
        
        /// <summary>
        /// The truncated int from the constructor, not the raw source number.
        /// </summary>
        public int minTributeAmount
        {
            get
            {
                return this._get_minTributeAmount();
            }
            
        }
        
        
        public double minEnergyGainMultiplier
        {
            get
            {
                return this._get_minEnergyGainMultiplier();
            }
            
        }
        
        
        public int maxRateUsShowTimes
        {
            get
            {
                return this._get_maxRateUsShowTimes();
            }
            
        }
        
        
        public int maxHeroTombs
        {
            get
            {
                return this._get_maxHeroTombs();
            }
            
        }
        
        
        public int maxDailyContractsCount
        {
            get
            {
                return this._get_maxDailyContractsCount();
            }
            
        }
        
        
        public int maxChatMessagesCount
        {
            get
            {
                return this._get_maxChatMessagesCount();
            }
            
        }
        
        
        public int maxChatMessageLenght
        {
            get
            {
                return this._get_maxChatMessageLenght();
            }
            
        }
        
        
        public int maxBattleReportsCount
        {
            get
            {
                return this._get_maxBattleReportsCount();
            }
            
        }
        
        
        public int maxBaseSpawnAfterTutor
        {
            get
            {
                return this._get_maxBaseSpawnAfterTutor();
            }
            
        }
        
        
        public double manuallyReplaceContractDelay
        {
            get
            {
                return this._get_manuallyReplaceContractDelay();
            }
            
        }
        
        
        /// <summary>
        /// Like speedupValues, this returns the shared array, so its element slots can be
        /// overwritten by any holder of the reference.
        /// </summary>
        public lanvetor.evtedor.defData.LooseBlocker[] looseBlockers
        {
            get
            {
                return this._get_looseBlockers();
            }
            
        }
        
        
        public double levelGrowth
        {
            get
            {
                return this._get_levelGrowth();
            }
            
        }
        
        
        public double heroSacrificeExpMultiplier
        {
            get
            {
                return this._get_heroSacrificeExpMultiplier();
            }
            
        }
        
        
        public double globalUpdateTimeOffset
        {
            get
            {
                return this._get_globalUpdateTimeOffset();
            }
            
        }
        
        
        public double fusionGrowth
        {
            get
            {
                return this._get_fusionGrowth();
            }
            
        }
        
        
        public lanvetor.evtedor.defData.FacebookRewardDef facebookReward
        {
            get
            {
                return this._get_facebookReward();
            }
            
        }
        
        
        public double exchangeTimePow
        {
            get
            {
                return this._get_exchangeTimePow();
            }
            
        }
        
        
        public double exchangeTimeFactor
        {
            get
            {
                return this._get_exchangeTimeFactor();
            }
            
        }
        
        
        public lanvetor.evtedor.defData.RestrictionsDef enableTemporaryMissionsRestriction
        {
            get
            {
                return this._get_enableTemporaryMissionsRestriction();
            }
            
        }
        
        
        public double defenderHeroHealthModifier
        {
            get
            {
                return this._get_defenderHeroHealthModifier();
            }
            
        }
        
        
        /// <summary>
        /// Yields whatever Runtime.toString produced from the source at construction.
        /// </summary>
        public string defaultRegion
        {
            get
            {
                return this._get_defaultRegion();
            }
            
        }
        
        
        public int defaultHeroSacrificeExp
        {
            get
            {
                return this._get_defaultHeroSacrificeExp();
            }
            
        }
        
        
        /// <summary>
        /// Returns the wrapper built in the constructor. Its reward dictionary is shared in the
        /// same way.
        /// </summary>
        public lanvetor.evtedor.defData.CommonVariablesDef_clearTransientMapItemDebrisValues clearTransientMapItemDebrisValues
        {
            get
            {
                return this._get_clearTransientMapItemDebrisValues();
            }
            
        }
        
        
        public double changeNpcPeriod
        {
            get
            {
                return this._get_changeNpcPeriod();
            }
            
        }
        
        
        public double changeEnemyPeriodForMines
        {
            get
            {
                return this._get_changeEnemyPeriodForMines();
            }
            
        }
        
        
        public double changeEnemyPeriod
        {
            get
            {
                return this._get_changeEnemyPeriod();
            }
            
        }
        
        
        public double changeEnemyNewMineChance
        {
            get
            {
                return this._get_changeEnemyNewMineChance();
            }
            
        }
        
        
        public int battlesWithoutMicrocontrol
        {
            get
            {
                return this._get_battlesWithoutMicrocontrol();
            }
            
        }
        
        
        /// <summary>
        /// The last property; like the rest it returns exactly what the constructor stored.
        /// </summary>
        public double battleSpeedUpHQHealth
        {
            get
            {
                return this._get_battleSpeedUpHQHealth();
            }
            
        }
        
        
        /// <summary>
        /// The protected _get_ methods are plain field reads and are not virtual. A subclass that
        /// declares a method with the same name does not change what the public properties return,
        /// because they bind to these.
        /// </summary>
        protected double _get_battleSpeedUpHQHealth()
        {
            return this._battleSpeedUpHQHealth;
        }
        
        
        protected int _get_battlesWithoutMicrocontrol()
        {
            return this._battlesWithoutMicrocontrol;
        }
        
        
        protected double _get_changeEnemyNewMineChance()
        {
            return this._changeEnemyNewMineChance;
        }
        
        
        protected double _get_changeEnemyPeriod()
        {
            return this._changeEnemyPeriod;
        }
        
        
        protected double _get_changeEnemyPeriodForMines()
        {
            return this._changeEnemyPeriodForMines;
        }
        
        
        protected double _get_changeNpcPeriod()
        {
            return this._changeNpcPeriod;
        }
        
        
        protected global::lanvetor.evtedor.defData.CommonVariablesDef_clearTransientMapItemDebrisValues _get_clearTransientMapItemDebrisValues()
        {
            return this._clearTransientMapItemDebrisValues;
        }
        
        
        protected int _get_defaultHeroSacrificeExp()
        {
            return this._defaultHeroSacrificeExp;
        }
        
        
        protected string _get_defaultRegion()
        {
            return this._defaultRegion;
        }
        
        
        protected double _get_defenderHeroHealthModifier()
        {
            return this._defenderHeroHealthModifier;
        }
        
        
        protected global::lanvetor.evtedor.defData.RestrictionsDef _get_enableTemporaryMissionsRestriction()
        {
            return this._enableTemporaryMissionsRestriction;
        }
        
        
        protected double _get_exchangeTimeFactor()
        {
            return this._exchangeTimeFactor;
        }
        
        
        protected double _get_exchangeTimePow()
        {
            return this._exchangeTimePow;
        }
        
        
        protected global::lanvetor.evtedor.defData.FacebookRewardDef _get_facebookReward()
        {
            return this._facebookReward;
        }
        
        
        protected double _get_fusionGrowth()
        {
            return this._fusionGrowth;
        }
        
        
        protected double _get_globalUpdateTimeOffset()
        {
            return this._globalUpdateTimeOffset;
        }
        
        
        protected double _get_heroSacrificeExpMultiplier()
        {
            return this._heroSacrificeExpMultiplier;
        }
        
        
        protected double _get_levelGrowth()
        {
            return this._levelGrowth;
        }
        
        
        /// <summary>
        /// Returns the field reference directly; no defensive copy is made.
        /// </summary>
        protected global::lanvetor.evtedor.defData.LooseBlocker[] _get_looseBlockers()
        {
            return this._looseBlockers;
        }
        
        
        protected double _get_manuallyReplaceContractDelay()
        {
            return this._manuallyReplaceContractDelay;
        }
        
        
        protected int _get_maxBaseSpawnAfterTutor()
        {
            return this._maxBaseSpawnAfterTutor;
        }
        
        
        protected int _get_maxBattleReportsCount()
        {
            return this._maxBattleReportsCount;
        }
        
        
        protected int _get_maxChatMessageLenght()
        {
            return this._maxChatMessageLenght;
        }
        
        
        protected int _get_maxChatMessagesCount()
        {
            return this._maxChatMessagesCount;
        }
        
        
        protected int _get_maxDailyContractsCount()
        {
            return this._maxDailyContractsCount;
        }
        
        
        protected int _get_maxHeroTombs()
        {
            return this._maxHeroTombs;
        }
        
        
        protected int _get_maxRateUsShowTimes()
        {
            return this._maxRateUsShowTimes;
        }
        
        
        protected double _get_minEnergyGainMultiplier()
        {
            return this._minEnergyGainMultiplier;
        }
        
        
        protected int _get_minTributeAmount()
        {
            return this._minTributeAmount;
        }
        
        
        protected double _get_mineRewardRandomSpread()
        {
            return this._mineRewardRandomSpread;
        }
        
        
        protected double _get_rateUsShowCooldown()
        {
            return this._rateUsShowCooldown;
        }
        
        
        protected double _get_replaceTemporaryMissionDelay()
        {
            return this._replaceTemporaryMissionDelay;
        }
        
        
        protected double _get_skipMissionCostCoef()
        {
            return this._skipMissionCostCoef;
        }
        
        
        /// <summary>
        /// Same shared-array behaviour as _get_looseBlockers.
        /// </summary>
        protected double[] _get_speedupValues()
        {
            return this._speedupValues;
        }
        
        
        protected double _get_videoOfferResponeTimeout()
        {
            return this._videoOfferResponeTimeout;
        }
        
        
        protected global::lanvetor.evtedor.defData.VideoOfferSpawnTimeDef _get_videoOfferSpawnTime()
        {
            return this._videoOfferSpawnTime;
        }
        
        
        /// <summary>
        /// Like every getter here, it has no side effects and can be called any number of times.
        /// </summary>
        protected bool _get_videoOffersEnabled()
        {
            return this._videoOffersEnabled;
        }
        
    }
}
