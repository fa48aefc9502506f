/*
 * Holds one sale's fields read from a loosely typed object and updates them from change messages
 * addressed by a path. Only bought is optional in the input. The other six fields are read with no
 * presence check, and type is always built. Dispatch pops one part, then either replaces that
 * field and raises its event, or forwards deeper parts into type, which is the only field that
 * accepts them.
 */
using System.Collections.Generic;
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
    public class SaleData : IDispatcher {
        /// <summary>
        /// These events fire only after a whole-field replacement. A change forwarded into type
        /// raises none of them here.
        /// </summary>
        public event Action<SaleTypeData> typeChanged;
        public event Action<double> startTimeChanged;
        public event Action<string> slotChanged;
        public event Action<string> idChanged;
        public event Action<int> groupChanged;
        public event Action<double> durationChanged;
        public event Action<bool?> boughtChanged;
        /// <summary>
        /// Only bought is nullable. The numeric fields start at 0, but the constructor always
        /// overwrites them.
        /// </summary>
        protected bool? _bought;
        protected double _duration;
        protected int _group;
        protected string _id;
        protected string _slot;
        protected double _startTime;
        protected SaleTypeData _type;
        
        public SaleTypeData type {
            get { return _get_type(); }
        }
        
        public double startTime {
            get { return _get_startTime(); }
        }
        
        public string slot {
            get { return _get_slot(); }
        }
        
        public string id {
            get { return _get_id(); }
        }
        
        public int group {
            get { return _get_group(); }
        }
        
        public double duration {
            get { return _get_duration(); }
        }
        
        public bool? bought {
            get { return _get_bought(); }
        }
        
        public SaleData(object value) {
            // bought is the only field checked with Reflect.hasField, so an absent key leaves it
            // null.
            if (haxe.root.Reflect.hasField(value, "bought")) {
                this._bought = Runtime.toBool(Runtime.getField(value, "bought", 1712863787, true));
            }
            
            // Read as a float with no presence check.
            this._duration = Runtime.getField_f(value, "duration", 344854356, true);
            // The (int) cast truncates toward zero, so 3.9 becomes 3 and -3.9 becomes -3. Dispatch
            // converts group with Runtime.toInt instead.
            this._group = (int) Runtime.getField_f(value, "group", 435467071, true);
            this._id = Runtime.toString(Runtime.getField(value, "id", 23515, true));
            this._slot = Runtime.toString(Runtime.getField(value, "slot", 1280695806, true));
            this._startTime = Runtime.getField_f(value, "startTime", 99632527, true);
            // The constructor builds type unconditionally, so _type is non-null from the start.
            this._type = new SaleTypeData(Runtime.getField(value, "type", 1292432058, true));
        }
        
        protected bool? _get_bought() {
            return this._bought;
        }
        
        protected double _get_duration() {
            return this._duration;
        }
        
        protected int _get_group() {
            return this._group;
        }
        
        protected string _get_id() {
            return this._id;
        }
        
        protected string _get_slot() {
            return this._slot;
        }
        
        protected double _get_startTime() {
            return this._startTime;
        }
        
        protected SaleTypeData _get_type() {
            return this._type;
        }
        
        /// <summary>
        /// Same path protocol as RewardedVideoData.Dispatch. Deeper paths under type are forwarded
        /// to the type object; every other field is a leaf, so any deeper path throws.
        /// </summary>
        public virtual bool Dispatch(Stack<string> path, object value) {
            // path must not be empty, or Pop throws.
            string pathPart = path.Pop();
            // True when parts remain below this field, not when the path is finished.
            bool pathComplete = path.Count > 0;
            switch (pathPart) {
                case "bought":
                {
                    if (!pathComplete) {
                        // bought is the only field here that treats a null value as a clear. The
                        // other cases convert value directly.
                        this._bought = (value == null) ? ((bool?) (null) ) : ((bool?) (Runtime.toBool(value)) );
                        if (this.boughtChanged != null) {
                            this.boughtChanged(this._bought);
                        }
                        
                    }
                    else  {
                        throw new System.Exception("Invalid change dispatch: bought");
                    }
                    
                    break;
                }
                
                
                case "duration":
                {
                    if (!pathComplete) {
                        // There is no null check here, unlike bought. The converted double is
                        // stored and then passed to handlers.
                        this._duration = Runtime.toDouble(value);
                        if (this.durationChanged != null) {
                            this.durationChanged(this._duration);
                        }
                        
                    }
                    else  {
                        throw new System.Exception("Invalid change dispatch: duration");
                    }
                    
                    break;
                }
                
                
                case "group":
                {
                    if (!pathComplete) {
                        // The value is converted with Runtime.toInt, not by the truncating cast
                        // the constructor uses.
                        this._group = Runtime.toInt(value);
                        if (this.groupChanged != null) {
                            this.groupChanged(this._group);
                        }
                        
                    }
                    else  {
                        throw new System.Exception("Invalid change dispatch: group");
                    }
                    
                    break;
                }
                
                
                case "id":
                {
                    if (!pathComplete) {
                        // Runtime.toString is applied even to a null value. In RewardedVideoData,
                        // by contrast, string fields map null to null.
                        this._id = Runtime.toString(value);
                        if (this.idChanged != null) {
                            this.idChanged(this._id);
                        }
                        
                    }
                    else  {
                        throw new System.Exception("Invalid change dispatch: id");
                    }
                    
                    break;
                }
                
                
                case "slot":
                {
                    if (!pathComplete) {
                        this._slot = Runtime.toString(value);
                        if (this.slotChanged != null) {
                            this.slotChanged(this._slot);
                        }
                        
                    }
                    else  {
                        throw new System.Exception("Invalid change dispatch: slot");
                    }
                    
                    break;
                }
                
                
                case "startTime":
                {
                    if (!pathComplete) {
                        // As with duration, the value is converted to a double with no null
                        // branch.
                        this._startTime = Runtime.toDouble(value);
                        if (this.startTimeChanged != null) {
                            this.startTimeChanged(this._startTime);
                        }
                        
                    }
                    else  {
                        throw new System.Exception("Invalid change dispatch: startTime");
                    }
                    
                    break;
                }
                
                
                case "type":
                {
                    if (!pathComplete) {
                        // A new SaleTypeData is always built, even from null; nested paths
                        // into type are forwarded to it.
                        this._type = new SaleTypeData(value);
                        if (this.typeChanged != null) {
                            this.typeChanged(this._type);
                        }
                        
                    }
                    else  {
                        // This uses the field rather than the property. The constructor and every
                        // full replacement create a SaleTypeData, so _type is set here.
                        this._type.Dispatch(path, value);
                    }
                    
                    break;
                }
                
                
                default:
                {
                    // Puts the popped part back and reports no match, leaving the stack as it was
                    // on entry.
                    path.Push(pathPart);
                    return false;
                }
                
            }
            
            // Reached only when a matched case finished without throwing.
            return true;
        }
        
    }
}
