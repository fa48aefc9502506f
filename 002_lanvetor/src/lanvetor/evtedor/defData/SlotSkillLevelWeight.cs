/*
 * Reads one weighted skill entry: a level, a skillId, a weight, and an optional restriction that
 * becomes a RestrictionsDef when present. level and weight go through getField_f and an unchecked
 * int cast, which drops any fraction.
 */
namespace lanvetor.evtedor.defData {
    public class SlotSkillLevelWeight {
        protected int _level = default(int);
        
        protected lanvetor.evtedor.defData.RestrictionsDef _restriction = default(lanvetor.evtedor.defData.RestrictionsDef);
        
        protected string _skillId = default(string);
        
        protected int _weight = default(int);
        
        public SlotSkillLevelWeight(object value) {
            unchecked {
                this._level = ((int) (haxe.lang.Runtime.getField_f(value, "level", 1919096196, true)) );
                // restriction is the one optional key. When it is missing the property is null, so
                // callers must check it before use.
                if (haxe.root.Reflect.hasField(value, "restriction")) {
                    this._restriction = new lanvetor.evtedor.defData.RestrictionsDef(haxe.lang.Runtime.getField(value, "restriction", 996864012, true));
                }
                this._skillId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "skillId", 857480140, true));
                // weight is stored as read, with no check for zero or negative values and no
                // normalisation against other entries.
                this._weight = ((int) (haxe.lang.Runtime.getField_f(value, "weight", 27685240, true)) );
            }
        }
        
        public int level {
            get {
                return this._get_level();
            }
        }
        
        public lanvetor.evtedor.defData.RestrictionsDef restriction {
            get {
                return this._get_restriction();
            }
        }
        
        public string skillId {
            get {
                return this._get_skillId();
            }
        }
        
        public int weight {
            get {
                return this._get_weight();
            }
        }
        
        protected int _get_level() {
            return this._level;
        }
        
        protected lanvetor.evtedor.defData.RestrictionsDef _get_restriction() {
            return this._restriction;
        }
        
        protected string _get_skillId() {
            return this._skillId;
        }
        
        protected int _get_weight() {
            return this._weight;
        }
    }
}
