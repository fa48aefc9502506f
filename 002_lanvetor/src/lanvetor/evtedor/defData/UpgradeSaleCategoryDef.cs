/*
 * Extends a sale category with a discount and a maximum count, both read as numbers and truncated
 * to int.
 */
namespace lanvetor.evtedor.defData {
	public class UpgradeSaleCategoryDef : global::lanvetor.evtedor.defData.SaleCategoryDef {
		/// <summary>
		/// The base constructor runs first on the same raw value, then the two extra fields are
		/// read; a raw 3.7 becomes 3.
		/// </summary>
		public UpgradeSaleCategoryDef(object value) : base(value) {
			this._discount = ((int)(global::haxe.lang.Runtime.getField_f(value, "discount", 728763585, true)));
			this._maxCount = ((int)(global::haxe.lang.Runtime.getField_f(value, "maxCount", 1954584459, true)));
		}
		
		
		protected int _discount;
		
		public int discount {
			get {
				return this._get_discount();
			}
		}
		
		
		protected int _get_discount() {
			return this._discount;
		}
		
		
		protected int _maxCount;
		
		public int maxCount {
			get {
				return this._get_maxCount();
			}
		}
		
		
		protected int _get_maxCount() {
			return this._maxCount;
		}
		
	}
	
}
