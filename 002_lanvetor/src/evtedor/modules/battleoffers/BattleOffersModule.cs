/*
 * Picks the offer the player sees after a lost battle, from an ordered list of offer ids, each
 * with a restriction checker whose passes decides if that offer may be shown. Building the module
 * registers it with the battle result change handler, which is how battleEnd gets called when a
 * battle ends. The chosen id is stored at self.battleOfferId and read back as the starting point
 * of the next choice. setupDefaultRestrictions or setOffers must run before a lost battle outside
 * the tutorial ends, since chooseOffer reads the restrictions map they fill.
 */
namespace evtedor.modules.battleoffers {
    public class BattleOffersModule : haxe.lang.HxObject, haxe.lang.IHxObject, IBattleResultChangeListener {
        public evtedor.core.DataStorage storage;
        public evtedor.core.DefStorage defs;
        public RestrictionsModule restrictionsModule;
        /// <summary>
        /// Offer ids in the order they are tried; chooseOffer resumes after the last offer shown
        /// and wraps around.
        /// </summary>
        public haxe.root.Array offers;
        /// <summary>
        /// Checker by offer id; null until setOffers stores a map.
        /// </summary>
        public haxe.ds.StringMap restrictions;

        public BattleOffersModule(haxe.lang.EmptyObject empty) {
        }

        public BattleOffersModule(evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, BattleResultChangeHandler battleResultChangeHandler, RestrictionsModule restrictionsModule) {
            __hx_ctor_evtedor_modules_battleoffers_BattleOffersModule(this, storage, defs, battleResultChangeHandler, restrictionsModule);
        }

        protected static void __hx_ctor_evtedor_modules_battleoffers_BattleOffersModule(BattleOffersModule __hx_this, evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, BattleResultChangeHandler battleResultChangeHandler, RestrictionsModule restrictionsModule) {
            // The default order, before any restriction exists; setOffers replaces it.
            __hx_this.offers = new haxe.root.Array(new object[]{"BuildTrainingGround", "LackOfHero", "UnitUpgrades", "HelipadUpgrade", "TrainingGroundUpgrade", "Default"});
            __hx_this.storage = storage;
            __hx_this.defs = defs;
            __hx_this.restrictionsModule = restrictionsModule;
            // Registering here is what makes battleEnd and cellCaptured get called on this module.
            battleResultChangeHandler.addListener(__hx_this);
        }

        /// <summary>
        /// One checker per default offer. The helipad offer reuses the generic building upgrade
        /// check with type "helipad". Default always passes, so with this list a search never comes
        /// back without a passing offer.
        /// </summary>
        public virtual void setupDefaultRestrictions() {
            haxe.ds.StringMap defaultRestrictions = new haxe.ds.StringMap();
            defaultRestrictions.@set("BuildTrainingGround", (object)new evtedor.modules.battleoffers.restrictions.TraininggroundSlotAvailableRestriction(storage, defs));
            defaultRestrictions.@set("LackOfHero", (object)new evtedor.modules.battleoffers.restrictions.LackOfHeroRestriction(storage, defs));
            defaultRestrictions.@set("UnitUpgrades", (object)new evtedor.modules.battleoffers.restrictions.UnitUpgradeAvailableRestriction(storage, defs, restrictionsModule));
            defaultRestrictions.@set("HelipadUpgrade", (object)new evtedor.modules.battleoffers.restrictions.BuildingUpgradeAvailableRestriction(storage, defs, "helipad", restrictionsModule));
            defaultRestrictions.@set("TrainingGroundUpgrade", (object)new evtedor.modules.battleoffers.restrictions.TraininggroundUpgradeAvailableRestriction(storage, defs, restrictionsModule));
            defaultRestrictions.@set("Default", (object)new evtedor.modules.battleoffers.restrictions.DefaultBattleOfferRestriction());
            setOffers(new haxe.root.Array(new object[]{"BuildTrainingGround", "LackOfHero", "UnitUpgrades", "HelipadUpgrade", "TrainingGroundUpgrade", "Default"}), defaultRestrictions);
        }

        /// <summary>
        /// Every offer needs a restriction, and the first one without it throws, naming it. The
        /// list is stored before the check and the map only after the check passes; map entries for
        /// ids not in the list are kept but never read.
        /// </summary>
        public virtual void setOffers(haxe.root.Array offers, haxe.ds.StringMap restrictions) {
            this.offers = offers;
            int i = 0;
            while (i < offers.length) {
                string offer = haxe.lang.Runtime.toString(offers.__get(i));
                i++;
                if (!restrictions.exists(offer)) {
                    throw haxe.lang.HaxeException.wrap(haxe.lang.Runtime.concat("there is no restriction for offer ", offer));
                }
            }
            this.restrictions = restrictions;
        }

        /// <summary>
        /// Part of the listener interface; a captured cell doesn't change the offer.
        /// </summary>
        public virtual void cellCaptured(string cellId) {
        }

        /// <summary>
        /// Only a lost battle picks an offer, and not while self.tutorialStage is set; a won battle
        /// leaves battleOfferId as it is.
        /// </summary>
        public virtual void battleEnd(string cellId, evtedor.battle.ProcessResult report) {
            bool skip = false;
            if (!report.victory) {
                object self = haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
                skip = (self != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(self, "tutorialStage", 1499459136, true)) : null) != null;
            } else {
                skip = true;
            }
            if (skip) {
                return;
            }
            object selfData = haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
            string lastOffer = selfData != null ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(selfData, "battleOfferId", 1308474943, true)) : null;
            // With no offer shown yet, the search starts after the last id of the list. Example
            // with the defaults: no battleOfferId gives lastOffer "Default", the first loop of
            // chooseOffer finds nothing after it, and the wrap-around returns BuildTrainingGround
            // if its checker passes.
            string offer = chooseOffer(lastOffer != null ? lastOffer : haxe.lang.Runtime.toString(offers.__get(offers.length - 1)), report);
            storage._set(new haxe.root.Array(new object[]{"self", "battleOfferId"}), (object)offer);
        }

        /// <summary>
        /// Round robin: answers the first offer after lastOffer whose checker passes; past the
        /// list's end it starts again from the first, checking lastOffer itself as well. Example
        /// with the defaults and lastOffer "LackOfHero": UnitUpgrades, HelipadUpgrade and
        /// TrainingGroundUpgrade are tried in turn, then Default, which passes.
        /// </summary>
        public virtual string chooseOffer(string lastOffer, evtedor.battle.ProcessResult report) {
            bool beforeLastOffer = true;
            int i = 0;
            haxe.root.Array list = offers;
            while (i < list.length) {
                string offer = haxe.lang.Runtime.toString(list.__get(i));
                i++;
                // The flag is cleared only after this check, so lastOffer itself is skipped in
                // this pass.
                if (!beforeLastOffer && ((evtedor.modules.battleoffers.restrictions.BattleOfferRestrictionChecker)restrictions.@get(offer)).passes(report)) {
                    return offer;
                }
                if (offer == lastOffer) {
                    beforeLastOffer = false;
                }
            }
            // Reached when nothing after lastOffer passes, or when lastOffer isn't in the list at
            // all; then the offers are tried again from the start.
            int j = 0;
            haxe.root.Array wrapList = offers;
            while (j < wrapList.length) {
                string offer = haxe.lang.Runtime.toString(wrapList.__get(j));
                j++;
                if (((evtedor.modules.battleoffers.restrictions.BattleOfferRestrictionChecker)restrictions.@get(offer)).passes(report)) {
                    return offer;
                }
                // lastOffer was just checked and failed, and the offers after it failed in the
                // first pass, so no offer is left.
                if (offer == lastOffer) {
                    return "Default";
                }
            }
            // Also the answer when lastOffer is missing from the list and no offer passes; the
            // literal id is returned even if the list has no Default.
            return "Default";
        }

        /// <summary>
        /// Reflection setter: matches the field by its name hash and hands unknown hashes to the
        /// base object.
        /// </summary>
        public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
            switch (hash) {
            case 1109859047:
                this.restrictions = (haxe.ds.StringMap)value;
                return value;
            case 1614086999:
                offers = (haxe.root.Array)value;
                return value;
            case 45902579:
                restrictionsModule = (RestrictionsModule)value;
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

        /// <summary>
        /// Reflection getter: a method hash answers a closure bound to this instance, a field hash
        /// answers the field's value.
        /// </summary>
        public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            switch (hash) {
            case 140595013:
                return new haxe.lang.Closure(this, "chooseOffer", 140595013);
            case 400886147:
                return new haxe.lang.Closure(this, "battleEnd", 400886147);
            case 2080437472:
                return new haxe.lang.Closure(this, "cellCaptured", 2080437472);
            case 1071413401:
                return new haxe.lang.Closure(this, "setOffers", 1071413401);
            case 51824843:
                return new haxe.lang.Closure(this, "setupDefaultRestrictions", 51824843);
            case 1109859047:
                return this.restrictions;
            case 1614086999:
                return offers;
            case 45902579:
                return restrictionsModule;
            case 1114002190:
                return defs;
            case 1151917883:
                return storage;
            default:
                return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
            }
        }

        /// <summary>
        /// Dynamic call by method hash; dynargs are cast to the method's parameter types, and the
        /// void methods answer null.
        /// </summary>
        public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
            switch (hash) {
            case 140595013:
                return chooseOffer(haxe.lang.Runtime.toString(dynargs[0]), (evtedor.battle.ProcessResult)dynargs[1]);
            case 400886147:
                battleEnd(haxe.lang.Runtime.toString(dynargs[0]), (evtedor.battle.ProcessResult)dynargs[1]);
                break;
            case 2080437472:
                cellCaptured(haxe.lang.Runtime.toString(dynargs[0]));
                break;
            case 1071413401:
                setOffers((haxe.root.Array)dynargs[0], (haxe.ds.StringMap)dynargs[1]);
                break;
            case 51824843:
                setupDefaultRestrictions();
                break;
            default:
                return base.__hx_invokeField(@field, hash, dynargs);
            }
            return null;
        }

        public override void __hx_getFields(haxe.root.Array baseArr) {
            baseArr.push("restrictions");
            baseArr.push("offers");
            baseArr.push("restrictionsModule");
            baseArr.push("defs");
            baseArr.push("storage");
            base.__hx_getFields(baseArr);
        }
    }
}
