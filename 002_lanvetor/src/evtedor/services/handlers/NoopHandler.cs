/*
 * Service handler that accepts any result and changes nothing. Registering it for a type lets
 * ServiceProcessor record the UseService change for such results with no other effect.
 */
namespace evtedor.services.handlers
{
    public class NoopHandler : global::haxe.lang.HxObject, global::evtedor.services.IServiceHandler
    {
        /// <summary>
        /// Same as the parameterless constructor, since this class has no fields to set.
        /// </summary>
        public NoopHandler(global::haxe.lang.EmptyObject empty)
        {
        }


        public NoopHandler()
        {
            global::evtedor.services.handlers.NoopHandler.__hx_ctor_evtedor_services_handlers_NoopHandler(this);
        }


        protected static void __hx_ctor_evtedor_services_handlers_NoopHandler(global::evtedor.services.handlers.NoopHandler @__hx_this)
        {
        }


        /// <summary>
        /// Ignores both time and data, so any payload is accepted.
        /// </summary>
        public virtual void useResult(double time, object data)
        {
        }


        /// <summary>
        /// Exposes only useResult by hash; this class has no fields of its own to read, set or
        /// list.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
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
    }
}
