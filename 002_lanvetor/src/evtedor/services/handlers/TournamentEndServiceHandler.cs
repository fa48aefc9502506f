/*
 * Passes a tournament-end result to the TournamentModule by calling endTournament with the
 * result's position, total and opponents. The time argument is not read.
 */
namespace evtedor.services.handlers
{
    public class TournamentEndServiceHandler : global::haxe.lang.HxObject, global::evtedor.services.IServiceHandler
    {
        /// <summary>
        /// Leaves tournament unset; useResult needs it assigned first.
        /// </summary>
        public TournamentEndServiceHandler(global::haxe.lang.EmptyObject empty)
        {
        }


        public TournamentEndServiceHandler(global::evtedor.modules.TournamentModule tournament)
        {
            global::evtedor.services.handlers.TournamentEndServiceHandler.__hx_ctor_evtedor_services_handlers_TournamentEndServiceHandler(this, tournament);
        }


        protected static void __hx_ctor_evtedor_services_handlers_TournamentEndServiceHandler(global::evtedor.services.handlers.TournamentEndServiceHandler @__hx_this, global::evtedor.modules.TournamentModule tournament)
        {
            @__hx_this.tournament = tournament;
        }


        /// <summary>
        /// Module that receives the end of the tournament.
        /// </summary>
        public global::evtedor.modules.TournamentModule tournament;

        public virtual void useResult(double a, object data)
        {
            global::evtedor.modules.TournamentModule _gthis = this.tournament;
            // position and total are both read as floats and truncated to ints, for example 3.0
            // becomes 3.
            int position = (int)global::haxe.lang.Runtime.getField_f(data, "position", 1257939113, true);
            int total = (int)global::haxe.lang.Runtime.getField_f(data, "total", 338842564, true);
            global::haxe.root.Array<object> tmp = (global::haxe.root.Array<object>)global::haxe.lang.Runtime.getField(data, "opponents", 686403638, true);
            // A missing opponents list is replaced by a new empty array, so endTournament never
            // receives null for it.
            global::haxe.root.Array<object> tmp1 = new global::haxe.root.Array<object>();
            _gthis.endTournament(position, total, tmp != null ? tmp : tmp1);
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
