/*
 * Completes a rewarded video. The ads module handles the finish at the given time and returns a
 * type string. That string is sent to the client in a VideoRewardReceived event on the shared
 * transaction. The result's data is not read.
 */
namespace evtedor.services.handlers
{
    public class VideoRewardServiceHandler : global::haxe.lang.HxObject, global::evtedor.services.IServiceHandler
    {
        /// <summary>
        /// Leaves context unset; useResult needs it assigned first.
        /// </summary>
        public VideoRewardServiceHandler(global::haxe.lang.EmptyObject empty)
        {
        }


        public VideoRewardServiceHandler(global::evtedor.Context context)
        {
            global::evtedor.services.handlers.VideoRewardServiceHandler.__hx_ctor_evtedor_services_handlers_VideoRewardServiceHandler(this, context);
        }


        protected static void __hx_ctor_evtedor_services_handlers_VideoRewardServiceHandler(global::evtedor.services.handlers.VideoRewardServiceHandler @__hx_this, global::evtedor.Context context)
        {
            @__hx_this.context = context;
        }


        /// <summary>
        /// Shared context supplying the ads and transaction modules.
        /// </summary>
        public global::evtedor.Context context;

        public virtual void useResult(double time, object data)
        {
            // The ads module is called first, and the event carries whatever type string it
            // returns.
            string type = this.context.modules.ads.handleVideoRewardFinished(time);
            this.context.modules.transaction.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.VideoRewardReceived(type)));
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
