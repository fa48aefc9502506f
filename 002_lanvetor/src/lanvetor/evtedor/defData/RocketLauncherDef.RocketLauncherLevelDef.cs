/*
 * Adds an integer burst to a tower level definition. The base constructor reads its own fields
 * from value first; burst is then read as a double via getField_f and cast to int, which drops any
 * fraction, so 2.9 becomes 2.
 */
namespace lanvetor.evtedor.defData {
    public class RocketLauncherLevelDef : global::lanvetor.evtedor.defData.TowerLevelDef {
        protected int _burst = default(int);
        
        public RocketLauncherLevelDef(object value) : 
                base(value) {
            unchecked {
                this._burst = ((int) (haxe.lang.Runtime.getField_f(value, "burst", 988919200, true)) );
            }
        }
        
        public int burst {
            get {
                return this._get_burst();
            }
        }
        
        protected int _get_burst() {
            return this._burst;
        }
    }
}
