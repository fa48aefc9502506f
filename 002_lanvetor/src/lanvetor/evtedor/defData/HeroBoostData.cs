/*
 * Keeps a hero boost state of four optional parts, three nullable counters and an array of slot
 * items, built from a dynamic object and then kept current through Dispatch. The constructor sets
 * only the parts whose keys exist in the input and leaves the rest null. Dispatch pops one path
 * segment, replaces the matching field wholesale (the whole slot array is rebuilt) and raises that
 * field's event with the stored value. Readers see updates through the properties, which return
 * the fields directly, or by subscribing to the events.
 */
using haxe.lang;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData
{
    public class HeroBoostData : global::lanvetor.IDispatcher
    {
        
        /// <summary>
        /// Every key is guarded by hasField, so an input with none of them yields an object whose
        /// four properties are all null.
        /// </summary>
        public HeroBoostData(object value)
        {
            unchecked
            {
                if (global::haxe.root.Reflect.hasField(value, "expertisePoints"))
                {
                    // Present values are converted with toInt and then wrapped, so a present key
                    // always gives a non-null counter.
                    this._expertisePoints = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "expertisePoints", 1282674068, true))) );
                }
                
                if (global::haxe.root.Reflect.hasField(value, "fusionCounter"))
                {
                    this._fusionCounter = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "fusionCounter", 245947224, true))) );
                }
                
                if (global::haxe.root.Reflect.hasField(value, "level"))
                {
                    this._level = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "level", 1919096196, true))) );
                }
                
                if (global::haxe.root.Reflect.hasField(value, "skillSlots"))
                {
                    // Each array element becomes one SlotSkillItem, kept at the same index as in
                    // the input.
                    global::haxe.root.Array value1 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "skillSlots", 1302228324, true)) );
                    int _g_length = value1.length;
                    global::lanvetor.evtedor.defData.SlotSkillItem[] _g_this = new global::lanvetor.evtedor.defData.SlotSkillItem[_g_length];
                    // The post-decrement runs the body with indices length-1 down to 0: for three
                    // elements it fills 2, then 1, then 0. An empty array skips the loop and
                    // stores a zero-length array.
                    while (_g_length-- > 0)
                    {
                        _g_this[_g_length] = new global::lanvetor.evtedor.defData.SlotSkillItem(value1.__get(_g_length));
                    }
                    
                    this._skillSlots = _g_this;
                }
                
            }
        }

        /// <summary>
        /// The events carry the newly stored value; a null argument means the field was cleared.
        /// </summary>
        public event Action<global::lanvetor.evtedor.defData.SlotSkillItem[]> skillSlotsChanged;

        public event Action<global::System.Nullable<int>> levelChanged;
        
        public event Action<global::System.Nullable<int>> fusionCounterChanged;

        public event Action<global::System.Nullable<int>> expertisePointsChanged;
        
        /// <summary>
        /// Null means the key was absent at construction or was later cleared by a dispatch with a
        /// null value.
        /// </summary>
        protected global::System.Nullable<int> _expertisePoints;

        protected global::System.Nullable<int> _fusionCounter;
        
        protected global::System.Nullable<int> _level;
        
        /// <summary>
        /// Null when absent. Dispatch replaces the whole array rather than editing its elements.
        /// </summary>
        protected global::lanvetor.evtedor.defData.SlotSkillItem[] _skillSlots;
        
        /// <summary>
        /// Returns the stored array itself, so changes a caller makes through it are seen by every
        /// other reader.
        /// </summary>
        public global::lanvetor.evtedor.defData.SlotSkillItem[] skillSlots
        {
            get
            {
                unchecked
                {
                    return ((global::lanvetor.evtedor.defData.SlotSkillItem[]) (this._get_skillSlots()) );
                }
            }
            
        }
        
        
        public global::System.Nullable<int> level
        {
            get
            {
                unchecked
                {
                    return ((global::System.Nullable<int>) (this._get_level()) );
                }
            }
            
        }
        
        
        public global::System.Nullable<int> fusionCounter
        {
            get
            {
                unchecked
                {
                    return ((global::System.Nullable<int>) (this._get_fusionCounter()) );
                }
            }
            
        }
        
        
        public global::System.Nullable<int> expertisePoints
        {
            get
            {
                unchecked
                {
                    return ((global::System.Nullable<int>) (this._get_expertisePoints()) );
                }
            }
            
        }
        
        
        protected global::System.Nullable<int> _get_expertisePoints()
        {
            unchecked
            {
                return this._expertisePoints;
            }
        }
        
        
        protected global::System.Nullable<int> _get_fusionCounter()
        {
            unchecked
            {
                return this._fusionCounter;
            }
        }
        
        
        protected global::System.Nullable<int> _get_level()
        {
            unchecked
            {
                return this._level;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.SlotSkillItem[] _get_skillSlots()
        {
            unchecked
            {
                return this._skillSlots;
            }
        }
        
        
        /// <summary>
        /// There is no base to consult, so the top segment is handled directly. Example: a stack
        /// holding only "level" with value 7 stores 7, raises levelChanged(7) and returns true. The
        /// same stack with value null stores null and raises levelChanged(null).
        /// </summary>
        public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
        {
            unchecked
            {
                string prop = path.Pop();
                bool hasNext = path.Count > 0;
                switch (prop)
                {
                    case "expertisePoints":
                    {
                        if (!hasNext)
                        {
                            // A null value clears the counter instead of being converted, which
                            // keeps null distinct from zero.
                            this._expertisePoints = ((global::System.Nullable<int>) (((value == null)) ? (((global::System.Nullable<int>)(default(global::System.Nullable<int>)))) : (((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value) )))) );
                            if (this.expertisePointsChanged != null)
                            {
                                this.expertisePointsChanged((global::System.Nullable<int>) (this._expertisePoints) );
                            }
                            
                        }
                        else
                        {
                            throw new global::System.Exception("Invalid change dispatch: expertisePoints");
                        }
                        
                        break;
                    }
                    
                    
                    case "fusionCounter":
                    {
                        if (!hasNext)
                        {
                            this._fusionCounter = ((global::System.Nullable<int>) (((value == null)) ? (((global::System.Nullable<int>)(default(global::System.Nullable<int>)))) : (((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value) )))) );
                            if (this.fusionCounterChanged != null)
                            {
                                this.fusionCounterChanged((global::System.Nullable<int>) (this._fusionCounter) );
                            }
                            
                        }
                        else
                        {
                            throw new global::System.Exception("Invalid change dispatch: fusionCounter");
                        }
                        
                        break;
                    }
                    
                    
                    case "level":
                    {
                        if (!hasNext)
                        {
                            this._level = ((global::System.Nullable<int>) (((value == null)) ? (((global::System.Nullable<int>)(default(global::System.Nullable<int>)))) : (((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value) )))) );
                            if (this.levelChanged != null)
                            {
                                this.levelChanged((global::System.Nullable<int>) (this._level) );
                            }
                            
                        }
                        else
                        {
                            throw new global::System.Exception("Invalid change dispatch: level");
                        }
                        
                        break;
                    }
                    
                    
                    // Slot arrays are swapped as a whole. A path that goes below "skillSlots" to a
                    // single slot is rejected with an exception rather than routed to a
                    // SlotSkillItem.
                    case "skillSlots":
                    {
                        if (!hasNext)
                        {
                            global::lanvetor.evtedor.defData.SlotSkillItem[] value1 = null;
                            if ((value == null))
                            {
                                value1 = null;
                            }
                            else
                            {
                                global::haxe.root.Array value2 = ((global::haxe.root.Array) (value) );
                                int _g_length = value2.length;
                                global::lanvetor.evtedor.defData.SlotSkillItem[] _g_this = new global::lanvetor.evtedor.defData.SlotSkillItem[_g_length];
                                // Uses the same back-to-front fill as the constructor, so element
                                // order matches the incoming array.
                                while (_g_length-- > 0)
                                {
                                    _g_this[_g_length] = new global::lanvetor.evtedor.defData.SlotSkillItem(value2.__get(_g_length));
                                }
                                
                                value1 = _g_this;
                            }
                            
                            this._skillSlots = value1;
                            if (this.skillSlotsChanged != null)
                            {
                                this.skillSlotsChanged((global::lanvetor.evtedor.defData.SlotSkillItem[]) (this._skillSlots) );
                            }
                            
                        }
                        else
                        {
                            throw new global::System.Exception("Invalid change dispatch: skillSlots");
                        }
                        
                        break;
                    }
                    
                    
                    // An unknown name is pushed back so the stack is unchanged for the caller,
                    // which sees false.
                    default:
                    {
                        path.Push(prop);
                        return false;
                    }
                    
                }
                
                // Reached only after one of the known cases has stored its value.
                return true;
            }
        }
    }
}
