/*
 * Service handler that records a clan perk grade from each result it receives. useResult ignores
 * its numeric first argument, reads treeId, packId and gradeIndex from the data object, and passes
 * them to the ClanPerksModule given at construction. The dynamic field overrides let the Haxe
 * runtime read or replace that module and call useResult by hash.
 */
using System;

using haxe.lang;
using evtedor.modules;

namespace evtedor.services.handlers {
	public class AddClanPerkServiceHandler : HxObject, IHxObject, IServiceHandler {
		/// <summary>
		/// Leaves clanPerks unset, so it must be assigned, for example through __hx_setField,
		/// before useResult is called.
		/// </summary>
		public AddClanPerkServiceHandler(EmptyObject empty) {}
		public AddClanPerkServiceHandler(ClanPerksModule clanPerks) {
            __hx_ctor_evtedor_services_handlers_AddClanPerkServiceHandler(this, clanPerks);
        }


        protected static void __hx_ctor_evtedor_services_handlers_AddClanPerkServiceHandler(AddClanPerkServiceHandler __hx_this, ClanPerksModule clanPerks) {
            __hx_this.clanPerks = clanPerks;
        }


		public ClanPerksModule clanPerks;

        public virtual void useResult(double a, object data) {
            // gradeIndex is fetched as a float and cast to int, which drops any fraction, so 2.9
            // becomes 2. treeId and packId are converted to strings with Runtime.toString.
            this.clanPerks.addGrade(Runtime.toString(Runtime.getField(data, "treeId", 1210281177, true)), Runtime.toString(Runtime.getField(data, "packId", 1670922004, true)), (int) Runtime.getField_f(data, "gradeIndex", 1799625403, true));
        }


        public override object __hx_setField(string field, int hash, object val, bool handleProperties) {
            switch (hash) {
                case 1152336911:
                    {
                        this.clanPerks = ((global::evtedor.modules.ClanPerksModule) (val) );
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
                case 1152336911:
                    {
                        return this.clanPerks;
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
                        // as the data object; the dynamic call then returns null.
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
            baseArr.push("clanPerks");
            base.__hx_getFields(baseArr);
        }
    }
}
