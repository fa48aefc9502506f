/*
 * Holds a consumable reward as a string id and an integer count, both required when the object is
 * built. Dispatch accepts a one-name path of count or id, converts the value, stores it and raises
 * the matching event. Longer paths throw, and unknown names are handed back to the caller.
 */
namespace lanvetor.evtedor.gameData {
    public class ConsumableRewardData : IDispatcher {
        protected int _count;
        protected string _id;
        private static System.Collections.Generic.Dictionary<string,int> fieldIds;
        public ConsumableRewardData(object value) {
            // The count arrives as a double from getField_f and is cast to int, dropping any
            // fraction: 5.5 becomes 5.
            this._count = ((int) (haxe.lang.Runtime.getField_f(value,"count",1248019663,true)) );
            this._id = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"id",23515,true));
        }
        public event System.Action<string> idChanged;
        public event System.Action<int> countChanged;
        public string id {
            get {
                return this._get_id();
            }
            
        }
        
        public int count {
            get {
                return this._get_count();
            }
            
        }
        
        protected int _get_count() {
            return this._count;
        }
        
        
        protected string _get_id() {
            return this._id;
        }
        
        
        /// <summary>
        /// Pops one name and expects the stack to be empty afterwards. tail being true means the
        /// path goes deeper than a scalar field allows.
        /// </summary>
        public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
            string name = path.Pop();
            bool tail = ( path.Count > 0 );
            switch (name){
                case "count":
                {
                    if (!( tail )) {
                        // Runtime.toInt converts the incoming value before it is stored and
                        // announced through countChanged.
                        this._count = haxe.lang.Runtime.toInt(value);
                        if (this.countChanged != null) {
                            this.countChanged(this._count);
                        }
                        
                    }
                    else {
                        // Neither field has children, so a nested path under count or id is an
                        // error.
                        throw new System.Exception("Invalid change dispatch: count");
                    }
                    
                    break;
                }
                
                case "id":
                {
                    if (!( tail )) {
                        this._id = haxe.lang.Runtime.toString(value);
                        if (this.idChanged != null) {
                            this.idChanged(this._id);
                        }
                        
                    }
                    else {
                        throw new System.Exception("Invalid change dispatch: id");
                    }
                    
                    break;
                }
                
                default:
                {
                    // Pushing the name back and returning false lets another dispatcher try the
                    // same, unchanged path.
                    path.Push(name);
                    return false;
                }
                
            }
            
            return true;
        }
    }
}
