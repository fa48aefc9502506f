/*
 * Holds an offer's price and sku on top of the fields the base class reads from the same source
 * object. Dispatch applies one incoming change: it lets the base class claim the path first, then
 * handles these two names itself, storing the new value before raising the matching event.
 */
namespace lanvetor.evtedor.gameData {
	public class OfferSrData : global::lanvetor.evtedor.gameData.SrPurchaseInfo, global::lanvetor.IDispatcher {
		public OfferSrData(object value) : base(value) {
			unchecked {
				// getField_f yields a floating value and the int cast truncates toward zero, so a
				// source price of 9.7 is stored as 9.
				this._price = ((int) (global::haxe.lang.Runtime.getField_f(value, "price", 1217089161, true)) );
				this._sku = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "sku", 5742813, true));
			}
		}
		
		
		public event global::System.Action<string> skuChanged;
		
		public event global::System.Action<int> priceChanged;
		
		
		public override bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				// When the base class handles the path, the method returns true at once; otherwise
				// the Pop below expects the stack to be as it came in, with the field name still
				// on top.
				if (base.Dispatch(path, value)) {
					return true;
				}
				
				string _g = path.Pop();
				bool hasMore = ((int) (path.Count) ) > 0;
				switch (_g) {
					case "price":
					{
						if (hasMore) {
							throw new global::System.Exception("Invalid change dispatch: " + "price");
						}
						else {
							this._price = global::haxe.lang.Runtime.toInt(value);
							if (priceChanged != null) {
								this.priceChanged(this._price);
							}
							
						}
						
						break;
					}
					
					
					case "sku":
					{
						if (hasMore) {
							throw new global::System.Exception("Invalid change dispatch: " + "sku");
						}
						else {
							this._sku = global::haxe.lang.Runtime.toString(value);
							if (skuChanged != null) {
								this.skuChanged(this._sku);
							}
							
						}
						
						break;
					}
					
					
					default:
					{
						// Puts the name back so the caller sees the stack unchanged and can try
						// the path elsewhere.
						path.Push(_g);
						return false;
					}
					
				}
				
				return true;
			}
		}
		
		
		protected int _price;
		
		protected string _sku;
		
		public string sku {
			get {
				return this._get_sku();
			}
		}
		
		
		public int price {
			get {
				return this._get_price();
			}
		}
		
		
		protected int _get_price() {
			unchecked {
				return this._price;
			}
		}
		
		
		protected string _get_sku() {
			unchecked {
				return this._sku;
			}
		}
		
		
	}
}
