/*
 * Reads a reward of hero parts from a dynamic object: a keyed pack of min, max and weight entries,
 * plus one required main hero with its own id and min and max bounds. The outer constructor builds
 * the pack dictionary from the field names of the pack object and then builds the main hero. The
 * two inner classes each read their own numbers once. Nothing changes after construction except
 * through the collections that the properties return directly.
 */
using haxe.lang;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData
{
    public class HeroCellHeroPartsReward
    {
        
        public HeroCellHeroPartsReward(object value)
        {
            unchecked
            {
                // The pack is read as an object, not an array, so its entries are named by field
                // rather than indexed.
                object value1 = ((object) (global::haxe.lang.Runtime.getField(value, "heroPartsPack", 1943108799, true)) );
                global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.HeroCellHeroPartsReward_heroPartsPack_value> _g = new global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.HeroCellHeroPartsReward_heroPartsPack_value>();
                int _g1 = 0;
                global::haxe.root.Array _g2 = global::haxe.root.Reflect.fields(value1);
                // Each field name becomes a key. Example: {x: {min: 1, max: 3, weight: 5}} gives a
                // dictionary whose key "x" holds min 1, max 3 and weight 5.
                while (_g1 < _g2.length)
                {
                    string f = global::haxe.lang.Runtime.toString(_g2.__get(_g1));
                    _g1++;
                    // Dictionary.Add throws ArgumentException on a repeated name.
                    _g.Add(f, new global::lanvetor.evtedor.defData.HeroCellHeroPartsReward_heroPartsPack_value(global::haxe.root.Reflect.field(value1, f)));
                }
                
                this._heroPartsPack = _g;
                // Read after the pack, with no presence check.
                this._mainHero = new global::lanvetor.evtedor.defData.HeroCellHeroPartsReward_mainHero(global::haxe.lang.Runtime.getField(value, "mainHero", 495824083, true));
            }
        }
        
        
        protected global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.HeroCellHeroPartsReward_heroPartsPack_value> _heroPartsPack;
        
        protected global::lanvetor.evtedor.defData.HeroCellHeroPartsReward_mainHero _mainHero;
        
        public global::lanvetor.evtedor.defData.HeroCellHeroPartsReward_mainHero mainHero
        {
            get
            {
                unchecked
                {
                    return ((global::lanvetor.evtedor.defData.HeroCellHeroPartsReward_mainHero) (this._get_mainHero()) );
                }
            }
            
        }
        
        
        /// <summary>
        /// Returns the stored dictionary, so adding or removing keys through it changes the reward
        /// for every holder.
        /// </summary>
        public global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.HeroCellHeroPartsReward_heroPartsPack_value> heroPartsPack
        {
            get
            {
                unchecked
                {
                    return ((global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.HeroCellHeroPartsReward_heroPartsPack_value>) (this._get_heroPartsPack()) );
                }
            }
            
        }
        
        
        protected global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.HeroCellHeroPartsReward_heroPartsPack_value> _get_heroPartsPack()
        {
            unchecked
            {
                return this._heroPartsPack;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.HeroCellHeroPartsReward_mainHero _get_mainHero()
        {
            unchecked
            {
                return this._mainHero;
            }
        }
    }
}

namespace lanvetor.evtedor.defData
{
    
    
    /// <summary>
    /// One pack entry. All three numbers are required and cast to int after a floating read, so
    /// fractions are dropped. The constructor does not compare min with max; both are stored as
    /// given.
    /// </summary>
    public class HeroCellHeroPartsReward_heroPartsPack_value
    {
        
        public HeroCellHeroPartsReward_heroPartsPack_value(object value)
        {
            unchecked
            {
                this._max = ((int) (global::haxe.lang.Runtime.getField_f(value, "max", 5442212, true)) );
                this._min = ((int) (global::haxe.lang.Runtime.getField_f(value, "min", 5443986, true)) );
                this._weight = ((int) (global::haxe.lang.Runtime.getField_f(value, "weight", 27685240, true)) );
            }
        }
        
        
        protected int _max;
        
        protected int _min;
        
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
        
        
        public int max
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_max()) );
                }
            }
            
        }
        
        
        protected int _get_max()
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
    /// The main hero entry: defId is read as a string, and min and max are cast to int with
    /// fractions dropped. Unlike a pack entry, it has no weight.
    /// </summary>
    public class HeroCellHeroPartsReward_mainHero
    {
        
        public HeroCellHeroPartsReward_mainHero(object value)
        {
            unchecked
            {
                this._defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
                // A value of 4.0 stays 4, and 4.9 becomes 4.
                this._max = ((int) (global::haxe.lang.Runtime.getField_f(value, "max", 5442212, true)) );
                this._min = ((int) (global::haxe.lang.Runtime.getField_f(value, "min", 5443986, true)) );
            }
        }
        
        
        protected string _defId;
        
        protected int _max;
        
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
        
        
        public int max
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_max()) );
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
        
        
        protected int _get_max()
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
