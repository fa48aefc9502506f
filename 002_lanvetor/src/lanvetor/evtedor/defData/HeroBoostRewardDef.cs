/*
 * Pairs a definition id with an optional HeroBoostData and keeps both current through Dispatch. A
 * change addressed to "boost" alone replaces the whole boost object. Longer paths that start with
 * "boost" are passed down to that object's own Dispatch, so nested updates raise HeroBoostData's
 * events rather than boostChanged.
 */
using haxe.lang;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData
{
    public class HeroBoostRewardDef : global::lanvetor.IDispatcher
    {
        
        public HeroBoostRewardDef(object value)
        {
            unchecked
            {
                // Without the key the boost stays null.
                if (global::haxe.root.Reflect.hasField(value, "boost"))
                {
                    this._boost = new global::lanvetor.evtedor.defData.HeroBoostData(global::haxe.lang.Runtime.getField(value, "boost", 922232611, true));
                }
                
                this._defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.HeroBoostData _boost;

        public event Action<global::lanvetor.evtedor.defData.HeroBoostData> boostChanged;
        
        public event Action<string> defIdChanged;
        
        protected string _defId;
        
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
        
        
        protected global::lanvetor.evtedor.defData.HeroBoostData _get_boost()
        {
            unchecked
            {
                return this._boost;
            }
        }
        
        
        protected string _get_defId()
        {
            unchecked
            {
                return this._defId;
            }
        }
        
        
        /// <summary>
        /// Returns true when the top segment is "boost" or "defId", and false when it is unknown.
        /// Example: a stack with "boost" on top and "level" below, with value 4, takes the else
        /// branch and calls boost.Dispatch, which pops "level" and stores 4.
        /// </summary>
        public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
        {
            unchecked
            {
                string prop = path.Pop();
                bool hasNext = path.Count > 0;
                switch (prop)
                {
                    case "boost":
                    {
                        if (!hasNext)
                        {
                            // A null value clears the boost; any other value builds a fresh
                            // HeroBoostData. Handlers subscribed to the old object's events then
                            // no longer see updates.
                            this._boost = ((value == null) ? null : new global::lanvetor.evtedor.defData.HeroBoostData(value));
                            if (this.boostChanged != null)
                            {
                                this.boostChanged((global::lanvetor.evtedor.defData.HeroBoostData) (this._boost) );
                            }
                            
                        }
                        else
                        {
                            // Requires a boost to be present. The remaining segments stay on the
                            // stack for the nested call.
                            this.boost.Dispatch(path, value);
                        }
                        
                        break;
                    }
                    
                    
                    case "defId":
                    {
                        if (!hasNext)
                        {
                            this._defId = global::haxe.lang.Runtime.toString(value);
                            if (this.defIdChanged != null)
                            {
                                this.defIdChanged((string) (this._defId) );
                            }
                            
                        }
                        else
                        {
                            // defId is a plain string, so a deeper path has no target.
                            throw new global::System.Exception("Invalid change dispatch: defId");
                        }
                        
                        break;
                    }
                    
                    
                    default:
                    {
                        path.Push(prop);
                        return false;
                    }
                    
                }
                
                return true;
            }
        }
    }
}
