/*
 * Detaches a hero from its map placement in stored player data. If self.heroes has an entry for
 * the result's heroId, that entry's mapItemId, mapId and placeTime fields are deleted. The hero
 * entry itself stays, and an unknown hero id changes nothing. Only the DataStorage passed at
 * construction is used.
 */
namespace evtedor.services.handlers
{
    public class RemoveHeroFromCarrierServiceHandler : global::haxe.lang.HxObject, global::evtedor.services.IServiceHandler
    {
        /// <summary>
        /// Leaves storage unset; useResult needs it assigned first.
        /// </summary>
        public RemoveHeroFromCarrierServiceHandler(global::haxe.lang.EmptyObject empty)
        {
        }


        public RemoveHeroFromCarrierServiceHandler(global::evtedor.core.DataStorage storage)
        {
            global::evtedor.services.handlers.RemoveHeroFromCarrierServiceHandler.__hx_ctor_evtedor_services_handlers_RemoveHeroFromCarrierServiceHandler(this, storage);
        }


        protected static void __hx_ctor_evtedor_services_handlers_RemoveHeroFromCarrierServiceHandler(global::evtedor.services.handlers.RemoveHeroFromCarrierServiceHandler @__hx_this, global::evtedor.core.DataStorage storage)
        {
            @__hx_this.storage = storage;
        }


        /// <summary>
        /// Player data holding the hero entries under self.heroes.
        /// </summary>
        public global::evtedor.core.DataStorage storage;

        /// <summary>
        /// The first parameter is not read here.
        /// </summary>
        public virtual void useResult(double @event, object data)
        {
            global::evtedor.services.handlers.RemoveHeroFromCarrierServiceHandler _gthis = this;
            object heroes = global::haxe.lang.Runtime.getField(_gthis.storage.data, "self", 1280347020, true);
            object heroData = heroes != null ? global::haxe.lang.Runtime.getField(heroes, "heroes", 138740456, true) : null;
            // heroId is read as a float, truncated to an int and turned into a string key, so 42.0
            // becomes "42".
            object heroItem = heroData != null ? global::haxe.root.Reflect.field(heroData, global::haxe.root.Std.@string((int)global::haxe.lang.Runtime.getField_f(data, "heroId", 138734197, true))) : null;
            // A missing self, heroes map or hero entry skips all three deletions.
            if (heroItem != null)
            {
                // Three separate deletions on the same entry, each rebuilding the key from the
                // result data.
                _gthis.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "heroes", global::haxe.root.Std.@string((int)global::haxe.lang.Runtime.getField_f(data, "heroId", 138734197, true)), "mapItemId"}));
                _gthis.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "heroes", global::haxe.root.Std.@string((int)global::haxe.lang.Runtime.getField_f(data, "heroId", 138734197, true)), "mapId"}));
                _gthis.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "heroes", global::haxe.root.Std.@string((int)global::haxe.lang.Runtime.getField_f(data, "heroId", 138734197, true)), "placeTime"}));
            }
        }


        public override object __hx_setField(string field, int hash, object @value, bool handleProperties)
        {
            switch (hash)
            {
                case 1151917883:
                    this.storage = (global::evtedor.core.DataStorage)@value;
                    return @value;
                default:
                    return base.__hx_setField(field, hash, @value, handleProperties);
            }
        }


        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 1151917883:
                    return this.storage;
                case 1057945732:
                    return new global::haxe.lang.Closure(this, "useResult", 1057945732);
                default:
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
            }
        }


        public override object __hx_invokeField(string field, int hash, object[] dynargs)
        {
            switch (hash)
            {
                case 1057945732:
                    this.useResult(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1]);
                    return null;
                default:
                    return base.__hx_invokeField(field, hash, dynargs);
            }
        }


        public override void __hx_getFields(global::haxe.root.Array<object> baseArr)
        {
            baseArr.push("storage");
            base.__hx_getFields(baseArr);
        }
    }
}
