/*
 * Passes when the building of the given type can be upgraded from the player's current level of
 * it. passes reads that level from self.levels, looks up the entry for it in the building's
 * mapItems definition and answers whether there is an upgrade whose restriction, if it has one,
 * RestrictionsModule.areRestrictionsMet accepts. The battle result passed in is not read.
 */
namespace evtedor.modules.battleoffers.restrictions {
    public class BuildingUpgradeAvailableRestriction : haxe.lang.HxObject, haxe.lang.IHxObject, BattleOfferRestrictionChecker {
        public evtedor.core.DataStorage storage;
        public evtedor.core.DefStorage defs;
        /// <summary>
        /// Map item key, as "helipad" in the default offers; it is looked up both in self.levels
        /// and in the mapItems defs.
        /// </summary>
        public string type;
        public RestrictionsModule restrictionsModule;

        public BuildingUpgradeAvailableRestriction(haxe.lang.EmptyObject empty) {
        }

        public BuildingUpgradeAvailableRestriction(evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, string type, RestrictionsModule restrictionsModule) {
            __hx_ctor_evtedor_modules_battleoffers_restrictions_BuildingUpgradeAvailableRestriction(this, storage, defs, type, restrictionsModule);
        }

        protected static void __hx_ctor_evtedor_modules_battleoffers_restrictions_BuildingUpgradeAvailableRestriction(BuildingUpgradeAvailableRestriction __hx_this, evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, string type, RestrictionsModule restrictionsModule) {
            __hx_this.storage = storage;
            __hx_this.defs = defs;
            __hx_this.type = type;
            __hx_this.restrictionsModule = restrictionsModule;
        }

        public virtual bool passes(evtedor.battle.ProcessResult r) {
            object self = haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
            object levels = self != null ? haxe.lang.Runtime.getField(self, "levels", 609205871, true) : null;
            // Storage without self.levels throws; a building type missing from it counts as level
            // 0.
            if (levels == null) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/battleoffers/restrictions/BuildingUpgradeAvailableRestriction.hx:13: characters 22-53)");
            }
            // Example: levels {helipad: 2} with type "helipad" gives 2, so the entry read next is
            // mapItems.helipad.levels[2].
            object level = haxe.root.Reflect.hasField(levels, type) ? haxe.root.Reflect.@field(levels, type) : (object)0;
            object mapItem = defs._get(new haxe.root.Array(new object[]{"mapItems", type}));
            if (mapItem == null) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/battleoffers/restrictions/BuildingUpgradeAvailableRestriction.hx:15: characters 27-58)");
            }
            // The level is used as a zero-based index into the definition's levels list, and the
            // entry there holds the upgrade.
            object upgrade = haxe.lang.Runtime.getField(((haxe.root.Array)haxe.lang.Runtime.getField(mapItem, "levels", 609205871, true)).__get(haxe.lang.Runtime.toInt(level)), "upgrade", 1664201884, true);
            if (upgrade != null) {
                // An upgrade without a restriction passes; one with a restriction passes only when
                // RestrictionsModule accepts it.
                if (haxe.lang.Runtime.getField(upgrade, "restriction", 996864012, true) != null) {
                    object restriction = haxe.lang.Runtime.getField(upgrade, "restriction", 996864012, true);
                    if (restriction == null) {
                        throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/battleoffers/restrictions/BuildingUpgradeAvailableRestriction.hx:19: characters 62-88)");
                    }
                    return restrictionsModule.areRestrictionsMet(restriction);
                }
                return true;
            }
            // No upgrade entry at the current level gives false.
            return false;
        }

        /// <summary>
        /// Reflection setter by field name hash; unknown hashes go to the base object.
        /// </summary>
        public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
            switch (hash) {
            case 45902579:
                restrictionsModule = (RestrictionsModule)value;
                return value;
            case 1292432058:
                type = haxe.lang.Runtime.toString(value);
                return value;
            case 1114002190:
                defs = (evtedor.core.DefStorage)value;
                return value;
            case 1151917883:
                storage = (evtedor.core.DataStorage)value;
                return value;
            default:
                return base.__hx_setField(@field, hash, value, handleProperties);
            }
        }

        public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            switch (hash) {
            case 45902579:
                return restrictionsModule;
            case 1292432058:
                return type;
            case 1114002190:
                return defs;
            case 1151917883:
                return storage;
            case 1848759167:
                return new haxe.lang.Closure(this, "passes", 1848759167);
            default:
                return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
            }
        }

        public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
            if (hash == 1848759167) {
                return passes((evtedor.battle.ProcessResult)dynargs[0]);
            }
            return base.__hx_invokeField(@field, hash, dynargs);
        }

        public override void __hx_getFields(haxe.root.Array baseArr) {
            baseArr.push("restrictionsModule");
            baseArr.push("type");
            baseArr.push("defs");
            baseArr.push("storage");
            base.__hx_getFields(baseArr);
        }
    }
}
