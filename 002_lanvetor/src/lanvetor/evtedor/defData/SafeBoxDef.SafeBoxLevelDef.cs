/*
 * Extends the resource storage level definition with an integer protection. It is read after the
 * base constructor, from the same source object, as a double through getField_f, and the cast to
 * int drops any fraction.
 */
namespace lanvetor.evtedor.defData {
    public class SafeBoxLevelDef : global::lanvetor.evtedor.defData.ResourceStorageLevelDef {
        protected int _protection = default(int);
        
        public SafeBoxLevelDef(object value) : 
                base(value) {
            unchecked {
                this._protection = ((int) (haxe.lang.Runtime.getField_f(value, "protection", 1684155417, true)) );
            }
        }
        
        public int protection {
            get {
                return this._get_protection();
            }
        }
        
        protected int _get_protection() {
            return this._protection;
        }
    }
}
