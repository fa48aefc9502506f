/*
 * Reads one optional integer, moneySpent, from a source object. When the key is missing the
 * property stays null; otherwise it holds the value converted by haxe.lang.Runtime.toInt.
 */
namespace lanvetor.evtedor.defData {
    public class SaleCategoryDef {
        protected System.Nullable<int> _moneySpent = default(System.Nullable<int>);
        
        public SaleCategoryDef(object value) {
            if (haxe.root.Reflect.hasField(value, "moneySpent")) {
                this._moneySpent = ((System.Nullable<int>) (haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "moneySpent", 1204563214, true))) );
            }
        }
        
        public System.Nullable<int> moneySpent {
            get {
                return this._get_moneySpent();
            }
        }
        
        protected System.Nullable<int> _get_moneySpent() {
            return this._moneySpent;
        }
    }
}
