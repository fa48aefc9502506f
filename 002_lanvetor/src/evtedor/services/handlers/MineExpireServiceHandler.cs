/*
 * Handles the expiry of a mine on the global map, located through the result's mapId. When a
 * matching cell exists, it sends a GlobalMapCellLost client event if the player recorded on that
 * open cell is the current user. It then clears the cell's playerId and playerMapId in storage and
 * queues a findMineOpponents server command for the cell. Client events and server commands go to
 * the two TransactionManagers passed in at construction. A mapId with no cell causes no changes.
 */
namespace evtedor.services.handlers
{
    public class MineExpireServiceHandler : global::haxe.lang.HxObject, global::evtedor.services.IServiceHandler
    {
        /// <summary>
        /// Leaves all four fields unset; useResult needs them assigned first.
        /// </summary>
        public MineExpireServiceHandler(global::haxe.lang.EmptyObject empty)
        {
        }


        public MineExpireServiceHandler(global::evtedor.core.DataStorage storage, global::evtedor.modules.GlobalMapModule globalMap, global::evtedor.core.TransactionManager serverCommands, global::evtedor.core.TransactionManager clientEvents)
        {
            global::evtedor.services.handlers.MineExpireServiceHandler.__hx_ctor_evtedor_services_handlers_MineExpireServiceHandler(this, storage, globalMap, serverCommands, clientEvents);
        }


        protected static void __hx_ctor_evtedor_services_handlers_MineExpireServiceHandler(global::evtedor.services.handlers.MineExpireServiceHandler @__hx_this, global::evtedor.core.DataStorage storage, global::evtedor.modules.GlobalMapModule globalMap, global::evtedor.core.TransactionManager serverCommands, global::evtedor.core.TransactionManager clientEvents)
        {
            @__hx_this.storage = storage;
            @__hx_this.globalMap = globalMap;
            @__hx_this.serverCommands = serverCommands;
            @__hx_this.clientEvents = clientEvents;
        }


        /// <summary>
        /// Player data, read for self.userId and the open cells, and written to clear cell
        /// ownership.
        /// </summary>
        public global::evtedor.core.DataStorage storage;

        /// <summary>
        /// Resolves a mapId to a cell object that carries a cellId.
        /// </summary>
        public global::evtedor.modules.GlobalMapModule globalMap;

        /// <summary>
        /// Receives ExecuteServerCommand changes.
        /// </summary>
        public global::evtedor.core.TransactionManager serverCommands;

        /// <summary>
        /// Receives ClientEvent changes.
        /// </summary>
        public global::evtedor.core.TransactionManager clientEvents;

        public virtual void useResult(double time, object data)
        {
            global::evtedor.services.handlers.MineExpireServiceHandler _gthis = this;
            // A null cell ends the method with no storage writes or queued changes.
            object cell = this.globalMap.getCellByMapId(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(data, "mapId", 52439447, true)));
            if (cell != null)
            {
                object myUserId = global::haxe.lang.Runtime.getField(_gthis.storage.data, "self", 1280347020, true);
                string tmp = myUserId != null ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(myUserId, "userId", 1106197254, true)) : null;
                string myUserId1 = null;
                // Requires a known user id. If self or self.userId is missing, the method throws
                // before touching storage or queuing anything.
                if (tmp != null)
                {
                    myUserId1 = tmp;
                }
                else
                {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/services/handlers/MineExpireServiceHandler.hx:18: characters 26-57)");
                }

                // Walks self.globalMap.openCells[cellId].playerId one level at a time and stops
                // with null at the first missing level.
                object tmp1 = global::haxe.lang.Runtime.getField(_gthis.storage.data, "self", 1280347020, true);
                object tmp2 = default(object);
                if (tmp1 != null)
                {
                    tmp2 = global::haxe.lang.Runtime.getField(tmp1, "globalMap", 1487753465, true);
                }

                object tmp3 = default(object);
                if (tmp2 != null)
                {
                    tmp3 = global::haxe.lang.Runtime.getField(tmp2, "openCells", 921025639, true);
                }

                object tmp4 = default(object);
                if (tmp3 != null)
                {
                    tmp4 = global::haxe.root.Reflect.field(tmp3, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "cellId", 75664925, true)));
                }

                string tmp5 = default(string);
                if (tmp4 != null)
                {
                    tmp5 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(tmp4, "playerId", 1213433244, true));
                }

                // A missing playerId gives null, which never equals the non-null user id, so the
                // event is sent only when the current user owned the cell.
                if ((tmp5 != null ? tmp5 : null) == myUserId1)
                {
                    _gthis.clientEvents.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.GlobalMapCellLost(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "cellId", 75664925, true)))));
                }

                // Ownership fields are cleared whether or not the current user owned the cell.
                _gthis.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "globalMap", "openCells", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "cellId", 75664925, true)), "playerId"}));
                _gthis.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "globalMap", "openCells", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "cellId", 75664925, true)), "playerMapId"}));
                // The command receives the cell id followed by two false flags.
                _gthis.serverCommands.changes.push(global::evtedor.core.Change.ExecuteServerCommand("findMineOpponents", new global::haxe.root.Array<object>(new object[]{global::haxe.lang.Runtime.getField(cell, "cellId", 75664925, true), false, false})));
            }
        }


        public override object __hx_setField(string field, int hash, object @value, bool handleProperties)
        {
            switch (hash)
            {
                case 420206532:
                    this.clientEvents = (global::evtedor.core.TransactionManager)@value;
                    return @value;
                case 192656043:
                    this.serverCommands = (global::evtedor.core.TransactionManager)@value;
                    return @value;
                case 1487753465:
                    this.globalMap = (global::evtedor.modules.GlobalMapModule)@value;
                    return @value;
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
                case 420206532:
                    return this.clientEvents;
                case 192656043:
                    return this.serverCommands;
                case 1487753465:
                    return this.globalMap;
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
            baseArr.push("clientEvents");
            baseArr.push("serverCommands");
            baseArr.push("globalMap");
            baseArr.push("storage");
            base.__hx_getFields(baseArr);
        }
    }
}
