/*
 * Holds a hero-part reward as a string definition id and an integer amount, both required at
 * construction. ContractRewardResult passes nested heroPart paths here. Dispatch sets either field
 * from a one-name path, converts the value and raises the matching event. Deeper paths throw, and
 * unknown names go back to the caller.
 */
namespace lanvetor.evtedor.gameData {
    public class ContractRewardResult_heroPart : IDispatcher {
        protected int _amount;
        protected string _defId;
        private static System.Collections.Generic.Dictionary<string,int> fieldIds;
        public ContractRewardResult_heroPart(object value) {
            // getField_f returns a double, and casting it to int drops the fraction: 4.99 becomes
            // 4.
            this._amount = ((int) (haxe.lang.Runtime.getField_f(value,"amount",1426264536,true)) );
            this._defId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value,"defId",1461859584,true));
        }
        public event System.Action<string> defIdChanged;
        public event System.Action<int> amountChanged;
        public string defId {
            get {
                return this._get_defId();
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
        
        
        protected string _get_defId() {
            return this._defId;
        }
        
        
        /// <summary>
        /// The caller pops the parent name first, so the top of the stack here is the field inside
        /// the hero part.
        /// </summary>
        public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
            string name = path.Pop();
            bool tail = ( path.Count > 0 );
            switch (name){
                case "amount":
                {
                    if (!( tail )) {
                        // The update path converts through Runtime.toInt before storing and
                        // raising amountChanged.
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
                
                case "defId":
                {
                    if (!( tail )) {
                        // defId is stored through Runtime.toString, and handlers receive the
                        // stored string.
                        this._defId = haxe.lang.Runtime.toString(value);
                        if (this.defIdChanged != null) {
                            this.defIdChanged(this._defId);
                        }
                        
                    }
                    else {
                        // A path that goes below defId cannot be applied to a string and raises an
                        // exception.
                        throw new System.Exception("Invalid change dispatch: defId");
                    }
                    
                    break;
                }
                
                default:
                {
                    // The name is pushed back before returning false, so the stack is exactly as
                    // the caller passed it.
                    path.Push(name);
                    return false;
                }
                
            }
            
            return true;
        }
    }
}
