/*
 * Reads a reward made of a required list of ability packs and one required main ability from a
 * dynamic object, turning each part into a small typed class. Each pack entry is an object whose
 * field names become dictionary keys, and each key maps to a level and weight pair. Everything is
 * read once in the constructors, and no class here accepts later changes. The properties hand out
 * the stored arrays and dictionaries themselves.
 */
using haxe.lang;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData
{
    public class HeroCellHeroAbilitiesReward
    {
        
        public HeroCellHeroAbilitiesReward(object value)
        {
            unchecked
            {
                // The pack list is read without a presence check and cast to a Haxe Array; each
                // element becomes one dictionary.
                global::haxe.root.Array value1 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "heroAbilitiesPack", 847699751, true)) );
                int _g_length = value1.length;
                global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.HeroCellHeroAbilitiesReward_heroAbilitiesPack_element_value>[] _g_this = new global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.HeroCellHeroAbilitiesReward_heroAbilitiesPack_element_value>[_g_length];
                // Filled from the last index down to 0, so the result keeps the input order; an
                // empty list gives a zero-length array.
                while (_g_length-- > 0)
                {
                    object value2 = ((object) (value1.__get(_g_length)) );
                    global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.HeroCellHeroAbilitiesReward_heroAbilitiesPack_element_value> _g_this1 = new global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.HeroCellHeroAbilitiesReward_heroAbilitiesPack_element_value>();
                    int _g_val_1 = 0;
                    // Reflect.fields lists the element's own field names, and each name becomes
                    // one key. Example: an element {a: {level: 2, weight: 10}} yields a dictionary
                    // whose key "a" maps to level 2 and weight 10.
                    global::haxe.root.Array _g_val_2 = global::haxe.root.Reflect.fields(value2);
                    while (_g_val_1 < _g_val_2.length)
                    {
                        string f = global::haxe.lang.Runtime.toString(_g_val_2.__get(_g_val_1));
                        _g_val_1++;
                        // Add throws ArgumentException if a name repeats within one element.
                        _g_this1.Add(f, new global::lanvetor.evtedor.defData.HeroCellHeroAbilitiesReward_heroAbilitiesPack_element_value(global::haxe.root.Reflect.field(value2, f)));
                    }
                    
                    _g_this[_g_length] = _g_this1;
                }
                
                this._heroAbilitiesPack = _g_this;
                // Read after the packs, so a failure while building the packs stops construction
                // before mainAbility is set.
                this._mainAbility = new global::lanvetor.evtedor.defData.HeroCellHeroAbilitiesReward_mainAbility(global::haxe.lang.Runtime.getField(value, "mainAbility", 1313782385, true));
            }
        }
        
        
        protected global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.HeroCellHeroAbilitiesReward_heroAbilitiesPack_element_value>[] _heroAbilitiesPack;
        
        protected global::lanvetor.evtedor.defData.HeroCellHeroAbilitiesReward_mainAbility _mainAbility;
        
        public global::lanvetor.evtedor.defData.HeroCellHeroAbilitiesReward_mainAbility mainAbility
        {
            get
            {
                unchecked
                {
                    return ((global::lanvetor.evtedor.defData.HeroCellHeroAbilitiesReward_mainAbility) (this._get_mainAbility()) );
                }
            }
            
        }
        
        
        /// <summary>
        /// Returns the stored array itself, so edits to it or to its dictionaries are seen by every
        /// holder of this reward.
        /// </summary>
        public global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.HeroCellHeroAbilitiesReward_heroAbilitiesPack_element_value>[] heroAbilitiesPack
        {
            get
            {
                unchecked
                {
                    return ((global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.HeroCellHeroAbilitiesReward_heroAbilitiesPack_element_value>[]) (this._get_heroAbilitiesPack()) );
                }
            }
            
        }
        
        
        protected global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.HeroCellHeroAbilitiesReward_heroAbilitiesPack_element_value>[] _get_heroAbilitiesPack()
        {
            unchecked
            {
                return this._heroAbilitiesPack;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.HeroCellHeroAbilitiesReward_mainAbility _get_mainAbility()
        {
            unchecked
            {
                return this._mainAbility;
            }
        }
    }
}

namespace lanvetor.evtedor.defData
{
    
    
    /// <summary>
    /// One choice inside a pack entry. Both numbers are required and read as floating values, then
    /// cast to int, which drops any fraction.
    /// </summary>
    public class HeroCellHeroAbilitiesReward_heroAbilitiesPack_element_value
    {
        
        public HeroCellHeroAbilitiesReward_heroAbilitiesPack_element_value(object value)
        {
            unchecked
            {
                // A value such as 3.7 is stored as 3.
                this._level = ((int) (global::haxe.lang.Runtime.getField_f(value, "level", 1919096196, true)) );
                this._weight = ((int) (global::haxe.lang.Runtime.getField_f(value, "weight", 27685240, true)) );
            }
        }
        
        
        protected int _level;
        
        protected int _weight;
        
        public int weight
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_weight()) );
                }
            }
            
        }
        
        
        public int level
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_level()) );
                }
            }
            
        }
        
        
        protected int _get_level()
        {
            unchecked
            {
                return this._level;
            }
        }
        
        
        protected int _get_weight()
        {
            unchecked
            {
                return this._weight;
            }
        }
    }
}

namespace lanvetor.evtedor.defData
{
    
    
    /// <summary>
    /// The single main ability: a string id and an int level, both read without presence checks.
    /// </summary>
    public class HeroCellHeroAbilitiesReward_mainAbility
    {
        
        public HeroCellHeroAbilitiesReward_mainAbility(object value)
        {
            unchecked
            {
                this._defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
                this._level = ((int) (global::haxe.lang.Runtime.getField_f(value, "level", 1919096196, true)) );
            }
        }
        
        
        protected string _defId;
        
        protected int _level;
        
        public int level
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_level()) );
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
        
        
        protected int _get_level()
        {
            unchecked
            {
                return this._level;
            }
        }
    }
}
