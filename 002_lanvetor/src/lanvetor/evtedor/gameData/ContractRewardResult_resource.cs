/*
 * Holds a contract resource reward: a type string and an integer amount, both read as required
 * fields. ContractRewardResult forwards nested resource paths to this Dispatch. It accepts only a
 * single name, amount or type, stores the converted value and raises the matching event.
 */
namespace lanvetor.evtedor.gameData {
    public class ContractRewardResult_resource : IDispatcher {
        protected int _amount;
        protected string _type;
        private static System.Collections.Generic.Dictionary<string,int> fieldIds;
        public ContractRewardResult_resource(object value) {
            // The double from getField_f is cast to int, so any fractional part is discarded: 10.5
            // becomes 10.
            this._amount = ((int) (haxe.lang.Runtime.getField_f(value,"amount",1426264536,true)) );
            this._type = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"type",1292432058,true));
        }
        public event System.Action<string> typeChanged;
        public event System.Action<int> amountChanged;
        public string type {
            get {
                return this._get_type();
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
        
        
        protected string _get_type() {
            return this._type;
        }
        
        
        /// <summary>
        /// One pop per level: whatever is still on the stack after it means the path is too deep
        /// for these scalar fields.
        /// </summary>
        public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
            string name = path.Pop();
            bool tail = ( path.Count > 0 );
            switch (name){
                case "amount":
                {
                    if (!( tail )) {
                        // The incoming value goes through Runtime.toInt rather than the
                        // constructor's cast.
                        this._amount = haxe.lang.Runtime.toInt(value);
                        if (this.amountChanged != null) {
                            this.amountChanged(this._amount);
                        }
                        
                    }
                    else {
                        throw new System.Exception("Invalid change dispatch: amount");
                    }
                    
                    break;
                }
                
                case "type":
                {
                    if (!( tail )) {
                        this._type = haxe.lang.Runtime.toString(value);
                        if (this.typeChanged != null) {
                            this.typeChanged(this._type);
                        }
                        
                    }
                    else {
                        // A nested path under type is an error, just as it is for amount.
                        throw new System.Exception("Invalid change dispatch: type");
                    }
                    
                    break;
                }
                
                default:
                {
                    // Unmatched names are pushed back unchanged, and false reports that this
                    // object did not apply them.
                    path.Push(name);
                    return false;
                }
                
            }
            
            return true;
        }
    }
}
