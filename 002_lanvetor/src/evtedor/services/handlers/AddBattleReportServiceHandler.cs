/*
 * Service handler that passes each result it receives to a BattleReportsModule. The module is
 * fixed at construction and used by useResult, which ignores its numeric first argument and
 * forwards the report object to addReport. The dynamic field overrides let the Haxe runtime read
 * or replace the module and call useResult by hash.
 */
using System;

using haxe.lang;
using evtedor.modules;

namespace evtedor.services.handlers {
	public class AddBattleReportServiceHandler : HxObject, IHxObject, IServiceHandler {
		/// <summary>
		/// Leaves battleReports unset, so it must be assigned, for example through __hx_setField,
		/// before useResult is called.
		/// </summary>
		public AddBattleReportServiceHandler(EmptyObject empty) {}
		public AddBattleReportServiceHandler(BattleReportsModule battleReports) {
            __hx_ctor_evtedor_services_handlers_AddBattleReportServiceHandler(this, battleReports);
        }


        protected static void __hx_ctor_evtedor_services_handlers_AddBattleReportServiceHandler(AddBattleReportServiceHandler __hx_this, BattleReportsModule battleReports) {
            __hx_this.battleReports = battleReports;
        }


		public BattleReportsModule battleReports;

        public virtual void useResult(double a, object report) {
            this.battleReports.addReport(report);
        }


        public override object __hx_setField(string field, int hash, object val, bool handleProperties) {
            switch (hash) {
                case 755030759:
                    {
                        this.battleReports = ((global::evtedor.modules.BattleReportsModule) (val) );
                        return val;
                    }

                default:
                    {
                        return base.__hx_setField(field, hash, val, handleProperties);
                    }
            }
        }


        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            switch (hash) {
                case 755030759:
                    {
                        return this.battleReports;
                    }


                // Reading useResult by hash returns a new Closure bound to this instance rather
                // than a stored value.
                case 1057945732:
                    {
                        return new Closure(this, "useResult", 1057945732);
                    }

                default:
                    {
                        return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                    }
            }
        }


        public override object __hx_invokeField(string field, int hash, object[] dynargs) {
            switch (hash) {
                case 1057945732:
                    {
                        // Converts the first dynamic argument to double and passes the second on
                        // as the report. useResult returns nothing, so the dynamic call returns
                        // null.
                        this.useResult(Runtime.toDouble(dynargs[0]), dynargs[1]);
                        break;
                    }

                default:
                    {
                        return base.__hx_invokeField(field, hash, dynargs);
                    }
            }
            return null;
        }


        public override void __hx_getFields(global::haxe.root.Array baseArr) {
            baseArr.push("battleReports");
            base.__hx_getFields(baseArr);
        }
    }
}
