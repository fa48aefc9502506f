/*
 * Reads a single flag, isActive, through haxe.lang.Runtime.toBool. Unlike the nullable flags in
 * the reward and sale classes, it is a plain bool with no presence check.
 */
namespace lanvetor.evtedor.defData {
    public class ScientificRevenueSettings {
        protected bool _isActive = default(bool);
        
        public ScientificRevenueSettings(object value) {
            this._isActive = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "isActive", 1857019216, true));
        }
        
        public bool isActive {
            get {
                return this._get_isActive();
            }
        }
        
        protected bool _get_isActive() {
            return this._isActive;
        }
    }
}
