/*
 * Describes one unit group of a squad: a required count and defId, an optional array of saved
 * healths and an optional training count. The constructor copies the source fields and turns the
 * dynamic savedHealthes array into a new int array. Dispatch later replaces single fields by key,
 * converting arrays the same way, and raises each field's change event after storing. Every field
 * is a leaf, so a path deeper than one key is rejected with an exception.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;
using lanvetor.evtedor.gameData;


namespace lanvetor.evtedor.gameData
{
    public class SquadUnits : IDispatcher
    {
        public SquadUnits(object value)
        {
            // count is required; the floating-point result of getField_f is truncated by the (int)
            // cast.
            this._count = (int) Runtime.getField_f(value, "count", 1248019663, true);
            this._defId = Runtime.toString(Runtime.getField(value, "defId", 1461859584, true));
            if(Reflect.hasField(value, "savedHealthes"))
            {
                // The cast requires the field to hold a haxe.root.Array; any other type throws
                // InvalidCastException.
                var v = (haxe.root.Array)Runtime.getField(value, "savedHealthes", 742213041, true);
                var length = v.length;
                var healthes = new int[length];
                // Fills from the last index down. With length 3 the test sees 3, 2 and 1 and
                // writes indices 2, 1 and 0, then stops when it sees 0. An empty source skips the
                // loop and yields int[0].
                while((length--)>0)
                {
                    healthes[length] = Runtime.toInt(v.__get(length));
                }
                
                // The stored array is a new copy, so later changes to the source array do not
                // reach this field.
                this._savedHealthes = healthes;
            }
            
            if(Reflect.hasField(value, "trainingCount"))
            {
                this._trainingCount = (int?) Runtime.toInt(Runtime.getField(value, "trainingCount", 423710805, true));
            }
            
        }
        
        public event Action<int?> trainingCountChanged;
        /// <summary>
        /// Handlers receive the stored array itself, not a copy, so modifying it changes this
        /// object's state.
        /// </summary>
        public event Action<int[]> savedHealthesChanged;
        public event Action<string> defIdChanged;
        public event Action<int> countChanged;
        public int? trainingCount
        {
            get
            {
                return this._get_trainingCount();
            }
        }
        
        public int[] savedHealthes
        {
            get
            {
                return this._get_savedHealthes();
            }
        }
        
        public string defId
        {
            get
            {
                return this._get_defId();
            }
        }
        
        public int count
        {
            get
            {
                return this._get_count();
            }
        }
        
        protected int _count;
        protected string _defId;
        protected int[] _savedHealthes;
        protected int? _trainingCount;
        protected int _get_count()
        {
                return this._count;
        }
        
        protected string _get_defId()
        {
                return this._defId;
        }
        
        protected int[] _get_savedHealthes()
        {
                return this._savedHealthes;
        }
        
        protected int? _get_trainingCount()
        {
                return this._trainingCount;
        }
        
        /// <summary>
        /// Pops this object's key. Returns false with the key pushed back when the key is unknown,
        /// and true after a replacement.
        /// </summary>
        public virtual bool Dispatch(Stack<string> path, object value)
        {
            var key = path.Pop();
            var continueDispatch = path.Count > 0;
            switch(key)
            {
                case "count":
                    if(!continueDispatch)
                    {
                        this._count = Runtime.toInt(value);
                        if(this.countChanged != null)
                        {
                            this.countChanged(this._count);
                        }
                        
                        break;
                    }
                    
                    throw new Exception("Invalid change dispatch: count");
                case "defId":
                    if(!continueDispatch)
                    {
                        this._defId = Runtime.toString(value);
                        if(this.defIdChanged != null)
                        {
                            this.defIdChanged(this._defId);
                        }
                        
                        break;
                    }
                    
                    throw new Exception("Invalid change dispatch: defId");
                case "savedHealthes":
                    if(!continueDispatch)
                    {
                        // null clears the array, and the change event still fires with null.
                        if(value == null)
                        {
                            this._savedHealthes = null;
                        }
                        else
                        {
                            var source = (haxe.root.Array)value;
                            var remaining = source.length;
                            var converted = new int[remaining];
                            // Same last-to-first conversion as the constructor, producing a fresh
                            // int array each time.
                            while((remaining--)>0)
                            {
                                converted[remaining] = Runtime.toInt(source.__get(remaining));
                            }
                            
                            this._savedHealthes = converted;
                        }
                        
                        if(this.savedHealthesChanged != null)
                        {
                            this.savedHealthesChanged(this._savedHealthes);
                        }
                        
                        break;
                    }
                    
                    throw new Exception("Invalid change dispatch: savedHealthes");
                case "trainingCount":
                    if(!continueDispatch)
                    {
                        // null becomes an empty int?; other values go through Runtime.toInt.
                        this._trainingCount = value == null ? default(int?) : (int?)Runtime.toInt(value);
                        if(this.trainingCountChanged != null)
                        {
                            this.trainingCountChanged(this._trainingCount);
                        }
                        
                        break;
                    }
                    
                    // A path below a scalar is rejected after the key was popped, so the stack is
                    // not restored on this branch.
                    throw new Exception("Invalid change dispatch: trainingCount");
                
                default:
                    path.Push(key);
                    return false;
            }
            
            return true;
        }
        
        
    }
}
