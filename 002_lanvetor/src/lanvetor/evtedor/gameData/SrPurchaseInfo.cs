/*
 * Holds a purchase record made of the integers slotId and totalReals and the string wallId, all
 * three required, and applies single-field changes by key. The constructor reads each field
 * without a presence check. Dispatch pops one key, stores the converted value when no keys remain,
 * and raises that field's change event afterwards.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using lanvetor.evtedor.gameData;


namespace lanvetor.evtedor.gameData
{
    public class SrPurchaseInfo : IDispatcher
    {
        public SrPurchaseInfo(object value)
        {
            // Both integers come from getField_f, and the (int) cast truncates its floating-point
            // result toward zero.
            this._slotId = (int) Runtime.getField_f(value, "slotId", 1946687865, true);
            this._totalReals = (int) Runtime.getField_f(value, "totalReals", 1834720497, true);
            this._wallId = Runtime.toString(Runtime.getField(value, "wallId", 906720133, true));
        }
        
        public event Action<string> wallIdChanged;
        public event Action<int> totalRealsChanged;
        public event Action<int> slotIdChanged;
        public string wallId
        {
            get
            {
                return this._get_wallId();
            }
        }
        
        public int totalReals
        {
            get
            {
                return this._get_totalReals();
            }
        }
        
        public int slotId
        {
            get
            {
                return this._get_slotId();
            }
        }
        
        protected int _slotId;
        protected int _totalReals;
        protected string _wallId;
        protected int _get_slotId()
        {
                return this._slotId;
        }
        
        protected int _get_totalReals()
        {
                return this._totalReals;
        }
        
        protected string _get_wallId()
        {
                return this._wallId;
        }
        
        /// <summary>
        /// Example: a stack holding only "wallId" stores Runtime.toString(value) and fires
        /// wallIdChanged, but throws if a key is left underneath. Unknown keys are pushed back and
        /// false is returned.
        /// </summary>
        public virtual bool Dispatch(Stack<string> path, object value)
        {
            var key = path.Pop();
            var continueDispatch = path.Count > 0;
            switch(key)
            {
                case "slotId":
                    if(!continueDispatch)
                    {
                        this._slotId = Runtime.toInt(value);
                        if(this.slotIdChanged != null)
                        {
                            this.slotIdChanged(this._slotId);
                        }
                        
                        break;
                    }
                    
                    // slotId is a leaf; the exception is thrown after the key was popped, so the
                    // stack is not restored.
                    throw new Exception("Invalid change dispatch: slotId");
                case "totalReals":
                    if(!continueDispatch)
                    {
                        this._totalReals = Runtime.toInt(value);
                        if(this.totalRealsChanged != null)
                        {
                            this.totalRealsChanged(this._totalReals);
                        }
                        
                        break;
                    }
                    
                    throw new Exception("Invalid change dispatch: totalReals");
                case "wallId":
                    if(!continueDispatch)
                    {
                        this._wallId = Runtime.toString(value);
                        if(this.wallIdChanged != null)
                        {
                            this.wallIdChanged(this._wallId);
                        }
                        
                        break;
                    }
                    
                    throw new Exception("Invalid change dispatch: wallId");
                
                default:
                    // Restoring the key leaves the caller's stack exactly as it was passed in.
                    path.Push(key);
                    return false;
            }
            
            return true;
        }
        
        
    }
}
