/*
 * Applies a clan-leave result to local player state when the result's clanId equals the player's
 * current clan. In that case it removes the clan id and role and tells the tutorial module. It
 * records a rejoin cooldown or a kick count for that clan, resets the clan perk trees and moves
 * heroes above the heroPlace limit into storage. It then queues a ClanRemoved client event and
 * deletes clan war data. Separately, a pending clanRequestId equal to the same clanId is removed
 * whether or not the clans matched. All reads and writes go through the shared Context's storage,
 * defs and modules.
 */
namespace evtedor.services.handlers
{
    public class LeaveClanServiceHandler : global::haxe.lang.HxObject, global::evtedor.services.IServiceHandler
    {
        /// <summary>
        /// Leaves context unset; useResult needs it assigned first.
        /// </summary>
        public LeaveClanServiceHandler(global::haxe.lang.EmptyObject empty)
        {
        }


        public LeaveClanServiceHandler(global::evtedor.Context ctx)
        {
            global::evtedor.services.handlers.LeaveClanServiceHandler.__hx_ctor_evtedor_services_handlers_LeaveClanServiceHandler(this, ctx);
        }


        protected static void __hx_ctor_evtedor_services_handlers_LeaveClanServiceHandler(global::evtedor.services.handlers.LeaveClanServiceHandler @__hx_this, global::evtedor.Context ctx)
        {
            @__hx_this.context = ctx;
        }


        /// <summary>
        /// Shared context supplying storage, clan definitions and the tutorial, clanPerks,
        /// mapStorage, heroes and transaction modules.
        /// </summary>
        public global::evtedor.Context context;

        public virtual void useResult(double time, object data)
        {
            global::evtedor.services.handlers.LeaveClanServiceHandler _gthis = this;
            // This clanId is compared both with the current clan here and with the pending request
            // at the end.
            string clanId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(data, "clanId", 84724049, true));
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            string @string = self != null ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "clanId", 84724049, true)) : null;
            // Both values must be non-null and equal. A player with no self entry or no clan skips
            // the whole removal block.
            if (@string != null && @string == clanId)
            {
                _gthis.context.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "clanId"}));
                _gthis.context.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "clanRole"}));
                _gthis.context.modules.tutorial.leaveClan();
                // Set to true only when the result carries rejoinExpireTime; it is passed on in
                // the ClanRemoved event.
                bool rejoinCooldown = false;
                object rejoinTime = global::haxe.lang.Runtime.getField(data, "rejoinExpireTime", 1772236553, true);
                if (rejoinTime != null)
                {
                    rejoinCooldown = true;
                    // Count used for a first kick from this clan when no earlier record exists.
                    int kickCount = 1;

                    object warKicked = global::haxe.lang.Runtime.getField(data, "warKicked", 1920766189, true);
                    if (warKicked != null && global::haxe.lang.Runtime.toBool(warKicked))
                    {
                        // A war kick takes the configured threshold directly, which always sends
                        // the code to the cooldown branch below.
                        kickCount = global::haxe.lang.Runtime.toInt(_gthis.context.defs._get(new global::haxe.root.Array<object>(new object[]{"clan", "kicksForCooldown"})));
                    }
                    else
                    {
                        object selfData = global::haxe.lang.Runtime.getField(_gthis.context.storage.data, "self", 1280347020, true);
                        object cooldowns = selfData != null ? global::haxe.lang.Runtime.getField(selfData, "clanJoinCooldowns", 58590056, true) : null;
                        object clanCooldown = default(object);
                        if (cooldowns != null)
                        {
                            // Cooldowns are keyed by clan id, so each clan keeps its own count.
                            clanCooldown = global::haxe.root.Reflect.field(cooldowns, clanId);
                        }

                        if (clanCooldown != null)
                        {
                            // Adds one to the stored count, for example a stored kickCount of 2
                            // gives 3.
                            kickCount = 1 + (int)global::haxe.lang.Runtime.getField_f(clanCooldown, "kickCount", 1529147177, true);
                        }
                    }

                    // Below the threshold only the count is written. For example, with a threshold
                    // of 3 and a count of 2, kickCount becomes 2 and no time is set.
                    if (kickCount < global::haxe.lang.Runtime.toInt(_gthis.context.defs._get(new global::haxe.root.Array<object>(new object[]{"clan", "kicksForCooldown"}))))
                    {
                        _gthis.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "clanJoinCooldowns", clanId, "kickCount"}), kickCount);
                    }
                    else
                    {
                        // At or above the threshold, the clan's whole entry is replaced by an
                        // object holding the rejoin time and a kickCount of 0, which restarts
                        // counting.
                        _gthis.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "clanJoinCooldowns", clanId}), new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{1291635725, 1529147177}, new double[]{global::haxe.lang.Runtime.toDouble(rejoinTime), 0.0}));
                    }
                }

                _gthis.context.modules.clanPerks.resetAllTrees();
                global::haxe.root.Array<object> removedHeroIds = new global::haxe.root.Array<object>(new object[]{});
                // A positive difference means more heroes are placed than the limit now allows.
                // For example, 7 placed with a limit of 5 moves 2 heroes. Zero or less moves none
                // and leaves the id list empty.
                int heroExtra = _gthis.context.modules.mapStorage.getMapItemsCount("heroPlace") - _gthis.context.modules.mapStorage.getMapItemLimit("heroPlace");
                if (heroExtra > 0)
                {
                    // Uses the result's own time field, not the time argument.
                    removedHeroIds = ((global::haxe.root.Array<object>) (_gthis.context.modules.heroes.moveRedundantHeroesToStorage(global::haxe.lang.Runtime.getField_f(data, "time", 1291635725, true), heroExtra)));
                }

                // Queued after the storage changes above, carrying the cooldown flag and the ids
                // of any heroes moved to storage.
                _gthis.context.modules.transaction.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ClanRemoved(rejoinCooldown, removedHeroIds)));
                _gthis.context.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "clanWarSquads"}));
                _gthis.context.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "clanWarFirstPeriod"}));
            }

            // Reads self again after the deletions above; this step runs whether or not the clan
            // matched.
            object clanRequestObj = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            string clanRequestId = null;
            if (clanRequestObj != null)
            {
                clanRequestId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(clanRequestObj, "clanRequestId", 1665310292, true));
            }

            // Drops a pending join request only when it targets the clan named in the result.
            if (clanRequestId != null && clanRequestId == clanId)
            {
                _gthis.context.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "clanRequestId"}));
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
                case 1057945732:
                    return new global::haxe.lang.Closure(this, "useResult", 1057945732);
                case 427267567:
                    return this.context;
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
