/*
 * Holds a hero boost consumable reward as a string id and an integer amount, both read as required
 * fields. ContractRewardResult forwards nested heroBoostConsumables paths here. Dispatch then
 * takes a single name, converts and stores the value, and fires the matching event.
 */
namespace lanvetor.evtedor.gameData {
    public class ContractRewardResult_heroBoostConsumables : IDispatcher {
        protected int _amount;
        protected string _id;
        private static System.Collections.Generic.Dictionary<string,int> fieldIds;
        public ContractRewardResult_heroBoostConsumables(object value) {
            // The amount comes back as a double and is cast to int, which truncates: 2.7 becomes
            // 2.
            this._amount = ((int) (haxe.lang.Runtime.getField_f(value,"amount",1426264536,true)) );
            this._id = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"id",23515,true));
        }
        public event System.Action<string> idChanged;
        public event System.Action<int> amountChanged;
        public string id {
            get {
                return this._get_id();
            }
            
        }
        
        public int amount {
            get {
                return this._get_amount();
            }
            
        }
        
        protected int _get_amount() {
            return this._amount;
        }
        
        
        protected string _get_id() {
            return this._id;
        }
        
        
        /// <summary>
        /// After the pop, tail is true only when more names are left, and neither field can take
        /// them.
        /// </summary>
        public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
            string name = path.Pop();
            bool tail = ( path.Count > 0 );
            switch (name){
                case "amount":
                {
                    if (!( tail )) {
                        // Runtime.toInt is used on update, rather than the constructor's cast of a
                        // double.
                        this._amount = haxe.lang.Runtime.toInt(value);
                        if (this.amountChanged != null) {
                            this.amountChanged(this._amount);
                        }
                        
                    }
                    else {
                        // Scalars have no children, so a path that continues past amount or id
                        // throws.
                        throw new System.Exception("Invalid change dispatch: amount");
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
                    // An unknown name is restored to the top of the stack before false is
                    // returned, leaving the path intact.
                    path.Push(name);
                    return false;
                }
                
            }
            
            return true;
        }
    }
}
