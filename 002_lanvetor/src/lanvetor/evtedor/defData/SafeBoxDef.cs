/*
 * Adds no fields of its own to the resource storage definition. It only overrides _init_levels, so
 * each entry of the levels array becomes a SafeBoxLevelDef placed at the same index as its source
 * item.
 */
namespace lanvetor.evtedor.defData {
    public class SafeBoxDef : global::lanvetor.evtedor.defData.ResourceStorageBaseDef {
        public SafeBoxDef(object value) : 
                base(value) {
        }
        
        protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
            haxe.root.Array items = ((haxe.root.Array) (value) );
            int index = items.length;
            global::lanvetor.evtedor.defData.SafeBoxLevelDef[] levels = new global::lanvetor.evtedor.defData.SafeBoxLevelDef[index];
            while ((index-- > 0)) {
                levels[index] = new global::lanvetor.evtedor.defData.SafeBoxLevelDef(items.__get(index));
            }
            return levels;
        }
    }
}
