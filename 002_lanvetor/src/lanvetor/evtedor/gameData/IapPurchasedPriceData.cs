/*
 * Holds an integer price and a product id string, both read from an anonymous structure without a
 * presence check. Dispatch pops one key and accepts only top-level changes. A deeper path under
 * either field throws, an unknown key is pushed back and false is returned, and a matching key
 * stores the converted value and then raises its event.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class IapPurchasedPriceData : IDispatcher {
		/// <param name="value">Anonymous structure data</param>
		public   IapPurchasedPriceData(object value) {
			unchecked {
				// The int cast truncates toward zero, so 4.99 would be stored as 4.
				this._price = ((int) (global::haxe.lang.Runtime.getField_f(value, "price", 1217089161, true)) );
				this._productId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "productId", 1698535658, true));
			}
		}
		
		
		public event global::System.Action<string> productIdChanged;
		
		public event global::System.Action<int> priceChanged;
		
		/// <param name="path">Change path</param>
		/// <param name="value">Changed value</param>
		/// <returns>True, if field was found</returns>
		/// Dispatch changes through data
		public  virtual   bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string key = path.Pop();
			bool nested = ( ( path.Count > 0 ) );
			if (((key == "price"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: price");
				}
				else {
					// Runtime.toInt converts the dynamic value, and priceChanged receives the
					// stored int.
					this._price = global::haxe.lang.Runtime.toInt(value);
					if (( this.priceChanged != null )) {
						this.priceChanged(((int) (this._price) ));
					}
				}
			}
			else if (((key == "productId"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: productId");
				}
				else {
					// There is no null branch here; the value goes straight through
					// Runtime.toString.
					this._productId = global::haxe.lang.Runtime.toString(value);
					if (( this.productIdChanged != null )) {
						this.productIdChanged(this._productId);
					}
				}
			}
			else {
				// An unknown key is pushed back so the stack is unchanged, and false reports that
				// nothing was handled.
				path.Push(key);
				return false;
			}
			
			return true;
		}
		
		
		protected   int _get_price() {
			return this._price;
		}
		
		
		protected   string _get_productId() {
			return this._productId;
		}
		
		
		/// <summary>
		/// Getter: Price
		///             IAP price
		/// </summary>
		public   int price{
			get {
				return this._get_price();
			}
		}
		
		
		/// <summary>
		/// Getter: ProductId
		///             IAP ipruchase iOS product id (id == productId in iOS)
		/// </summary>
		public   string productId{
			get {
				return this._get_productId();
			}
		}
		
		
		protected   int _price;
		
		protected   string _productId;
	}
}
