/*
 * Holds up to three payment receipts, one each for amazon, android and ios, each in its own
 * receipt type built from a dynamic object. The constructor creates a receipt only for keys the
 * source has, so absent ones stay null. Dispatch pops the top key of a path stack. With nothing
 * left, it replaces that receipt (null clears it) and raises the matching Changed event. With more
 * keys left, it forwards the rest of the path into the existing receipt's own Dispatch.
 */
using System;

namespace lanvetor.evtedor.gameData {
    public class PendingPaymentData : global::lanvetor.IDispatcher {
        protected lanvetor.evtedor.gameData.AmazonPaymentReceiptData _amazon;
        protected lanvetor.evtedor.gameData.AndroidPaymentReceiptData _android;
        protected lanvetor.evtedor.gameData.IosPaymentReceiptData _ios;
        
		/// <param name="value">
        /// Dynamic
        /// </param>
		/// <returns>
        /// PendingPaymentData
        /// </returns>
		public PendingPaymentData(object value) {
            lanvetor.evtedor.gameData.PendingPaymentData __hx_this = this;
            // Presence is checked before reading, so a missing platform key leaves its receipt
            // null instead of building one from a missing value.
            bool hasamazon = haxe.root.Reflect.hasField(value, "amazon");
            if (hasamazon) {
                __hx_this._amazon = new lanvetor.evtedor.gameData.AmazonPaymentReceiptData(global::haxe.lang.Runtime.getField(value, "amazon", 1271259460, true));
            }
            bool hasandroid = haxe.root.Reflect.hasField(value, "android");
            if (hasandroid) {
                __hx_this._android = new lanvetor.evtedor.gameData.AndroidPaymentReceiptData(global::haxe.lang.Runtime.getField(value, "android", 480549679, true));
            }
            bool hasios = haxe.root.Reflect.hasField(value, "ios");
            if (hasios) {
                __hx_this._ios = new lanvetor.evtedor.gameData.IosPaymentReceiptData(global::haxe.lang.Runtime.getField(value, "ios", 5246413, true));
            }
        }
        
		/// <summary>
		/// Fired only when Dispatch replaces the whole ios receipt; changes forwarded into the
		/// receipt do not raise it.
		/// </summary>
		public event System.Action<lanvetor.evtedor.gameData.IosPaymentReceiptData> iosChanged;
        
		public event System.Action<lanvetor.evtedor.gameData.AndroidPaymentReceiptData> androidChanged;
        
		public event System.Action<lanvetor.evtedor.gameData.AmazonPaymentReceiptData> amazonChanged;
        
		/// <returns>
        /// haxe.root.Null<lanvetor.evtedor.gameData.IosPaymentReceiptData>
        /// </returns>
		public lanvetor.evtedor.gameData.IosPaymentReceiptData ios {
			get {
                return this._get_ios();
            }
        }
        
		/// <returns>
        /// haxe.root.Null<lanvetor.evtedor.gameData.AndroidPaymentReceiptData>
        /// </returns>
		public lanvetor.evtedor.gameData.AndroidPaymentReceiptData android {
			get {
                return this._get_android();
            }
        }
        
		/// <returns>
        /// haxe.root.Null<lanvetor.evtedor.gameData.AmazonPaymentReceiptData>
        /// </returns>
		public lanvetor.evtedor.gameData.AmazonPaymentReceiptData amazon {
			get {
                return this._get_amazon();
            }
        }
        
		/// <returns>
        /// haxe.root.Null<lanvetor.evtedor.gameData.AmazonPaymentReceiptData>
        /// </returns>
		protected lanvetor.evtedor.gameData.AmazonPaymentReceiptData _get_amazon() {
            return this._amazon;
        }
        
		/// <returns>
        /// haxe.root.Null<lanvetor.evtedor.gameData.AndroidPaymentReceiptData>
        /// </returns>
		protected lanvetor.evtedor.gameData.AndroidPaymentReceiptData _get_android() {
            return this._android;
        }
        
		/// <returns>
        /// haxe.root.Null<lanvetor.evtedor.gameData.IosPaymentReceiptData>
        /// </returns>
		protected lanvetor.evtedor.gameData.IosPaymentReceiptData _get_ios() {
            return this._ios;
        }
        
		/// <param name="path">
        /// haxe.root.List&lt;string&gt;
        /// </param>
		/// <param name="value">
        /// Dynamic
        /// </param>
		/// <returns>
        /// bool
        /// </returns>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
            string key = path.Pop();
            // True when keys remain after this one, so the change is aimed inside a receipt; false
            // means the receipt itself is being replaced.
            bool last = path.Count > 0;
            switch (key){
			    case "amazon":
            		{
            			if (! ( last )) {
            				// A null value clears the receipt, and the event still fires with
            				// null. Any other value is wrapped in a fresh receipt object rather
            				// than updating the old one.
            				this._amazon = ( value == null ) ? ((lanvetor.evtedor.gameData.AmazonPaymentReceiptData) (null) ) : new lanvetor.evtedor.gameData.AmazonPaymentReceiptData(value);
            				if (( this.amazonChanged != null )) {
            					this.amazonChanged(this._amazon);
            				}
            			}
            			else {
            				// The nested path is reached through the property with no null check,
            				// so the amazon receipt must already exist. The child's result is
            				// ignored and true is returned.
            				this.amazon.Dispatch(path, value);
            			}
            			
            			break;
            		}
			    
			    
			    case "android":
            		{
            			if (! ( last )) {
            				this._android = ( value == null ) ? ((lanvetor.evtedor.gameData.AndroidPaymentReceiptData) (null) ) : new lanvetor.evtedor.gameData.AndroidPaymentReceiptData(value);
            				if (( this.androidChanged != null )) {
            					this.androidChanged(this._android);
            				}
            			}
            			else {
            				this.android.Dispatch(path, value);
            			}
            			
            			break;
            		}
			    
			    
			    case "ios":
            		{
            			if (! ( last )) {
            				this._ios = ( value == null ) ? ((lanvetor.evtedor.gameData.IosPaymentReceiptData) (null) ) : new lanvetor.evtedor.gameData.IosPaymentReceiptData(value);
            				if (( this.iosChanged != null )) {
            					this.iosChanged(this._ios);
            				}
            			}
            			else {
            				// Forwards like the amazon branch, so an ios receipt must already be
            				// present.
            				this.ios.Dispatch(path, value);
            			}
            			
            			break;
            		}
			    
			    
			    default:
            		{
            			// Pushing the popped key back leaves the stack unchanged for the caller
            			// when the key is not recognised, and false reports that.
            			path.Push(key);
            			return false;
            		}
            }
            
            return true;
        }
    }
}
