/*
 * Pairs a contract's data with its current state, and both parts are optional. The constructor
 * builds each part only when the incoming object has it. Dispatch either replaces a part with a
 * new object or null and raises its event, or forwards a deeper path to the existing ContractData
 * or ContractState. Those then apply the change and raise their own events.
 */
namespace lanvetor.evtedor.gameData {
    public class ContractSlotData : IDispatcher {
        protected lanvetor.evtedor.gameData.ContractData _data;
        protected lanvetor.evtedor.gameData.ContractState _state;
        private static System.Collections.Generic.Dictionary<string,int> fieldIds;
        public ContractSlotData(object value) {
            // Reflect.hasField guards each part, so a slot without data or state keeps that field
            // null.
            if (haxe.root.Reflect.hasField(value,"data")) {
                this._data = new lanvetor.evtedor.gameData.ContractData(haxe.lang.Runtime.getField(value,"data",1113806378,true));
            }
            
            if (haxe.root.Reflect.hasField(value,"state")) {
                this._state = new lanvetor.evtedor.gameData.ContractState(haxe.lang.Runtime.getField(value,"state",67859985,true));
            }
            
        }
        public event System.Action<lanvetor.evtedor.gameData.ContractState> stateChanged;
        public event System.Action<lanvetor.evtedor.gameData.ContractData> dataChanged;
        public lanvetor.evtedor.gameData.ContractState state {
            get {
                return this._get_state();
            }
            
        }
        
        public lanvetor.evtedor.gameData.ContractData data {
            get {
                return this._get_data();
            }
            
        }
        
        protected lanvetor.evtedor.gameData.ContractData _get_data() {
            return this._data;
        }
        
        
        protected lanvetor.evtedor.gameData.ContractState _get_state() {
            return this._state;
        }
        
        
        public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
            string name = path.Pop();
            bool tail = ( path.Count > 0 );
            switch (name){
                case "data":
                {
                    if (!( tail )) {
                        // A null value empties the slot's data. Any other value builds a new
                        // ContractData, which reads contractType, icon and levelInfo at once.
                        this._data = ( ( value == null ) ? null : new lanvetor.evtedor.gameData.ContractData(value) );
                        if (this.dataChanged != null) {
                            this.dataChanged(this._data);
                        }
                        
                    }
                    else {
                        // A path of data, levelInfo, duration travels down three levels. Each
                        // level pops its own name, and only the level info applies the change. The
                        // existing data object must be set for this call.
                        this.data.Dispatch(path, value);
                    }
                    
                    break;
                }
                
                case "state":
                {
                    if (!( tail )) {
                        // A null clears the state, and stateChanged receives null. Otherwise a new
                        // ContractState reads all three of its fields.
                        this._state = ( ( value == null ) ? null : new lanvetor.evtedor.gameData.ContractState(value) );
                        if (this.stateChanged != null) {
                            this.stateChanged(this._state);
                        }
                        
                    }
                    else {
                        // The remaining names are applied by the current state object, which
                        // raises its own events.
                        this.state.Dispatch(path, value);
                    }
                    
                    break;
                }
                
                default:
                {
                    // Names other than data or state are pushed back so the caller gets an
                    // untouched stack along with false.
                    path.Push(name);
                    return false;
                }
                
            }
            
            return true;
        }
    }
}
