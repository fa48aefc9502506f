/*
 * Holds one product entry of a payment wall: the required integers price, slotId and totalReals,
 * and the optional fields adjustment, percent and generosity. The constructor reads required
 * fields without a presence check and reads optional ones only when present, leaving them null
 * otherwise. Dispatch changes one field at a time: the popped key must be the last on the stack,
 * the value is converted and stored, and the field's change event is raised. Every field is a
 * leaf, so deeper paths throw.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;
using lanvetor.evtedor.gameData;


namespace lanvetor.evtedor.gameData
{
    public class SrProductData : IDispatcher
    {
        /// <summary>
        /// Optional fields use nullable types, so an absent key stays null instead of turning into
        /// 0.
        /// </summary>
        public SrProductData(object value)
        {
            if(Reflect.hasField(value, "adjustment"))
            {
                this._adjustment = (int?) Runtime.toInt(Runtime.getField(value, "adjustment", 9831853, true));
            }
            
            if(Reflect.hasField(value, "generosity"))
            {
                this._generosity = Runtime.toString(Runtime.getField(value, "generosity", 1565961581, true));
            }
            
            if(Reflect.hasField(value, "percent"))
            {
                this._percent = (int?) Runtime.toInt(Runtime.getField(value, "percent", 2027596485, true));
            }
            
            // getField_f yields a floating-point number; the (int) cast truncates it toward zero,
            // so 99.9 would become 99.
            this._price = (int) Runtime.getField_f(value, "price", 1217089161, true);
            this._slotId = (int) Runtime.getField_f(value, "slotId", 1946687865, true);
            this._totalReals = (int) Runtime.getField_f(value, "totalReals", 1834720497, true);
        }
        
        /// <summary>
        /// Each event fires after its field is stored and carries the new value; the nullable ones
        /// can carry null.
        /// </summary>
        public event Action<int> totalRealsChanged;
        public event Action<int> slotIdChanged;
        public event Action<int> priceChanged;
        public event Action<int?> percentChanged;
        public event Action<string> generosityChanged;
        public event Action<int?> adjustmentChanged;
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
        
        public int price
        {
            get
            {
                return this._get_price();
            }
        }
        
        public int? percent
        {
            get
            {
                return this._get_percent();
            }
        }
        
        public string generosity
        {
            get
            {
                return this._get_generosity();
            }
        }
        
        public int? adjustment
        {
            get
            {
                return this._get_adjustment();
            }
        }
        
        /// <summary>
        /// adjustment, generosity and percent may be null, while price, slotId and totalReals
        /// always hold a number.
        /// </summary>
        protected int? _adjustment;
        protected string _generosity;
        protected int? _percent;
        protected int _price;
        protected int _slotId;
        protected int _totalReals;
        protected int? _get_adjustment()
        {
                return this._adjustment;
        }
        
        protected string _get_generosity()
        {
                return this._generosity;
        }
        
        protected int? _get_percent()
        {
                return this._percent;
        }
        
        protected int _get_price()
        {
                return this._price;
        }
        
        protected int _get_slotId()
        {
                return this._slotId;
        }
        
        protected int _get_totalReals()
        {
                return this._totalReals;
        }
        
        /// <summary>
        /// Example: a stack holding only "price" with value 150 pops "price", finds no more keys,
        /// stores 150, fires priceChanged(150) and returns true. A stack with "price" on top and
        /// another key below throws instead.
        /// </summary>
        public virtual bool Dispatch(Stack<string> path, object value)
        {
            var key = path.Pop();
            var continueDispatch = path.Count > 0;
            switch(key)
            {
                case "adjustment":
                    if(!continueDispatch)
                    {
                        // null maps to an empty int? and not to 0, which keeps absent and zero
                        // distinct.
                        this._adjustment = value == null ? default(int?) : (int?)Runtime.toInt(value);
                        if(this.adjustmentChanged != null)
                        {
                            this.adjustmentChanged(this._adjustment);
                        }
                        
                        break;
                    }
                    
                    throw new Exception("Invalid change dispatch: adjustment");
                case "generosity":
                    if(!continueDispatch)
                    {
                        // generosity is null-checked before conversion, so null clears it instead
                        // of being passed to Runtime.toString.
                        this._generosity = value == null ? null : Runtime.toString(value);
                        if(this.generosityChanged != null)
                        {
                            this.generosityChanged(this._generosity);
                        }
                        
                        break;
                    }
                    
                    throw new Exception("Invalid change dispatch: generosity");
                case "percent":
                    if(!continueDispatch)
                    {
                        this._percent = value == null ? default(int?) : (int?)Runtime.toInt(value);
                        if(this.percentChanged != null)
                        {
                            this.percentChanged(this._percent);
                        }
                        
                        break;
                    }
                    
                    throw new Exception("Invalid change dispatch: percent");
                case "price":
                    if(!continueDispatch)
                    {
                        // Required ints take the value through Runtime.toInt with no null branch.
                        this._price = Runtime.toInt(value);
                        if(this.priceChanged != null)
                        {
                            this.priceChanged(this._price);
                        }
                        
                        break;
                    }
                    
                    throw new Exception("Invalid change dispatch: price");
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
                
                default:
                    // Unknown keys go back on the stack, so the caller's path is left as it was.
                    path.Push(key);
                    return false;
            }
            
            return true;
        }
        
        
    }
}
