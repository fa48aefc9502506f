/*
 * Reads a gem sale: a period wrapped in GemSalePeriodDef and a values list turned into
 * ProductSaleCategoryDef objects. Neither key is checked for presence.
 */
namespace lanvetor.evtedor.defData {
    public class SaleDef_type_gem {
        protected lanvetor.evtedor.defData.GemSalePeriodDef _period = default(lanvetor.evtedor.defData.GemSalePeriodDef);
        
        protected lanvetor.evtedor.defData.ProductSaleCategoryDef[] _values = default(lanvetor.evtedor.defData.ProductSaleCategoryDef[]);
        
        public SaleDef_type_gem(object value) {
            this._period = new lanvetor.evtedor.defData.GemSalePeriodDef(haxe.lang.Runtime.getField(value, "period", 991650049, true));
            // values is cast to haxe.root.Array and copied into a typed array of equal length,
            // filled from the last index down so that source element i lands at index i. An empty
            // list gives an empty array, never null.
            haxe.root.Array valueItems = ((haxe.root.Array) (haxe.lang.Runtime.getField(value, "values", 1337394146, true)) );
            int valueIndex = valueItems.length;
            global::lanvetor.evtedor.defData.ProductSaleCategoryDef[] valueDefs = new global::lanvetor.evtedor.defData.ProductSaleCategoryDef[valueIndex];
            while ((valueIndex-- > 0)) {
                valueDefs[valueIndex] = new global::lanvetor.evtedor.defData.ProductSaleCategoryDef(valueItems.__get(valueIndex));
            }
            this._values = valueDefs;
        }
        
        /// <summary>
        /// Returns the single GemSalePeriodDef built in the constructor; it is one object, unlike
        /// the periods array of SaleDef_type_gemAuto.
        /// </summary>
        public lanvetor.evtedor.defData.GemSalePeriodDef period {
            get {
                return this._get_period();
            }
        }
        
        public lanvetor.evtedor.defData.ProductSaleCategoryDef[] values {
            get {
                return this._get_values();
            }
        }
        
        protected lanvetor.evtedor.defData.GemSalePeriodDef _get_period() {
            return this._period;
        }
        
        protected lanvetor.evtedor.defData.ProductSaleCategoryDef[] _get_values() {
            return this._values;
        }
    }
}
