/*
 * Credits offerwall rewards. When the result's currency string contains "offer", it adds the
 * result's amount to the player's "real" resource with the OfferWall reason. It also queues an
 * OfferwallAwardReceived client event with that amount and currency. Results with any other
 * currency are ignored.
 */
namespace evtedor.services.handlers
{
    public class OfferwallServiceHandler : global::haxe.lang.HxObject, global::evtedor.services.IServiceHandler
    {
        /// <summary>
        /// Leaves context unset; useResult needs it assigned first.
        /// </summary>
        public OfferwallServiceHandler(global::haxe.lang.EmptyObject empty)
        {
        }


        public OfferwallServiceHandler(global::evtedor.Context context)
        {
            global::evtedor.services.handlers.OfferwallServiceHandler.__hx_ctor_evtedor_services_handlers_OfferwallServiceHandler(this, context);
        }


        protected static void __hx_ctor_evtedor_services_handlers_OfferwallServiceHandler(global::evtedor.services.handlers.OfferwallServiceHandler @__hx_this, global::evtedor.Context context)
        {
            @__hx_this.context = context;
        }


        /// <summary>
        /// Shared context supplying the player and transaction modules.
        /// </summary>
        public global::evtedor.Context context;

        /// <summary>
        /// The first parameter is not read here.
        /// </summary>
        public virtual void useResult(double @event, object data)
        {
            // Matches the substring anywhere, so "offerwall" and "myoffer" both pass. An index of
            // 0 counts as found.
            if (global::haxe.lang.StringExt.indexOf(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(data, "currency", 457508689, true)), "offer", null) >= 0)
            {
                // amount is read as a float and truncated to an int, so 12.9 becomes 12. It is
                // read again for the event, which therefore carries the same number.
                this.context.modules.player.addOneResource("real", (int)global::haxe.lang.Runtime.getField_f(data, "amount", 1426264536, true), global::evtedor.ResourceChangeReason.OfferWall);
                this.context.modules.transaction.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.OfferwallAwardReceived((int)global::haxe.lang.Runtime.getField_f(data, "amount", 1426264536, true), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(data, "currency", 457508689, true)))));
            }
        }


        public override object __hx_setField(string field, int hash, object @value, bool handleProperties)
        {
            switch (hash)
            {
                case 427267567:
                    this.context = (global::evtedor.Context)@value;
                    return @value;
                default:
                    return base.__hx_setField(field, hash, @value, handleProperties);
            }
        }


        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 427267567:
                    return this.context;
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
            baseArr.push("context");
            base.__hx_getFields(baseArr);
        }
    }
}
