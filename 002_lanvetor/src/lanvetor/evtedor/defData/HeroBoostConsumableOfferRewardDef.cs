/*
 * Holds a count and an id read from a dynamic object, on top of whatever the base offer reward
 * reads, and lets later change messages update either value by property path. The constructor
 * fills both fields once. Dispatch then applies updates: it offers each one to the base class
 * first and handles only "count" and "id" itself, raising the matching event after the new value
 * is stored.
 */
using haxe.lang;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData
{
    public class HeroBoostConsumableOfferRewardDef : global::lanvetor.evtedor.defData.CommonOfferRewardDef, global::lanvetor.IDispatcher
    {
        
        public HeroBoostConsumableOfferRewardDef(object value) : 
                base(value)
        {
            unchecked
            {
                // The field is read as a floating number and cast, so any fraction is dropped
                // toward zero: 3.9 becomes 3.
                this._count = ((int) (global::haxe.lang.Runtime.getField_f(value, "count", 1248019663, true)) );
                this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
            }
        }
        
        
        protected int _count;
        
        protected string _id;

        public event Action<int> countChanged;
        
        public event Action<string> idChanged;
        
        public string id
        {
            get
            {
                unchecked
                {
                    return ((string) (this._get_id()) );
                }
            }
            
        }
        
        
        public int count
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_count()) );
                }
            }
            
        }
        
        
        protected int _get_count()
        {
            unchecked
            {
                return this._count;
            }
        }
        
        
        protected string _get_id()
        {
            unchecked
            {
                return this._id;
            }
        }
        
        
        /// <summary>
        /// The path is a stack whose top is the property name for this level; anything left beneath
        /// it addresses something inside that property. Returns true when the change was applied
        /// here or in the base, and false when the name is unknown. Example: a stack holding only
        /// "count" with value 5 sets count to 5, raises countChanged(5) and returns true.
        /// </summary>
        public override bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
        {
            unchecked
            {
                // The Pop below expects this level's name to still be on top of the stack whenever
                // the base declines.
                if (base.Dispatch(path, ((object) (value) )))
                {
                    return true;
                }
                
                string prop = path.Pop();
                // Both properties here are plain values, so any remaining segment is an error
                // rather than a nested update.
                bool hasNext = path.Count > 0;
                switch (prop)
                {
                    case "count":
                    {
                        if (!hasNext)
                        {
                            this._count = global::haxe.lang.Runtime.toInt(value);
                            if (this.countChanged != null)
                            {
                                this.countChanged((int) (this._count) );
                            }
                            
                        }
                        else
                        {
                            throw new global::System.Exception("Invalid change dispatch: count");
                        }
                        
                        break;
                    }
                    
                    
                    case "id":
                    {
                        if (!hasNext)
                        {
                            this._id = global::haxe.lang.Runtime.toString(value);
                            if (this.idChanged != null)
                            {
                                this.idChanged((string) (this._id) );
                            }
                            
                        }
                        else
                        {
                            throw new global::System.Exception("Invalid change dispatch: id");
                        }
                        
                        break;
                    }
                    
                    
                    default:
                    {
                        // Pushing the name back restores the stack, so a caller can try another
                        // handler with the same path.
                        path.Push(prop);
                        return false;
                    }
                    
                }
                
                return true;
            }
        }
        
    }
}
