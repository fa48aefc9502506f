/*
 * Collects the categories of one sale from a source object. Every key is optional and guarded by
 * Reflect.hasField, so a missing category leaves its property null, while a present but empty list
 * gives a zero-length array. List-valued keys are copied element by element into typed arrays that
 * keep the source order. gem and gemAuto are single nested objects, and skillRerandom is the one
 * category whose elements come from ChildClassFactory rather than a direct constructor.
 */
namespace lanvetor.evtedor.defData {
    public class SaleDef_type {
        /// <summary>
        /// Null when the chests key is absent; otherwise it holds one ChestSaleCategoryDef per
        /// source element, index for index.
        /// </summary>
        protected lanvetor.evtedor.defData.ChestSaleCategoryDef[] _chests = default(lanvetor.evtedor.defData.ChestSaleCategoryDef[]);
        
        protected lanvetor.evtedor.defData.CraftUpgradeSaleCategoryDef[] _craft = default(lanvetor.evtedor.defData.CraftUpgradeSaleCategoryDef[]);
        
        protected lanvetor.evtedor.defData.SaleDef_type_gem _gem = default(lanvetor.evtedor.defData.SaleDef_type_gem);
        
        protected lanvetor.evtedor.defData.SaleDef_type_gemAuto _gemAuto = default(lanvetor.evtedor.defData.SaleDef_type_gemAuto);
        
        protected lanvetor.evtedor.defData.ProductSaleCategoryDef[] _products = default(lanvetor.evtedor.defData.ProductSaleCategoryDef[]);
        
        protected lanvetor.evtedor.defData.ResearchSaleCategoryDef[] _research = default(lanvetor.evtedor.defData.ResearchSaleCategoryDef[]);
        
        /// <summary>
        /// Stored under the name skillRerandom but typed as UpgradeSaleCategoryDef, the same type
        /// the factory result is cast to in the constructor.
        /// </summary>
        protected lanvetor.evtedor.defData.UpgradeSaleCategoryDef[] _skillRerandom = default(lanvetor.evtedor.defData.UpgradeSaleCategoryDef[]);
        
        protected lanvetor.evtedor.defData.MapItemUpgradeSaleCategoryDef[] _upgrades = default(lanvetor.evtedor.defData.MapItemUpgradeSaleCategoryDef[]);
        
        /// <summary>
        /// Each guarded list block follows the same pattern. It fetches the raw value and casts it
        /// to haxe.root.Array, which throws InvalidCastException if the value is another type. It
        /// then allocates a typed array of the same length and walks the indices downward. With a
        /// source list of length 2, the loop tests 2 &gt; 0 and fills index 1, tests 1 &gt; 0 and
        /// fills index 0, then tests 0 &gt; 0 and stops.
        /// </summary>
        public SaleDef_type(object value) {
            if (haxe.root.Reflect.hasField(value, "chests")) {
                haxe.root.Array chestItems = ((haxe.root.Array) (haxe.lang.Runtime.getField(value, "chests", 974865042, true)) );
                int chestIndex = chestItems.length;
                global::lanvetor.evtedor.defData.ChestSaleCategoryDef[] chestDefs = new global::lanvetor.evtedor.defData.ChestSaleCategoryDef[chestIndex];
                while ((chestIndex-- > 0)) {
                    chestDefs[chestIndex] = new global::lanvetor.evtedor.defData.ChestSaleCategoryDef(chestItems.__get(chestIndex));
                }
                // The stored array is a new one built here, and the source list itself is not
                // kept, so later changes to that list do not show through this property.
                this._chests = chestDefs;
            }
            if (haxe.root.Reflect.hasField(value, "craft")) {
                haxe.root.Array craftItems = ((haxe.root.Array) (haxe.lang.Runtime.getField(value, "craft", 1280292000, true)) );
                int craftIndex = craftItems.length;
                global::lanvetor.evtedor.defData.CraftUpgradeSaleCategoryDef[] craftDefs = new global::lanvetor.evtedor.defData.CraftUpgradeSaleCategoryDef[craftIndex];
                while ((craftIndex-- > 0)) {
                    craftDefs[craftIndex] = new global::lanvetor.evtedor.defData.CraftUpgradeSaleCategoryDef(craftItems.__get(craftIndex));
                }
                this._craft = craftDefs;
            }
            if (haxe.root.Reflect.hasField(value, "gem")) {
                // gem and gemAuto are objects, not lists, so each is passed whole to its own
                // constructor, which reads its keys without further presence checks.
                this._gem = new lanvetor.evtedor.defData.SaleDef_type_gem(haxe.lang.Runtime.getField(value, "gem", 5144719, true));
            }
            if (haxe.root.Reflect.hasField(value, "gemAuto")) {
                this._gemAuto = new lanvetor.evtedor.defData.SaleDef_type_gemAuto(haxe.lang.Runtime.getField(value, "gemAuto", 187400094, true));
            }
            if (haxe.root.Reflect.hasField(value, "products")) {
                haxe.root.Array productItems = ((haxe.root.Array) (haxe.lang.Runtime.getField(value, "products", 1307662948, true)) );
                int productIndex = productItems.length;
                global::lanvetor.evtedor.defData.ProductSaleCategoryDef[] productDefs = new global::lanvetor.evtedor.defData.ProductSaleCategoryDef[productIndex];
                while ((productIndex-- > 0)) {
                    productDefs[productIndex] = new global::lanvetor.evtedor.defData.ProductSaleCategoryDef(productItems.__get(productIndex));
                }
                this._products = productDefs;
            }
            if (haxe.root.Reflect.hasField(value, "research")) {
                haxe.root.Array researchItems = ((haxe.root.Array) (haxe.lang.Runtime.getField(value, "research", 1130777435, true)) );
                int researchIndex = researchItems.length;
                global::lanvetor.evtedor.defData.ResearchSaleCategoryDef[] researchDefs = new global::lanvetor.evtedor.defData.ResearchSaleCategoryDef[researchIndex];
                while ((researchIndex-- > 0)) {
                    researchDefs[researchIndex] = new global::lanvetor.evtedor.defData.ResearchSaleCategoryDef(researchItems.__get(researchIndex));
                }
                this._research = researchDefs;
            }
            if (haxe.root.Reflect.hasField(value, "skillRerandom")) {
                haxe.root.Array rerandomItems = ((haxe.root.Array) (haxe.lang.Runtime.getField(value, "skillRerandom", 984062119, true)) );
                int rerandomIndex = rerandomItems.length;
                global::lanvetor.evtedor.defData.UpgradeSaleCategoryDef[] rerandomDefs = new global::lanvetor.evtedor.defData.UpgradeSaleCategoryDef[rerandomIndex];
                while ((rerandomIndex-- > 0)) {
                    // These elements come from ChildClassFactory.create, which is given the full
                    // class name as a string and the raw element. The result is cast to
                    // UpgradeSaleCategoryDef, so whatever the factory returns must be that type or
                    // derive from it, or the cast throws InvalidCastException. The string is not
                    // checked against the type at compile time, so renaming the class does not
                    // update it.
                    rerandomDefs[rerandomIndex] = ((global::lanvetor.evtedor.defData.UpgradeSaleCategoryDef) (ChildClassFactory.create<object>("lanvetor.evtedor.defData.UpgradeSaleCategoryDef", rerandomItems.__get(rerandomIndex))) );
                }
                this._skillRerandom = rerandomDefs;
            }
            if (haxe.root.Reflect.hasField(value, "upgrades")) {
                haxe.root.Array upgradeItems = ((haxe.root.Array) (haxe.lang.Runtime.getField(value, "upgrades", 1749832791, true)) );
                int upgradeIndex = upgradeItems.length;
                global::lanvetor.evtedor.defData.MapItemUpgradeSaleCategoryDef[] upgradeDefs = new global::lanvetor.evtedor.defData.MapItemUpgradeSaleCategoryDef[upgradeIndex];
                while ((upgradeIndex-- > 0)) {
                    upgradeDefs[upgradeIndex] = new global::lanvetor.evtedor.defData.MapItemUpgradeSaleCategoryDef(upgradeItems.__get(upgradeIndex));
                }
                this._upgrades = upgradeDefs;
            }
        }
        
        /// <summary>
        /// The array properties return the stored arrays themselves, not copies, so a caller that
        /// writes into a slot changes what every other reader of this SaleDef_type sees.
        /// </summary>
        public lanvetor.evtedor.defData.ChestSaleCategoryDef[] chests {
            get {
                return this._get_chests();
            }
        }
        
        public lanvetor.evtedor.defData.CraftUpgradeSaleCategoryDef[] craft {
            get {
                return this._get_craft();
            }
        }
        
        public lanvetor.evtedor.defData.SaleDef_type_gem gem {
            get {
                return this._get_gem();
            }
        }
        
        public lanvetor.evtedor.defData.SaleDef_type_gemAuto gemAuto {
            get {
                return this._get_gemAuto();
            }
        }
        
        public lanvetor.evtedor.defData.ProductSaleCategoryDef[] products {
            get {
                return this._get_products();
            }
        }
        
        public lanvetor.evtedor.defData.ResearchSaleCategoryDef[] research {
            get {
                return this._get_research();
            }
        }
        
        public lanvetor.evtedor.defData.UpgradeSaleCategoryDef[] skillRerandom {
            get {
                return this._get_skillRerandom();
            }
        }
        
        public lanvetor.evtedor.defData.MapItemUpgradeSaleCategoryDef[] upgrades {
            get {
                return this._get_upgrades();
            }
        }
        
        /// <summary>
        /// Each _get_ method returns the field as stored, which is null for an absent category.
        /// Code that iterates a category must test for null before using Length or foreach.
        /// </summary>
        protected lanvetor.evtedor.defData.ChestSaleCategoryDef[] _get_chests() {
            return this._chests;
        }
        
        protected lanvetor.evtedor.defData.CraftUpgradeSaleCategoryDef[] _get_craft() {
            return this._craft;
        }
        
        protected lanvetor.evtedor.defData.SaleDef_type_gem _get_gem() {
            return this._gem;
        }
        
        protected lanvetor.evtedor.defData.SaleDef_type_gemAuto _get_gemAuto() {
            return this._gemAuto;
        }
        
        protected lanvetor.evtedor.defData.ProductSaleCategoryDef[] _get_products() {
            return this._products;
        }
        
        protected lanvetor.evtedor.defData.ResearchSaleCategoryDef[] _get_research() {
            return this._research;
        }
        
        protected lanvetor.evtedor.defData.UpgradeSaleCategoryDef[] _get_skillRerandom() {
            return this._skillRerandom;
        }
        
        protected lanvetor.evtedor.defData.MapItemUpgradeSaleCategoryDef[] _get_upgrades() {
            return this._upgrades;
        }
    }
}
