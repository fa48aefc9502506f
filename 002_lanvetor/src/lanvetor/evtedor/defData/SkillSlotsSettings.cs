/*
 * Reads skill slot settings from a source object in one pass. It builds SlotSkillLevelWeight
 * objects from a list of weights, two integer scalars, a list of integer costs, and a map from
 * field name to integer cost. None of the keys is guarded by Reflect.hasField, and the results are
 * exposed read-only through properties that forward to protected _get_ methods.
 */
namespace lanvetor.evtedor.defData {
    public class SkillSlotsSettings {
        protected lanvetor.evtedor.defData.SlotSkillLevelWeight[] _hqLevelWeights = default(lanvetor.evtedor.defData.SlotSkillLevelWeight[]);
        
        protected int _maxSkillSlots = default(int);
        
        protected int[] _skillChangeCosts = default(int[]);
        
        protected System.Collections.Generic.Dictionary<string, int> _skillSlotCost = default(System.Collections.Generic.Dictionary<string, int>);
        
        protected int _skillSlotFuseCost = default(int);
        
        public SkillSlotsSettings(object value) {
            // unchecked applies to the double-to-int casts below. A source value outside the int
            // range does not raise an OverflowException but yields an unspecified int.
            unchecked {
                haxe.root.Array weightItems = ((haxe.root.Array) (haxe.lang.Runtime.getField(value, "hqLevelWeights", 1998451584, true)) );
                int weightIndex = weightItems.length;
                global::lanvetor.evtedor.defData.SlotSkillLevelWeight[] weights = new global::lanvetor.evtedor.defData.SlotSkillLevelWeight[weightIndex];
                while ((weightIndex-- > 0)) {
                    weights[weightIndex] = new global::lanvetor.evtedor.defData.SlotSkillLevelWeight(weightItems.__get(weightIndex));
                }
                this._hqLevelWeights = weights;
                // maxSkillSlots and skillSlotFuseCost are read with getField_f and a cast, which
                // drops any fraction; the list and map entries use toInt instead.
                this._maxSkillSlots = ((int) (haxe.lang.Runtime.getField_f(value, "maxSkillSlots", 1225765160, true)) );
                haxe.root.Array costItems = ((haxe.root.Array) (haxe.lang.Runtime.getField(value, "skillChangeCosts", 389457893, true)) );
                int costIndex = costItems.length;
                int[] costs = new int[costIndex];
                while ((costIndex-- > 0)) {
                    // Each cost is converted with toInt and stored at the same index it had in the
                    // source list.
                    costs[costIndex] = haxe.lang.Runtime.toInt(costItems.__get(costIndex));
                }
                this._skillChangeCosts = costs;
                // skillSlotCost is a plain object, not a list. Its field names become dictionary
                // keys and its field values, converted by toInt, become the entries, so a source
                // object with two fields yields a dictionary with exactly two entries.
                object slotCostSource = haxe.lang.Runtime.getField(value, "skillSlotCost", 941058588, true);
                System.Collections.Generic.Dictionary<string, int> slotCosts = new System.Collections.Generic.Dictionary<string, int>();
                int fieldIndex = 0;
                haxe.root.Array fieldNames = haxe.root.Reflect.fields(slotCostSource);
                while ((fieldIndex < fieldNames.length)) {
                    string fieldName = haxe.lang.Runtime.toString(fieldNames.__get(fieldIndex));
                    fieldIndex++;
                    // Add is used rather than the indexer, so a repeated name would throw
                    // ArgumentException instead of overwriting the earlier entry.
                    slotCosts.Add(fieldName, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(slotCostSource, fieldName)));
                }
                this._skillSlotCost = slotCosts;
                this._skillSlotFuseCost = ((int) (haxe.lang.Runtime.getField_f(value, "skillSlotFuseCost", 1459617245, true)) );
            }
        }
        
        public lanvetor.evtedor.defData.SlotSkillLevelWeight[] hqLevelWeights {
            get {
                return this._get_hqLevelWeights();
            }
        }
        
        public int maxSkillSlots {
            get {
                return this._get_maxSkillSlots();
            }
        }
        
        public int[] skillChangeCosts {
            get {
                return this._get_skillChangeCosts();
            }
        }
        
        /// <summary>
        /// Returns the dictionary itself; callers can modify it, and every reader sees the change.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, int> skillSlotCost {
            get {
                return this._get_skillSlotCost();
            }
        }
        
        public int skillSlotFuseCost {
            get {
                return this._get_skillSlotFuseCost();
            }
        }
        
        protected lanvetor.evtedor.defData.SlotSkillLevelWeight[] _get_hqLevelWeights() {
            return this._hqLevelWeights;
        }
        
        protected int _get_maxSkillSlots() {
            return this._maxSkillSlots;
        }
        
        protected int[] _get_skillChangeCosts() {
            return this._skillChangeCosts;
        }
        
        protected System.Collections.Generic.Dictionary<string, int> _get_skillSlotCost() {
            return this._skillSlotCost;
        }
        
        protected int _get_skillSlotFuseCost() {
            return this._skillSlotFuseCost;
        }
    }
}
