    /*
     * Builds the perk providers for the player stored under storage.data.owner. Its constructor
     * first sets the shared fields and runs the PlayerPerksProviderBase setup. It then creates
     * three sub-providers from the owner data: base skin, clan trees and statues. Each
     * sub-provider gets the same defs and PerkIdProvider.
     */
    namespace evtedor.modules.perks {
        public class OwnerPerkProvider : global::evtedor.modules.perks.PlayerPerksProviderBase {
            public    OwnerPerkProvider(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
            }


            public   OwnerPerkProvider(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.perks.PerkIdProvider idsProvider) : base(global::haxe.lang.EmptyObject.EMPTY) {
                global::evtedor.modules.perks.OwnerPerkProvider.__hx_ctor_evtedor_modules_perks_OwnerPerkProvider(this, storage, defs, idsProvider);
            }

            /// <summary>
            /// Sets the fields itself before calling the base initializer, and creates the
            /// sub-providers only after that call.
            /// </summary>
            protected static void __hx_ctor_evtedor_modules_perks_OwnerPerkProvider(global::evtedor.modules.perks.OwnerPerkProvider __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.perks.PerkIdProvider idsProvider) {
                __hx_this.storage = storage;
                __hx_this.defs = defs;
                __hx_this.idsProvider = idsProvider;
                global::evtedor.modules.perks.PlayerPerksProviderBase.__hx_ctor_evtedor_modules_perks_PlayerPerksProviderBase(__hx_this, storage, defs, idsProvider);
                object tmp = global::haxe.lang.Runtime.getField(storage.data, "owner", 947296307, true);
                object tmp1 = ((tmp != null)) ? (global::haxe.lang.Runtime.getField(tmp, "baseSkin", 10684206, true)) : (((object) (null) ));
                // Each missing link in the path owner.baseSkin.activeSkinBonus gives null here. A
                // null skin id makes the skin provider report 0.
                string tmp2 = ((tmp1 != null)) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(tmp1, "activeSkinBonus", 856772668, true))) : (((string) (null) ));
                __hx_this.skinPerkProvider = new global::evtedor.modules.perks.BaseSkinPerksProvider(defs, tmp2, idsProvider);
                object tmp3 = global::haxe.lang.Runtime.getField(storage.data, "owner", 947296307, true);
                // A missing owner or clanPerksTrees gives null, and ClanPerksProvider then returns
                // 0 for every effect.
                __hx_this.clanPerksProvider = new global::evtedor.modules.perks.ClanPerksProvider(defs, ((tmp3 != null)) ? (global::haxe.lang.Runtime.getField(tmp3, "clanPerksTrees", 1311026886, true)) : (((object) (null) )), idsProvider);
                object tmp4 = global::haxe.lang.Runtime.getField(storage.data, "owner", 947296307, true);
                // Passes owner.statues to the statue provider, or null when there is no owner.
                __hx_this.statuesPerksProvider = new global::evtedor.modules.perks.StatuesPerkProvider(defs, ((tmp4 != null)) ? (global::haxe.lang.Runtime.getField(tmp4, "statues", 913201359, true)) : (((object) (null) )), idsProvider);
            }


        }
    }
