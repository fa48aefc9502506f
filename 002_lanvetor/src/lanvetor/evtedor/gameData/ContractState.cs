/*
 * Holds a contract's state as a string id plus start and end times stored as doubles. All three
 * are required at construction. ContractSlotData forwards nested state paths here. Dispatch
 * accepts one name per update, converts and stores the value, and raises the matching event.
 * Deeper paths throw.
 */
namespace lanvetor.evtedor.gameData {
    public class ContractState : IDispatcher {
        protected double _endTime;
        protected double _startTime;
        protected string _stateId;
        private static System.Collections.Generic.Dictionary<string,int> fieldIds;
        public ContractState(object value) {
            // The times are kept as the doubles that getField_f returns, with no cast, so
            // fractional values survive.
            this._endTime = haxe.lang.Runtime.getField_f(value,"endTime",790726024,true);
            this._startTime = haxe.lang.Runtime.getField_f(value,"startTime",99632527,true);
            this._stateId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"stateId",912399436,true));
        }
        /// <summary>
        /// Each event fires after its field is stored, so handlers that read the properties already
        /// see the new value.
        /// </summary>
        public event System.Action<string> stateIdChanged;
        public event System.Action<double> startTimeChanged;
        public event System.Action<double> endTimeChanged;
        public string stateId {
            get {
                return this._get_stateId();
            }
            
        }
        
        public double startTime {
            get {
                return this._get_startTime();
            }
            
        }
        
        public double endTime {
            get {
                return this._get_endTime();
            }
            
        }
        
        protected double _get_endTime() {
            return this._endTime;
        }
        
        
        protected double _get_startTime() {
            return this._startTime;
        }
        
        
        protected string _get_stateId() {
            return this._stateId;
        }
        
        
        /// <summary>
        /// The slot pops state before calling this, so the top of the stack here is endTime,
        /// startTime or stateId.
        /// </summary>
        public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
            string name = path.Pop();
            bool tail = ( path.Count > 0 );
            switch (name){
                case "endTime":
                {
                    if (!( tail )) {
                        this._endTime = haxe.lang.Runtime.toDouble(value);
                        if (this.endTimeChanged != null) {
                            this.endTimeChanged(this._endTime);
                        }
                        
                    }
                    else {
                        // A time is a scalar, so a path that continues beyond it throws.
                        throw new System.Exception("Invalid change dispatch: endTime");
                    }
                    
                    break;
                }
                
                case "startTime":
                {
                    if (!( tail )) {
                        this._startTime = haxe.lang.Runtime.toDouble(value);
                        if (this.startTimeChanged != null) {
                            this.startTimeChanged(this._startTime);
                        }
                        
                    }
                    else {
                        throw new System.Exception("Invalid change dispatch: startTime");
                    }
                    
                    break;
                }
                
                case "stateId":
                {
                    if (!( tail )) {
                        // The state id is stored through Runtime.toString before stateIdChanged
                        // fires.
                        this._stateId = haxe.lang.Runtime.toString(value);
                        if (this.stateIdChanged != null) {
                            this.stateIdChanged(this._stateId);
                        }
                        
                    }
                    else {
                        throw new System.Exception("Invalid change dispatch: stateId");
                    }
                    
                    break;
                }
                
                default:
                {
                    // Unmatched names are pushed back, and false tells the caller nothing changed
                    // here.
                    path.Push(name);
                    return false;
                }
                
            }
            
            return true;
        }
    }
}
