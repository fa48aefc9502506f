    /*
     * Stands in as the perk provider with no perks. It reports 0 for every effect and an empty
     * source map. Its base class is set up with a null id provider. Neither method uses the id
     * provider, so the null is never read here. The static constructor builds one shared instance
     * that callers can reuse instead of creating new ones.
     */
    namespace evtedor.modules.perks {
        public class EmptyPerkProvider : global::evtedor.modules.perks.PerkProviderBase, global::haxe.lang.IHxObject, global::evtedor.modules.perks.IPerksProvider {
            public    EmptyPerkProvider(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
            }


            public   EmptyPerkProvider() : base(global::haxe.lang.EmptyObject.EMPTY) {
                global::evtedor.modules.perks.EmptyPerkProvider.__hx_ctor_evtedor_modules_perks_EmptyPerkProvider(this);
            }

            protected static void __hx_ctor_evtedor_modules_perks_EmptyPerkProvider(global::evtedor.modules.perks.EmptyPerkProvider __hx_this) {
                global::evtedor.modules.perks.PerkProviderBase.__hx_ctor_evtedor_modules_perks_PerkProviderBase(__hx_this, null);
            }


            /// <summary>
            /// The effect id is ignored, and the result is always 0.
            /// </summary>
            public override double getValue(string effectId) {
                return ((double) (0) );
            }


            /// <summary>
            /// Returns a new empty object on each call, so a caller that changes it does not affect
            /// later results.
            /// </summary>
            public override object getSourceValueMap(string effectId) {
                return new global::haxe.lang.DynamicObject(new int[0], new object[]{}, new int[0], new double[0]);
            }


            /// <summary>
            /// Only the two methods are exposed through dynamic access. Other hashes go to the base
            /// class.
            /// </summary>
            public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
                switch (hash) {
                    case 294620923:
                    {
                        return new global::haxe.lang.Closure(this, "getValue", 294620923);
                    }
                    
                    
                    case 1918414556:
                    {
                        return new global::haxe.lang.Closure(this, "getSourceValueMap", 1918414556);
                    }
                    
                    
                    default:
                    {
                        return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                    }
                    
                }
            }


            public static global::evtedor.modules.perks.EmptyPerkProvider instance;

            /// <summary>
            /// Runs once before the first use of the class, so instance is already set by the time
            /// any caller reads it.
            /// </summary>
            static EmptyPerkProvider() {
                global::evtedor.modules.perks.EmptyPerkProvider.instance = new global::evtedor.modules.perks.EmptyPerkProvider();
            }
        }
    }
