/*
 * Holds the three string fields of a payment receipt read from a dynamic object, and updates them
 * one at a time through Dispatch. The constructor reads all three fields with no presence check.
 * Dispatch pops one path segment, stores the converted string and raises the matching Changed
 * event. No field here has children, so a deeper path throws, and an unknown name is pushed back
 * with a false result.
 */
namespace lanvetor.evtedor.gameData {
    using global::System;

    public class AmazonPaymentReceiptData : IDispatcher {
        protected string _productId;

        protected string _receiptId;

        protected string _userId;
        public AmazonPaymentReceiptData(object value) {
            // Each value goes through Runtime.toString, so a non-string source value is stored as
            // its string form.
            this._productId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "productId", 1698535658, true));
            this._receiptId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "receiptId", 917715635, true));
            this._userId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "userId", 1106197254, true));
        }
        /// <summary>
        /// These events are raised only by Dispatch, after the field is assigned, so a handler
        /// reading the property sees the new value.
        /// </summary>
        public event System.Action<string> userIdChanged;
                public event System.Action<string> receiptIdChanged;
                public event System.Action<string> productIdChanged;
        public string userId {
            get {
                return this._get_userId();
            }
        }
        
        public string receiptId {
            get {
                return this._get_receiptId();
            }
        }
        
        public string productId {
            get {
                return this._get_productId();
            }
        }
        
        protected string _get_productId() {
            return this._productId;
        }
        
        protected string _get_receiptId() {
            return this._receiptId;
        }
        
        protected string _get_userId() {
            return this._userId;
        }
        
        /// <summary>
        /// Every case here is a leaf: a path that has segments below productId, receiptId or userId
        /// throws rather than being ignored.
        /// </summary>
        public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
            string p = path.Pop();
            bool have = path.Count > 0;
            switch ((p)) {case "productId":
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
            
            
            case "receiptId":
            {
                if (have) {
                    throw new global::System.Exception("Invalid change dispatch: receiptId");
                } else {
                    this._receiptId = haxe.lang.Runtime.toString(value);
                    if (( this.receiptIdChanged != null )) {
                        this.receiptIdChanged(this._receiptId);
                    }
                    
                }
                
                break;
            }
            
            
            case "userId":
            {
                if (have) {
                    throw new global::System.Exception("Invalid change dispatch: userId");
                } else {
                    this._userId = haxe.lang.Runtime.toString(value);
                    if (( this.userIdChanged != null )) {
                        this.userIdChanged(this._userId);
                    }
                    
                }
                
                break;
            }
            
            
            default:
            {
                // Pushing the segment back leaves the caller's stack as it was before the call.
                path.Push(p);
                return false;
            }
            
            }
            
            return true;
        }
    }
}
