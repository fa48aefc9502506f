/*
 * Extends the tower definition with an integer burstReload, read as a getField_f double and cast
 * to int. It also supplies rocket-launcher level objects through an override of _init_levels.
 */
namespace lanvetor.evtedor.defData {
    public class RocketLauncherDef : global::lanvetor.evtedor.defData.TowerDef {
        protected int _burstReload = default(int);
        
        public RocketLauncherDef(object value) : 
                base(value) {
            unchecked {
                this._burstReload = ((int) (haxe.lang.Runtime.getField_f(value, "burstReload", 1753576729, true)) );
            }
        }
        
        public int burstReload {
            get {
                return this._get_burstReload();
            }
        }
        
        protected int _get_burstReload() {
            return this._burstReload;
        }
        
        /// <summary>
        /// Casts value to a haxe Array and builds a RocketLauncherLevelDef array of the same
        /// length, filling it from the last index down. For three items the loop fills 2, 1 and 0,
        /// then stops when index reaches 0; an empty array gives an empty result. The array is
        /// returned as MapItemLevelDef[], but every element is the rocket-launcher type.
        /// </summary>
        protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
            haxe.root.Array items = ((haxe.root.Array) (value) );
            int index = items.length;
            global::lanvetor.evtedor.defData.RocketLauncherLevelDef[] levels = new global::lanvetor.evtedor.defData.RocketLauncherLevelDef[index];
            while ((index-- > 0)) {
                levels[index] = new global::lanvetor.evtedor.defData.RocketLauncherLevelDef(items.__get(index));
            }
            return levels;
        }
    }
}
