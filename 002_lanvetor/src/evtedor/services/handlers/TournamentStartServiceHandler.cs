/*
 * Starts the current tournament by passing the result's opponents list and endTime to the
 * TournamentModule's setCurrentTournament. The time argument is not read.
 */
namespace evtedor.services.handlers
{
    public class TournamentStartServiceHandler : global::haxe.lang.HxObject, global::evtedor.services.IServiceHandler
    {
        /// <summary>
        /// Leaves tournament unset; useResult needs it assigned first.
        /// </summary>
        public TournamentStartServiceHandler(global::haxe.lang.EmptyObject empty)
        {
        }


        public TournamentStartServiceHandler(global::evtedor.modules.TournamentModule tournament)
        {
            global::evtedor.services.handlers.TournamentStartServiceHandler.__hx_ctor_evtedor_services_handlers_TournamentStartServiceHandler(this, tournament);
        }


        protected static void __hx_ctor_evtedor_services_handlers_TournamentStartServiceHandler(global::evtedor.services.handlers.TournamentStartServiceHandler @__hx_this, global::evtedor.modules.TournamentModule tournament)
        {
            @__hx_this.tournament = tournament;
        }


        /// <summary>
        /// Module that receives the current tournament.
        /// </summary>
        public global::evtedor.modules.TournamentModule tournament;

        public virtual void useResult(double a, object data)
        {
            // opponents is passed as read, with no empty-array fallback, and endTime is passed as
            // a float.
            this.tournament.setCurrentTournament((global::haxe.root.Array<object>)global::haxe.lang.Runtime.getField(data, "opponents", 686403638, true), global::haxe.lang.Runtime.getField_f(data, "endTime", 790726024, true));
        }


        public override object __hx_setField(string field, int hash, object @value, bool handleProperties)
        {
            switch (hash)
            {
                case 1585520105:
                    this.tournament = (global::evtedor.modules.TournamentModule)@value;
                    return @value;
                default:
                    return base.__hx_setField(field, hash, @value, handleProperties);
            }
        }


        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 1585520105:
                    return this.tournament;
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
            baseArr.push("tournament");
            base.__hx_getFields(baseArr);
        }
    }
}
