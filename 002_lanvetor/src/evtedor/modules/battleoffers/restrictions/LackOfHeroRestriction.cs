/*
 * Passes while at least one of the player's squads has no hero assigned, for the LackOfHero offer.
 * It walks self.squads in key order and stops at the first squad without a heroId; the battle
 * result is not read.
 */
namespace evtedor.modules.battleoffers.restrictions {
    public class LackOfHeroRestriction : haxe.lang.HxObject, haxe.lang.IHxObject, BattleOfferRestrictionChecker {
        public evtedor.core.DataStorage storage;
        public evtedor.core.DefStorage defs;

        public LackOfHeroRestriction(haxe.lang.EmptyObject empty) {
        }

        public LackOfHeroRestriction(evtedor.core.DataStorage storage, evtedor.core.DefStorage defs) {
            __hx_ctor_evtedor_modules_battleoffers_restrictions_LackOfHeroRestriction(this, storage, defs);
        }

        protected static void __hx_ctor_evtedor_modules_battleoffers_restrictions_LackOfHeroRestriction(LackOfHeroRestriction __hx_this, evtedor.core.DataStorage storage, evtedor.core.DefStorage defs) {
            __hx_this.storage = storage;
            __hx_this.defs = defs;
        }

        public virtual bool passes(evtedor.battle.ProcessResult r) {
            object self = haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
            object squads = self != null ? haxe.lang.Runtime.getField(self, "squads", 1492251769, true) : null;
            // Storage without self.squads throws; an empty squads object gives false, as no squad
            // lacks a hero.
            if (squads == null) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/battleoffers/restrictions/LackOfHeroRestriction.hx:12: characters 22-53)");
            }
            int i = 0;
            // Example: squads {1: {heroId: 5}, 2: {}} passes at squad 2; {1: {heroId: 5}} gives
            // false.
            haxe.root.Array keys = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(squads);
            while (i < keys.length) {
                // A squad counts as heroless when getField answers null for heroId.
                if (haxe.lang.Runtime.getField(haxe.root.Reflect.@field(squads, haxe.lang.Runtime.toString(keys.__get(i++))), "heroId", 138734197, true) == null) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reflection setter by field name hash; unknown hashes go to the base object.
        /// </summary>
        public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
            switch (hash) {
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
            baseArr.push("defs");
            baseArr.push("storage");
            base.__hx_getFields(baseArr);
        }
    }
}
