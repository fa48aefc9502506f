/*
 * Queues service results and hands each one to a handler chosen by the result's type string.
 * Results arrive through setServices, which replaces the queue, or addServices, which appends to
 * it. useServices walks the queue in order and passes each result's data to its handler. For each
 * result it records a UseService change with the result's id on the shared transaction, then
 * empties the queue. The handlers map and the transaction are set up by the caller, and
 * useServices needs a handler for every type it meets. The __hx_ members let the Haxe runtime
 * read, write and call members by field-name hash.
 */
namespace evtedor.services
{
    public class ServiceProcessor : global::haxe.lang.HxObject
    {
        /// <summary>
        /// Leaves every field unset because it skips __hx_ctor; such an instance needs its fields
        /// assigned before useServices can run.
        /// </summary>
        public ServiceProcessor(global::haxe.lang.EmptyObject empty)
        {
        }


        public ServiceProcessor(global::evtedor.core.TransactionManager transaction)
        {
            global::evtedor.services.ServiceProcessor.__hx_ctor_evtedor_services_ServiceProcessor(this, transaction);
        }


        /// <summary>
        /// Starts with an empty queue and an empty handler map. The transaction is kept by
        /// reference, so UseService changes land in the caller's TransactionManager.
        /// </summary>
        protected static void __hx_ctor_evtedor_services_ServiceProcessor(global::evtedor.services.ServiceProcessor @__hx_this, global::evtedor.core.TransactionManager transaction)
        {
            @__hx_this.transaction = transaction;
            @__hx_this.serviceResults = new global::haxe.root.Array<object>(new object[]{});
            @__hx_this.handlers = new global::haxe.ds.StringMap<object>();
        }


        /// <summary>
        /// Pending results, each a dynamic object read for its type, data and id fields.
        /// </summary>
        public global::haxe.root.Array<object> serviceResults;

        /// <summary>
        /// Maps a service type string to its handler; values are cast to IServiceHandler when
        /// looked up.
        /// </summary>
        public global::haxe.ds.StringMap<object> handlers;

        public global::evtedor.core.TransactionManager transaction;

        public virtual void setServices(global::haxe.root.Array<object> data)
        {
            // Stores the given array itself, so later addServices calls also grow the caller's
            // array.
            this.serviceResults = data;
        }


        public virtual void addServices(global::haxe.root.Array<object> data)
        {
            // Appends items in their given order; an empty array leaves the queue unchanged.
            int _g = 0;
            while (_g < data.length)
            {
                object item = data[_g];
                _g = _g + 1;
                this.serviceResults.push(item);
            }
        }


        public virtual void useServices(double time)
        {
            int _g = 0;
            // The loop reads through a local reference taken before it starts, and useServices
            // replaces the field only after the loop ends.
            global::haxe.root.Array<object> _g1 = this.serviceResults;
            while (_g < _g1.length)
            {
                object r = _g1[_g];
                _g = _g + 1;
                // The result's type field is converted to a string and used as the map key.
                global::evtedor.services.IServiceHandler handler = (global::evtedor.services.IServiceHandler)this.handlers.@get(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(r, "type", 1292432058, true)));
                if (handler == null)
                {
                    // Throwing ends the loop. Results before this one have already run their
                    // handlers and pushed their changes, and the queue is not reset, so the next
                    // call sees them again.
                    throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Для сервиса ", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(r, "type", 1292432058, true))), " не зарегистрирован обработчик"));
                }

                // The handler runs before the change is pushed, so a handler that throws leaves no
                // UseService entry for its result.
                handler.useResult(time, global::haxe.lang.Runtime.getField(r, "data", 1113806378, true));
                this.transaction.changes.push(global::evtedor.core.Change.UseService(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(r, "id", 23515, true))));
            }

            // Assigns a fresh empty array instead of clearing in place, so an array handed to
            // setServices keeps its items.
            this.serviceResults = new global::haxe.root.Array<object>(new object[]{});
        }


        public override object __hx_setField(string field, int hash, object @value, bool handleProperties)
        {
            // Dispatches on the field-name hash; any hash not listed falls through to the base
            // HxObject.
            switch (hash)
            {
                case 1266835934:
                    this.transaction = (global::evtedor.core.TransactionManager)@value;
                    return @value;
                case 1428431209:
                    this.handlers = (global::haxe.ds.StringMap<object>)@value;
                    return @value;
                case 1644725569:
                    this.serviceResults = (global::haxe.root.Array<object>)@value;
                    return @value;
                default:
                    return base.__hx_setField(field, hash, @value, handleProperties);
            }
        }


        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            // Method names come back as Closures bound to this instance; field names return their
            // current values.
            switch (hash)
            {
                case 1062640133:
                    return new global::haxe.lang.Closure(this, "useServices", 1062640133);
                case 380094943:
                    return new global::haxe.lang.Closure(this, "addServices", 380094943);
                case 363617376:
                    return new global::haxe.lang.Closure(this, "setServices", 363617376);
                case 1266835934:
                    return this.transaction;
                case 1428431209:
                    return this.handlers;
                case 1644725569:
                    return this.serviceResults;
                default:
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
            }
        }


        public override object __hx_invokeField(string field, int hash, object[] dynargs)
        {
            // Converts the first dynamic argument to the parameter type. All three methods return
            // nothing, so the result is null.
            switch (hash)
            {
                case 1062640133:
                    this.useServices(global::haxe.lang.Runtime.toDouble(dynargs[0]));
                    return null;
                case 380094943:
                    this.addServices((global::haxe.root.Array<object>)dynargs[0]);
                    return null;
                case 363617376:
                    this.setServices((global::haxe.root.Array<object>)dynargs[0]);
                    return null;
                default:
                    return base.__hx_invokeField(field, hash, dynargs);
            }
        }


        public override void __hx_getFields(global::haxe.root.Array<object> baseArr)
        {
            // Adds this class's three field names before the base class adds its own.
            baseArr.push("transaction");
            baseArr.push("handlers");
            baseArr.push("serviceResults");
            base.__hx_getFields(baseArr);
        }
    }
}
