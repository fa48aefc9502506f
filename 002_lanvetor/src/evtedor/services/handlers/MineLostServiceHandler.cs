/*
 * Applies the loss of a mine to local state. getCellId finds the open global-map cell whose
 * playerMapId equals the result's mapId. useResult then records the new owner from userId, or
 * removes the owner when userId is absent, and stores the name if one is given. It clears heroes
 * from that map, informs the tutorial module and queues a LoseCell event on the command events. If
 * no cell matches, the only effect is a trace message.
 */
namespace evtedor.services.handlers
{
    public class MineLostServiceHandler : global::haxe.lang.HxObject, global::evtedor.services.IServiceHandler
    {
        /// <summary>
        /// Leaves context unset; useResult and getCellId need it assigned first.
        /// </summary>
        public MineLostServiceHandler(global::haxe.lang.EmptyObject empty)
        {
        }


        public MineLostServiceHandler(global::evtedor.Context context)
        {
            global::evtedor.services.handlers.MineLostServiceHandler.__hx_ctor_evtedor_services_handlers_MineLostServiceHandler(this, context);
        }


        protected static void __hx_ctor_evtedor_services_handlers_MineLostServiceHandler(global::evtedor.services.handlers.MineLostServiceHandler @__hx_this, global::evtedor.Context context)
        {
            @__hx_this.context = context;
        }


        /// <summary>
        /// Shared context supplying storage and the heroes, tutorial and commandEvents modules.
        /// </summary>
        public global::evtedor.Context context;

        public virtual void useResult(double time, object data)
        {
            global::evtedor.services.handlers.MineLostServiceHandler _gthis = this;
            string cellId = this.getCellId(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(data, "mapId", 52439447, true)));
            // No open cell refers to this mapId, so no storage or module calls are made.
            if (cellId == null)
            {
                return;
            }

            // With a userId, that user is written as the cell's owner; without one, the playerId
            // entry is deleted.
            if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(data, "userId", 1106197254, true)) != null)
            {
                global::evtedor.core.DataStorage tmp = _gthis.context.storage;
                string tmp1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(data, "userId", 1106197254, true));
                if (tmp1 == null)
                {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/services/handlers/MineLostServiceHandler.hx:16: characters 76-94)");
                }

                tmp._set(new global::haxe.root.Array<object>(new object[]{"self", "globalMap", "openCells", cellId, "playerId"}), tmp1);
            }
            else
            {
                _gthis.context.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "globalMap", "openCells", cellId, "playerId"}));
            }

            // The name is written only when supplied; an absent name keeps the stored one.
            string name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(data, "name", 1224700491, true));
            if (name != null)
            {
                _gthis.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "globalMap", "openCells", cellId, "name"}), name);
            }

            // Passes the result's mapId rather than the cell id, so heroes are cleared by map.
            _gthis.context.modules.heroes.clearHeroesFromMap(time, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(data, "mapId", 52439447, true)));
            _gthis.context.modules.tutorial.mineLost(cellId);
            // This event goes to commandEvents, not to the transaction's changes.
            _gthis.context.modules.commandEvents.events.push(global::evtedor.Event.LoseCell(cellId));
        }


        /// <summary>
        /// Scans the open cells and returns the first key whose playerMapId equals mapId. It throws
        /// when self.globalMap.openCells is missing and returns null after a trace when no cell
        /// matches. For example, cells a and b where only b holds the map yield b.
        /// </summary>
        public virtual string getCellId(string mapId)
        {
            string cellId = null;
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object globalMap = self != null ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
            object cells = globalMap != null ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
            object openCells = null;
            if (cells != null)
            {
                openCells = cells;
            }
            else
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/services/handlers/MineLostServiceHandler.hx:30: characters 21-73)");
            }

            int _g = 0;
            // If two cells hold the same playerMapId, the one whose key comes first in this order
            // is returned.
            global::haxe.root.Array<object> keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
            while (_g < keys.length)
            {
                string key = global::haxe.lang.Runtime.toString(keys[_g]);
                _g = _g + 1;
                string playerMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(openCells, key), "playerMapId", 167693942, true));
                // Cells without a playerMapId give null and never match.
                if (playerMapId != null && playerMapId == mapId)
                {
                    cellId = key;
                }

                // Returns at the first match, so later cells are not read.
                if (cellId != null)
                {
                    return cellId;
                }
            }

            // Logs the unmatched mapId together with this method's file, class and method name
            // before returning null.
            global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("Undefined global map cell ", mapId), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"getCellId", "evtedor.services.handlers.MineLostServiceHandler", "MineLostServiceHandler.hx"}, new int[]{1981972957}, new double[]{39.0}));
            return null;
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
                case 14227283:
                    return new global::haxe.lang.Closure(this, "getCellId", 14227283);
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
                case 14227283:
                    return this.getCellId(global::haxe.lang.Runtime.toString(dynargs[0]));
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
