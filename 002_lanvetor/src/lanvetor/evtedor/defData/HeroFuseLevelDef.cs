/*
 * Reads one fuse level definition from a dynamic object, with every part read without a presence
 * check. Seven counts are cast to int and deathCooldown stays a double. Materials becomes a
 * two-level dictionary, tombReward a one-level dictionary and restriction a RestrictionsDef. All
 * work happens in the constructor, in field order. The class has no dispatch, so values change
 * only through the dictionaries or object that the properties return directly.
 */
using haxe.lang;
using haxe.root;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData
{
    public class HeroFuseLevelDef
    {
        
        public HeroFuseLevelDef(object value)
        {
            unchecked
            {
                // Cast from a floating read, which drops any fraction: 250.9 becomes 250.
                this._bucksCost = ((int) (global::haxe.lang.Runtime.getField_f(value, "bucksCost", 623346501, true)) );
                // Assigned without a cast, so a fractional cooldown such as 1.5 is kept as 1.5.
                this._deathCooldown = global::haxe.lang.Runtime.getField_f(value, "deathCooldown", 723708671, true);
                this._effectRadius = ((int) (global::haxe.lang.Runtime.getField_f(value, "effectRadius", 2077647299, true)) );
                this._expertisePoints = ((int) (global::haxe.lang.Runtime.getField_f(value, "expertisePoints", 1282674068, true)) );
                // The materials object maps names to objects that in turn map names to numbers;
                // both levels are walked by their field names.
                object value1 = ((object) (global::haxe.lang.Runtime.getField(value, "materials", 537638380, true)) );
                global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, int>> _g = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, int>>();
                int _g1 = 0;
                global::haxe.root.Array _g2 = global::haxe.root.Reflect.fields(value1);
                // Outer loop: one entry per top-level field name, each holding its own inner
                // dictionary.
                while (_g1 < _g2.length)
                {
                    string f = global::haxe.lang.Runtime.toString(_g2.__get(_g1));
                    _g1++;
                    object value2 = ((object) (global::haxe.root.Reflect.field(value1, f)) );
                    global::System.Collections.Generic.Dictionary<string, int> _g3 = new global::System.Collections.Generic.Dictionary<string, int>();
                    int _g4 = 0;
                    global::haxe.root.Array _g5 = global::haxe.root.Reflect.fields(value2);
                    // Inner loop: each inner field becomes one int entry. Example: {m: {a: 2, b:
                    // 5}} yields materials["m"]["a"] == 2 and materials["m"]["b"] == 5.
                    while (_g4 < _g5.length)
                    {
                        string f1 = global::haxe.lang.Runtime.toString(_g5.__get(_g4));
                        _g4++;
                        // Converted with toInt; Add throws ArgumentException if a name repeats.
                        _g3.Add(f1, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(value2, f1)));
                    }
                    
                    // An empty inner object still adds its key, mapped to an empty dictionary.
                    _g.Add(f, _g3);
                }
                
                this._materials = _g;
                this._maxExpertiseLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxExpertiseLevel", 427002103, true)) );
                this._maxHeroLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxHeroLevel", 1178174438, true)) );
                this._realCost = ((int) (global::haxe.lang.Runtime.getField_f(value, "realCost", 82918603, true)) );
                // Read without a presence check, unlike the optional restriction in HeroDef.
                this._restriction = new global::lanvetor.evtedor.defData.RestrictionsDef(global::haxe.lang.Runtime.getField(value, "restriction", 996864012, true));
                this._skillSlots = ((int) (global::haxe.lang.Runtime.getField_f(value, "skillSlots", 1302228324, true)) );
                // Flattened the same way as one level of materials: each field name maps to its
                // int value.
                object value3 = ((object) (global::haxe.lang.Runtime.getField(value, "tombReward", 499873055, true)) );
                global::System.Collections.Generic.Dictionary<string, int> _g6 = new global::System.Collections.Generic.Dictionary<string, int>();
                int _g7 = 0;
                global::haxe.root.Array _g8 = global::haxe.root.Reflect.fields(value3);
                while (_g7 < _g8.length)
                {
                    string f2 = global::haxe.lang.Runtime.toString(_g8.__get(_g7));
                    _g7++;
                    _g6.Add(f2, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(value3, f2)));
                }
                
                this._tombReward = _g6;
            }
        }
        
        
        protected int _bucksCost;
        
        /// <summary>
        /// The only field kept as a floating value.
        /// </summary>
        protected double _deathCooldown;
        
        protected int _effectRadius;
        
        protected int _expertisePoints;
        
        /// <summary>
        /// Maps each outer key to an inner dictionary; the returned instance is shared with every
        /// caller.
        /// </summary>
        protected global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, int>> _materials;
        
        protected int _maxExpertiseLevel;
        
        protected int _maxHeroLevel;
        
        protected int _realCost;
        
        protected global::lanvetor.evtedor.defData.RestrictionsDef _restriction;
        
        protected int _skillSlots;
        
        /// <summary>
        /// Empty rather than null when the input object has no fields.
        /// </summary>
        protected global::System.Collections.Generic.Dictionary<string, int> _tombReward;
        
        public global::System.Collections.Generic.Dictionary<string, int> tombReward
        {
            get
            {
                unchecked
                {
                    return ((global::System.Collections.Generic.Dictionary<string, int>) (this._get_tombReward()) );
                }
            }
            
        }
        
        
        public int skillSlots
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_skillSlots()) );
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
        
        
        public int realCost
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_realCost()) );
                }
            }
            
        }
        
        
        public int maxHeroLevel
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_maxHeroLevel()) );
                }
            }
            
        }
        
        
        public int maxExpertiseLevel
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_maxExpertiseLevel()) );
                }
            }
            
        }
        
        
        /// <summary>
        /// Reading a missing key through the indexer throws KeyNotFoundException; TryGetValue
        /// avoids that at both levels.
        /// </summary>
        public global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, int>> materials
        {
            get
            {
                unchecked
                {
                    return ((global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, int>>) (this._get_materials()) );
                }
            }
            
        }
        
        
        public int expertisePoints
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_expertisePoints()) );
                }
            }
            
        }
        
        
        public int effectRadius
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_effectRadius()) );
                }
            }
            
        }
        
        
        /// <summary>
        /// Returned exactly as read, with no rounding.
        /// </summary>
        public double deathCooldown
        {
            get
            {
                unchecked
                {
                    return ((double) (this._get_deathCooldown()) );
                }
            }
            
        }
        
        
        public int bucksCost
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_bucksCost()) );
                }
            }
            
        }
        
        
        protected int _get_bucksCost()
        {
            unchecked
            {
                return this._bucksCost;
            }
        }
        
        
        protected double _get_deathCooldown()
        {
            unchecked
            {
                return this._deathCooldown;
            }
        }
        
        
        protected int _get_effectRadius()
        {
            unchecked
            {
                return this._effectRadius;
            }
        }
        
        
        protected int _get_expertisePoints()
        {
            unchecked
            {
                return this._expertisePoints;
            }
        }
        
        
        protected global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, int>> _get_materials()
        {
            unchecked
            {
                return this._materials;
            }
        }
        
        
        protected int _get_maxExpertiseLevel()
        {
            unchecked
            {
                return this._maxExpertiseLevel;
            }
        }
        
        
        protected int _get_maxHeroLevel()
        {
            unchecked
            {
                return this._maxHeroLevel;
            }
        }
        
        
        protected int _get_realCost()
        {
            unchecked
            {
                return this._realCost;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.RestrictionsDef _get_restriction()
        {
            unchecked
            {
                return this._restriction;
            }
        }
        
        
        protected int _get_skillSlots()
        {
            unchecked
            {
                return this._skillSlots;
            }
        }
        
        
        protected global::System.Collections.Generic.Dictionary<string, int> _get_tombReward()
        {
            unchecked
            {
                return this._tombReward;
            }
        }
    }
}
