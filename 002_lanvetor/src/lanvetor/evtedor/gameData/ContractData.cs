/*
 * Describes a contract by its type string, its icon string and its level info. The constructor
 * reads all three from the incoming object, with no presence check. The level info is itself a
 * dispatcher. Dispatch either replaces a whole field and raises its event, or hands a path that
 * goes through levelInfo down to that object. ContractSlotData builds one of these for its data
 * part.
 */
namespace lanvetor.evtedor.gameData {
    public class ContractData : IDispatcher {
        protected string _contractType;
        protected string _icon;
        protected lanvetor.evtedor.gameData.ContractLevelInfo _levelInfo;
        private static System.Collections.Generic.Dictionary<string,int> fieldIds;
        public ContractData(object value) {
            // Unlike the optional parts of the reward results, none of these three fields is
            // guarded by Reflect.hasField.
            this._contractType = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"contractType",1420160748,true));
            this._icon = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"icon",1169352569,true));
            // levelInfo is built eagerly, so its constructor reads the cost, duration and reward
            // lists at the same moment.
            this._levelInfo = new lanvetor.evtedor.gameData.ContractLevelInfo(haxe.lang.Runtime.getField(value,"levelInfo",2072677394,true));
        }
        public event System.Action<lanvetor.evtedor.gameData.ContractLevelInfo> levelInfoChanged;
        public event System.Action<string> iconChanged;
        public event System.Action<string> contractTypeChanged;
        public lanvetor.evtedor.gameData.ContractLevelInfo levelInfo {
            get {
                return this._get_levelInfo();
            }
            
        }
        
        public string icon {
            get {
                return this._get_icon();
            }
            
        }
        
        public string contractType {
            get {
                return this._get_contractType();
            }
            
        }
        
        protected string _get_contractType() {
            return this._contractType;
        }
        
        
        protected string _get_icon() {
            return this._icon;
        }
        
        
        protected lanvetor.evtedor.gameData.ContractLevelInfo _get_levelInfo() {
            return this._levelInfo;
        }
        
        
        /// <summary>
        /// The same pattern as the other dispatchers: pop a name, apply it here if nothing is left,
        /// forward it if the field has children, or restore it and return false.
        /// </summary>
        public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
            string name = path.Pop();
            bool tail = ( path.Count > 0 );
            switch (name){
                case "contractType":
                {
                    if (!( tail )) {
                        // contractType and icon are stored as strings through Runtime.toString,
                        // and each raises its own event.
                        this._contractType = haxe.lang.Runtime.toString(value);
                        if (this.contractTypeChanged != null) {
                            this.contractTypeChanged(this._contractType);
                        }
                        
                    }
                    else {
                        // A deeper path under a string field is rejected rather than ignored.
                        throw new System.Exception("Invalid change dispatch: contractType");
                    }
                    
                    break;
                }
                
                case "icon":
                {
                    if (!( tail )) {
                        this._icon = haxe.lang.Runtime.toString(value);
                        if (this.iconChanged != null) {
                            this.iconChanged(this._icon);
                        }
                        
                    }
                    else {
                        throw new System.Exception("Invalid change dispatch: icon");
                    }
                    
                    break;
                }
                
                case "levelInfo":
                {
                    if (!( tail )) {
                        // The value is passed to the ContractLevelInfo constructor as it is. Every
                        // leaf update therefore replaces the object and re-reads all of its
                        // fields.
                        this._levelInfo = new lanvetor.evtedor.gameData.ContractLevelInfo(value);
                        if (this.levelInfoChanged != null) {
                            this.levelInfoChanged(this._levelInfo);
                        }
                        
                    }
                    else {
                        // For a path of levelInfo then duration, this level pops levelInfo and the
                        // current level info applies duration and raises durationChanged;
                        // levelInfoChanged does not fire.
                        this.levelInfo.Dispatch(path, value);
                    }
                    
                    break;
                }
                
                default:
                {
                    // Unknown names are pushed back so the stack is unchanged, and false reports
                    // that nothing was applied.
                    path.Push(name);
                    return false;
                }
                
            }
            
            return true;
        }
    }
}
