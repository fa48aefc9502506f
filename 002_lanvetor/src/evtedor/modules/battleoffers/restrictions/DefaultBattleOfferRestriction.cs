/*
 * Restriction that always passes, used for the Default offer, so chooseOffer's search stops on it
 * whenever it reaches it.
 */
namespace evtedor.modules.battleoffers.restrictions {
    public class DefaultBattleOfferRestriction : haxe.lang.HxObject, haxe.lang.IHxObject, BattleOfferRestrictionChecker {
        public DefaultBattleOfferRestriction(haxe.lang.EmptyObject empty) {
        }

        public DefaultBattleOfferRestriction() {
            __hx_ctor_evtedor_modules_battleoffers_restrictions_DefaultBattleOfferRestriction(this);
        }

        protected static void __hx_ctor_evtedor_modules_battleoffers_restrictions_DefaultBattleOfferRestriction(DefaultBattleOfferRestriction __hx_this) {
        }

        /// <summary>
        /// No state and no battle result are read, so the constructor sets nothing and the
        /// reflection overrides only expose passes.
        /// </summary>
        public virtual bool passes(evtedor.battle.ProcessResult r) {
            return true;
        }

        public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            if (hash == 1848759167) {
                return new haxe.lang.Closure(this, "passes", 1848759167);
            }
            return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
        }

        public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
            if (hash == 1848759167) {
                return passes((evtedor.battle.ProcessResult)dynargs[0]);
            }
            return base.__hx_invokeField(@field, hash, dynargs);
        }
    }
}
