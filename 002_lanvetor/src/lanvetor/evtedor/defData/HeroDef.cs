/*
 * Builds a hero definition from a dynamic object, on top of the fields UnitDefBase reads from the
 * same object. Five parts are read without a presence check: ability types, base stats, part
 * count, skill id and tooltip text. The other nine are read only when their keys exist and stay
 * null otherwise. Nested objects become small typed classes defined alongside, and boost reuses
 * HeroBoostData, though HeroDef itself offers no dispatch. After construction, values change only
 * through the objects or arrays that the properties return directly.
 */
using haxe.lang;
using haxe.root;
using System;

namespace lanvetor.evtedor.defData
{
    public class HeroDef : global::lanvetor.evtedor.defData.UnitDefBase
    {
        
        /// <summary>
        /// The base constructor runs first with the same object, so its fields are set before any
        /// of these reads.
        /// </summary>
        public HeroDef(object value) : 
                base(value)
        {
            unchecked
            {
                // Each ability type is converted with toString into a string array of the same
                // length and order.
                global::haxe.root.Array value1 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "abilityTypes", 2007185007, true)) );
                int _g_length = value1.length;
                string[] _g_this = new string[_g_length];
                // Fills from the last index down to 0: a list of two fills index 1, then 0. An
                // empty list yields a zero-length array.
                while (_g_length-- > 0)
                {
                    _g_this[_g_length] = global::haxe.lang.Runtime.toString(value1.__get(_g_length));
                }
                
                this._abilityTypes = _g_this;
                // Base stats are required and built into their own class.
                this._baseStats = new global::lanvetor.evtedor.defData.HeroDef_baseStats(global::haxe.lang.Runtime.getField(value, "baseStats", 334504014, true));
                if (global::haxe.root.Reflect.hasField(value, "boost"))
                {
                    // The boost is a HeroBoostData, which supports Dispatch, but nothing in
                    // HeroDef forwards change messages to it.
                    this._boost = new global::lanvetor.evtedor.defData.HeroBoostData(global::haxe.lang.Runtime.getField(value, "boost", 922232611, true));
                }
                
                if (global::haxe.root.Reflect.hasField(value, "dailyRewardIcon"))
                {
                    this._dailyRewardIcon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "dailyRewardIcon", 977829825, true));
                }
                
                if (global::haxe.root.Reflect.hasField(value, "limited"))
                {
                    // Stored as a nullable bool, so an absent key (null) stays distinct from an
                    // explicit false.
                    this._limited = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "limited", 250870874, true))) );
                }
                
                // Cast from a floating read, which drops any fraction: 5.0 gives 5.
                this._partCount = ((int) (global::haxe.lang.Runtime.getField_f(value, "partCount", 960536540, true)) );
                if (global::haxe.root.Reflect.hasField(value, "presentationDescText"))
                {
                    this._presentationDescText = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "presentationDescText", 1447797656, true));
                }
                
                // When present, each element becomes one HeroDef_rareReceipt_element at the same
                // index. When absent, the array stays null rather than empty, so callers must
                // check for null.
                if (global::haxe.root.Reflect.hasField(value, "rareReceipt"))
                {
                    global::haxe.root.Array value2 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "rareReceipt", 928283574, true)) );
                    int _g_length1 = value2.length;
                    global::lanvetor.evtedor.defData.HeroDef_rareReceipt_element[] _g_this1 = new global::lanvetor.evtedor.defData.HeroDef_rareReceipt_element[_g_length1];
                    while (_g_length1-- > 0)
                    {
                        _g_this1[_g_length1] = new global::lanvetor.evtedor.defData.HeroDef_rareReceipt_element(value2.__get(_g_length1));
                    }
                    
                    this._rareReceipt = _g_this1;
                }
                
                if (global::haxe.root.Reflect.hasField(value, "restriction"))
                {
                    this._restriction = new global::lanvetor.evtedor.defData.RestrictionsDef(global::haxe.lang.Runtime.getField(value, "restriction", 996864012, true));
                }
                
                // Read without a presence check, like tooltipText below.
                this._skillId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "skillId", 857480140, true));
                if (global::haxe.root.Reflect.hasField(value, "squadSpeedPercent"))
                {
                    // Kept as a double, so fractional values such as 12.5 survive, unlike the int
                    // fields cast above.
                    this._squadSpeedPercent = ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "squadSpeedPercent", 1082569688, true))) );
                }
                
                if (global::haxe.root.Reflect.hasField(value, "starter"))
                {
                    // The starter object has its own optional max and required min.
                    this._starter = new global::lanvetor.evtedor.defData.HeroDef_starter(global::haxe.lang.Runtime.getField(value, "starter", 890972495, true));
                }
                
                this._tooltipText = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "tooltipText", 1693311824, true));
                if (global::haxe.root.Reflect.hasField(value, "uniqueSubscriptionHero"))
                {
                    // Null when absent, matching limited.
                    this._uniqueSubscriptionHero = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "uniqueSubscriptionHero", 1002706664, true))) );
                }
                
            }
        }
        
        
        /// <summary>
        /// Always assigned by the constructor, with one string per input element.
        /// </summary>
        protected string[] _abilityTypes;
        
        protected global::lanvetor.evtedor.defData.HeroDef_baseStats _baseStats;
        
        /// <summary>
        /// Null when the input has no boost key.
        /// </summary>
        protected global::lanvetor.evtedor.defData.HeroBoostData _boost;
        
        protected string _dailyRewardIcon;
        
        protected global::System.Nullable<bool> _limited;
        
        /// <summary>
        /// A whole number after the input value is truncated.
        /// </summary>
        protected int _partCount;
        
        protected string _presentationDescText;
        
        /// <summary>
        /// Null when absent; otherwise it holds one element per input entry.
        /// </summary>
        protected global::lanvetor.evtedor.defData.HeroDef_rareReceipt_element[] _rareReceipt;
        
        protected global::lanvetor.evtedor.defData.RestrictionsDef _restriction;
        
        protected string _skillId;
        
        /// <summary>
        /// Null when absent; fractions are kept.
        /// </summary>
        protected global::System.Nullable<double> _squadSpeedPercent;
        
        protected global::lanvetor.evtedor.defData.HeroDef_starter _starter;
        
        protected string _tooltipText;
        
        /// <summary>
        /// Has three states: null when absent, otherwise false or true.
        /// </summary>
        protected global::System.Nullable<bool> _uniqueSubscriptionHero;

        /// <summary>
        /// Callers that need a plain true or false must decide how to treat null;
        /// GetValueOrDefault(), for example, gives false.
        /// </summary>
        public global::System.Nullable<bool> uniqueSubscriptionHero
        {
            get
            {
                unchecked
                {
                    return ((global::System.Nullable<bool>) (this._get_uniqueSubscriptionHero()) );
                }
            }
            
        }
        
        
        public string tooltipText
        {
            get
            {
                unchecked
                {
                    return ((string) (this._get_tooltipText()) );
                }
            }
            
        }
        
        
        /// <summary>
        /// Null for heroes whose input had no starter key.
        /// </summary>
        public global::lanvetor.evtedor.defData.HeroDef_starter starter
        {
            get
            {
                unchecked
                {
                    return ((global::lanvetor.evtedor.defData.HeroDef_starter) (this._get_starter()) );
                }
            }
            
        }
        
        
        public global::System.Nullable<double> squadSpeedPercent
        {
            get
            {
                unchecked
                {
                    return ((global::System.Nullable<double>) (this._get_squadSpeedPercent()) );
                }
            }
            
        }
        
        
        public string skillId
        {
            get
            {
                unchecked
                {
                    return ((string) (this._get_skillId()) );
                }
            }
            
        }
        
        
        public global::lanvetor.evtedor.defData.RestrictionsDef restriction
        {
            get
            {
                unchecked
                {
                    return ((global::lanvetor.evtedor.defData.RestrictionsDef) (this._get_restriction()) );
                }
            }
            
        }
        
        
        /// <summary>
        /// Returns the stored array itself, not a copy.
        /// </summary>
        public global::lanvetor.evtedor.defData.HeroDef_rareReceipt_element[] rareReceipt
        {
            get
            {
                unchecked
                {
                    return ((global::lanvetor.evtedor.defData.HeroDef_rareReceipt_element[]) (this._get_rareReceipt()) );
                }
            }
            
        }
        
        
        public string presentationDescText
        {
            get
            {
                unchecked
                {
                    return ((string) (this._get_presentationDescText()) );
                }
            }
            
        }
        
        
        public int partCount
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_partCount()) );
                }
            }
            
        }
        
        
        public global::System.Nullable<bool> limited
        {
            get
            {
                unchecked
                {
                    return ((global::System.Nullable<bool>) (this._get_limited()) );
                }
            }
            
        }
        
        
        public string dailyRewardIcon
        {
            get
            {
                unchecked
                {
                    return ((string) (this._get_dailyRewardIcon()) );
                }
            }
            
        }
        
        
        public global::lanvetor.evtedor.defData.HeroBoostData boost
        {
            get
            {
                unchecked
                {
                    return ((global::lanvetor.evtedor.defData.HeroBoostData) (this._get_boost()) );
                }
            }
            
        }
        
        
        public global::lanvetor.evtedor.defData.HeroDef_baseStats baseStats
        {
            get
            {
                unchecked
                {
                    return ((global::lanvetor.evtedor.defData.HeroDef_baseStats) (this._get_baseStats()) );
                }
            }
            
        }
        
        
        /// <summary>
        /// Returns the stored array, so writing into it changes the definition for every holder.
        /// </summary>
        public string[] abilityTypes
        {
            get
            {
                unchecked
                {
                    return ((string[]) (this._get_abilityTypes()) );
                }
            }
            
        }
        
        
        protected string[] _get_abilityTypes()
        {
            unchecked
            {
                return this._abilityTypes;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.HeroDef_baseStats _get_baseStats()
        {
            unchecked
            {
                return this._baseStats;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.HeroBoostData _get_boost()
        {
            unchecked
            {
                return this._boost;
            }
        }
        
        
        protected string _get_dailyRewardIcon()
        {
            unchecked
            {
                return this._dailyRewardIcon;
            }
        }
        
        
        protected global::System.Nullable<bool> _get_limited()
        {
            unchecked
            {
                return this._limited;
            }
        }
        
        
        protected int _get_partCount()
        {
            unchecked
            {
                return this._partCount;
            }
        }
        
        
        protected string _get_presentationDescText()
        {
            unchecked
            {
                return this._presentationDescText;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.HeroDef_rareReceipt_element[] _get_rareReceipt()
        {
            unchecked
            {
                return this._rareReceipt;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.RestrictionsDef _get_restriction()
        {
            unchecked
            {
                return this._restriction;
            }
        }
        
        
        protected string _get_skillId()
        {
            unchecked
            {
                return this._skillId;
            }
        }
        
        
        protected global::System.Nullable<double> _get_squadSpeedPercent()
        {
            unchecked
            {
                return this._squadSpeedPercent;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.HeroDef_starter _get_starter()
        {
            unchecked
            {
                return this._starter;
            }
        }
        
        
        protected string _get_tooltipText()
        {
            unchecked
            {
                return this._tooltipText;
            }
        }
        
        
        protected global::System.Nullable<bool> _get_uniqueSubscriptionHero()
        {
            unchecked
            {
                return this._uniqueSubscriptionHero;
            }
        }
    }
}

namespace lanvetor.evtedor.defData
{
    
    
    /// <summary>
    /// Holds the two required base numbers. Each is read as a floating value and cast to int, which
    /// drops the fraction.
    /// </summary>
    public class HeroDef_baseStats
    {
        
        public HeroDef_baseStats(object value)
        {
            unchecked
            {
                this._damage = ((int) (global::haxe.lang.Runtime.getField_f(value, "damage", 501518447, true)) );
                this._health = ((int) (global::haxe.lang.Runtime.getField_f(value, "health", 2097555612, true)) );
            }
        }
        
        
        protected int _damage;
        
        protected int _health;
        
        public int health
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_health()) );
                }
            }
            
        }
        
        
        public int damage
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_damage()) );
                }
            }
            
        }
        
        
        protected int _get_damage()
        {
            unchecked
            {
                return this._damage;
            }
        }
        
        
        protected int _get_health()
        {
            unchecked
            {
                return this._health;
            }
        }
    }
}

namespace lanvetor.evtedor.defData
{
    
    
    /// <summary>
    /// One rare receipt entry: a string id and a required fusion counter. Here the counter is a
    /// plain int, unlike the nullable counter in HeroBoostData.
    /// </summary>
    public class HeroDef_rareReceipt_element
    {
        
        public HeroDef_rareReceipt_element(object value)
        {
            unchecked
            {
                this._defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
                this._fusionCounter = ((int) (global::haxe.lang.Runtime.getField_f(value, "fusionCounter", 245947224, true)) );
            }
        }
        
        
        protected string _defId;
        
        protected int _fusionCounter;
        
        public int fusionCounter
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_fusionCounter()) );
                }
            }
            
        }
        
        
        public string defId
        {
            get
            {
                unchecked
                {
                    return ((string) (this._get_defId()) );
                }
            }
            
        }
        
        
        protected string _get_defId()
        {
            unchecked
            {
                return this._defId;
            }
        }
        
        
        protected int _get_fusionCounter()
        {
            unchecked
            {
                return this._fusionCounter;
            }
        }
    }
}

namespace lanvetor.evtedor.defData
{
    
    
    /// <summary>
    /// Starter bounds: min is required and always set, while max is nullable and set only when its
    /// key exists.
    /// </summary>
    public class HeroDef_starter
    {
        
        public HeroDef_starter(object value)
        {
            unchecked
            {
                if (global::haxe.root.Reflect.hasField(value, "max"))
                {
                    // With input {min: 1} the max stays null; with {min: 1, max: 3} it holds 3.
                    this._max = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "max", 5442212, true))) );
                }
                
                this._min = ((int) (global::haxe.lang.Runtime.getField_f(value, "min", 5443986, true)) );
            }
        }
        
        
        protected global::System.Nullable<int> _max;
        
        protected int _min;
        
        public int min
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_min()) );
                }
            }
            
        }
        
        
        /// <summary>
        /// Callers must handle a null max, which means no upper value was given.
        /// </summary>
        public global::System.Nullable<int> max
        {
            get
            {
                unchecked
                {
                    return ((global::System.Nullable<int>) (this._get_max()) );
                }
            }
            
        }
        
        
        protected global::System.Nullable<int> _get_max()
        {
            unchecked
            {
                return this._max;
            }
        }
        
        
        protected int _get_min()
        {
            unchecked
            {
                return this._min;
            }
        }
    }
}
