/*
 * Reads an automatic gem sale made of two lists, periods and values, neither guarded by a presence
 * check. Each list is cast to haxe.root.Array and copied into its own typed array: periods into
 * GemSalePeriodDef objects and values into ProductSaleCategoryDef objects.
 */
namespace lanvetor.evtedor.defData {
    public class SaleDef_type_gemAuto {
        protected lanvetor.evtedor.defData.GemSalePeriodDef[] _periods = default(lanvetor.evtedor.defData.GemSalePeriodDef[]);
        
        protected lanvetor.evtedor.defData.ProductSaleCategoryDef[] _values = default(lanvetor.evtedor.defData.ProductSaleCategoryDef[]);
        
        public SaleDef_type_gemAuto(object value) {
            // The two lists are read one after the other and stay independent. Nothing requires
            // periods and values to have the same length, and they are not paired by index.
            haxe.root.Array periodItems = ((haxe.root.Array) (haxe.lang.Runtime.getField(value, "periods", 2094628946, true)) );
            int periodIndex = periodItems.length;
            global::lanvetor.evtedor.defData.GemSalePeriodDef[] periodDefs = new global::lanvetor.evtedor.defData.GemSalePeriodDef[periodIndex];
            // Fills backward: with 3 periods the indices filled are 2, 1 and 0, so the order
            // matches the source.
            while ((periodIndex-- > 0)) {
                periodDefs[periodIndex] = new global::lanvetor.evtedor.defData.GemSalePeriodDef(periodItems.__get(periodIndex));
            }
            this._periods = periodDefs;
            haxe.root.Array valueItems = ((haxe.root.Array) (haxe.lang.Runtime.getField(value, "values", 1337394146, true)) );
            int valueIndex = valueItems.length;
            global::lanvetor.evtedor.defData.ProductSaleCategoryDef[] valueDefs = new global::lanvetor.evtedor.defData.ProductSaleCategoryDef[valueIndex];
            while ((valueIndex-- > 0)) {
                valueDefs[valueIndex] = new global::lanvetor.evtedor.defData.ProductSaleCategoryDef(valueItems.__get(valueIndex));
            }
            this._values = valueDefs;
        }
        
        /// <summary>
        /// Both properties return the stored arrays themselves, so writes into them are visible to
        /// every reader.
        /// </summary>
        public lanvetor.evtedor.defData.GemSalePeriodDef[] periods {
            get {
                return this._get_periods();
            }
        }
        
        public lanvetor.evtedor.defData.ProductSaleCategoryDef[] values {
            get {
                return this._get_values();
            }
        }
        
        protected lanvetor.evtedor.defData.GemSalePeriodDef[] _get_periods() {
            return this._periods;
        }
        
        protected lanvetor.evtedor.defData.ProductSaleCategoryDef[] _get_values() {
            return this._values;
        }
    }
}
