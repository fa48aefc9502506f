/*
 * Holds the five string fields of a payment receipt read from a dynamic object, and replaces any
 * one of them when Dispatch receives a change for it. The constructor reads every field with no
 * presence check and converts each through Runtime.toString. Dispatch pops the top path segment
 * and matches it against the five field names. For a match it stores the new string and raises
 * that field's Changed event. A deeper path throws because no field has children, and an unknown
 * name is pushed back so the caller can route it elsewhere.
 */
namespace lanvetor.evtedor.gameData {
    using global::System;

    public class AndroidPaymentReceiptData : IDispatcher {
        protected string _data;

        protected string _orderId;

        protected string _productId;

        protected string _purchaseToken;

        protected string _signature;
        /// <summary>
        /// Each field is read and assigned on its own, so the order of these reads does not matter.
        /// </summary>
        public AndroidPaymentReceiptData(object value) {
            this._data = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "data", 1113806378, true));
            this._orderId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "orderId", 1940451337, true));
            this._productId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "productId", 1698535658, true));
            this._purchaseToken = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "purchaseToken", 1715782520, true));
            this._signature = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "signature", 359375608, true));
        }
        /// <summary>
        /// Raised from Dispatch only, after the backing field holds the new value; building the
        /// object raises none of them.
        /// </summary>
        public event System.Action<string> signatureChanged;
                public event System.Action<string> purchaseTokenChanged;
                public event System.Action<string> productIdChanged;
                public event System.Action<string> orderIdChanged;
                public event System.Action<string> dataChanged;
        public string signature {
            get {
                return this._get_signature();
            }
        }
        
        public string purchaseToken {
            get {
                return this._get_purchaseToken();
            }
        }
        
        public string productId {
            get {
                return this._get_productId();
            }
        }
        
        public string orderId {
            get {
                return this._get_orderId();
            }
        }
        
        public string data {
            get {
                return this._get_data();
            }
        }
        
        protected string _get_data() {
            return this._data;
        }
        
        protected string _get_orderId() {
            return this._orderId;
        }
        
        protected string _get_productId() {
            return this._productId;
        }
        
        protected string _get_purchaseToken() {
            return this._purchaseToken;
        }
        
        protected string _get_signature() {
            return this._signature;
        }
        
        /// <summary>
        /// Returns true once a field has been replaced and its event raised. The stack must hold
        /// this level's segment on top, because Pop reads it first.
        /// </summary>
        public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
            string p = path.Pop();
            // have marks a path that continues below the named field, which no field in this class
            // accepts.
            bool have = path.Count > 0;
            switch ((p)) {case "data":
            {
                if (have) {
                    // A string field has nothing beneath it, so a longer path is rejected with an
                    // exception rather than applied to the field.
                    throw new global::System.Exception("Invalid change dispatch: data");
                } else {
                    this._data = haxe.lang.Runtime.toString(value);
                    if (( this.dataChanged != null )) {
                        this.dataChanged(this._data);
                    }
                    
                }
                
                break;
            }
            
            
            case "orderId":
            {
                if (have) {
                    throw new global::System.Exception("Invalid change dispatch: orderId");
                } else {
                    this._orderId = haxe.lang.Runtime.toString(value);
                    if (( this.orderIdChanged != null )) {
                        this.orderIdChanged(this._orderId);
                    }
                    
                }
                
                break;
            }
            
            
            case "productId":
            {
                if (have) {
                    throw new global::System.Exception("Invalid change dispatch: productId");
                } else {
                    this._productId = haxe.lang.Runtime.toString(value);
                    if (( this.productIdChanged != null )) {
                        this.productIdChanged(this._productId);
                    }
                    
                }
                
                break;
            }
            
            
            case "purchaseToken":
            {
                if (have) {
                    throw new global::System.Exception("Invalid change dispatch: purchaseToken");
                } else {
                    this._purchaseToken = haxe.lang.Runtime.toString(value);
                    if (( this.purchaseTokenChanged != null )) {
                        this.purchaseTokenChanged(this._purchaseToken);
                    }
                    
                }
                
                break;
            }
            
            
            case "signature":
            {
                if (have) {
                    throw new global::System.Exception("Invalid change dispatch: signature");
                } else {
                    this._signature = haxe.lang.Runtime.toString(value);
                    if (( this.signatureChanged != null )) {
                        this.signatureChanged(this._signature);
                    }
                    
                }
                
                break;
            }
            
            
            default:
            {
                // Restoring the segment undoes the Pop, so a false return leaves the caller's
                // stack intact.
                path.Push(p);
                return false;
            }
            
            }
            
            // Reached only after one of the five cases assigned its field.
            return true;
        }
    }
}
