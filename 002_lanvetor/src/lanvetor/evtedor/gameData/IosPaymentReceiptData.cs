/*
 * Holds four strings read from a dynamic object. Each one is read unconditionally and converted
 * with Runtime.toString. Dispatch replaces a single string when its name is the last remaining
 * path element, then raises that string's Changed event. A deeper path for any of the four throws,
 * and an unknown name is pushed back and reported with false.
 */
using haxe.lang;
using System;
using System.Collections.Generic;
namespace lanvetor.evtedor.gameData{
	
	public class IosPaymentReceiptData : global::lanvetor.IDispatcher {
		/// <summary>
		/// There are no hasField checks here: every field is read and converted, so the source
		/// object is expected to carry all four.
		/// </summary>
		public IosPaymentReceiptData(object value) {
			this._base64Receipt = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "base64Receipt", 1935206121, true));
			this._productId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "productId", 1698535658, true));
			this._receipt = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "receipt", 710433976, true));
			this._transId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "transId", 257176099, true));
		}
		
		
		/// <summary>
		/// Each event fires only from Dispatch, after its field is set, and carries the stored
		/// string.
		/// </summary>
		public event Action<string> transIdChanged;
		
		public event Action<string> receiptChanged;
		
		public event Action<string> productIdChanged;
		
		public event Action<string> base64ReceiptChanged;
		
		public string transId {
			get {
				return this._get_transId();
			}
		}
		
		
		public string receipt {
			get {
				return this._get_receipt();
			}
		}
		
		
		public string productId {
			get {
				return this._get_productId();
			}
		}
		
		
		public string base64Receipt {
			get {
				return this._get_base64Receipt();
			}
		}
		
		
		protected string _base64Receipt;
		
		protected string _productId;
		
		protected string _receipt;
		
		protected string _transId;
		
		
		protected string _get_base64Receipt() {
			return this._base64Receipt;
		}
		
		
		protected string _get_productId() {
			return this._productId;
		}
		
		
		protected string _get_receipt() {
			return this._receipt;
		}
		
		
		protected string _get_transId() {
			return this._transId;
		}
		
		
		/// <summary>
		/// For example, a stack holding only "productId" is popped to empty, so hasNext is false.
		/// Runtime.toString(value) is stored and productIdChanged fires. A stack with "productId"
		/// above "x" throws instead.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value) {
			string key = ((string) (path.Pop()) );
			bool hasNext = ( path.Count > 0 );
			switch (global::haxe.lang.Runtime.toString(key)) {
				case "base64Receipt":
				{
					if ( ! (hasNext) ) {
						this._base64Receipt = global::haxe.lang.Runtime.toString(value);
						if ( this.base64ReceiptChanged != null ) {
							this.base64ReceiptChanged(this._base64Receipt);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: base64Receipt");
					}
					
					break;
				}
				
				
				case "productId":
				{
					if ( ! (hasNext) ) {
						this._productId = global::haxe.lang.Runtime.toString(value);
						if ( this.productIdChanged != null ) {
							this.productIdChanged(this._productId);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: productId");
					}
					
					break;
				}
				
				
				case "receipt":
				{
					if ( ! (hasNext) ) {
						this._receipt = global::haxe.lang.Runtime.toString(value);
						if ( this.receiptChanged != null ) {
							this.receiptChanged(this._receipt);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: receipt");
					}
					
					break;
				}
				
				
				case "transId":
				{
					if ( ! (hasNext) ) {
						this._transId = global::haxe.lang.Runtime.toString(value);
						if ( this.transIdChanged != null ) {
							this.transIdChanged(this._transId);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: transId");
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(key);
					return false;
				}
				
			}
			
			return true;
		}
		
	}
}
