    /*
     * Supplies the perk value that comes from the player's active base skin. It reads the skin's
     * perk from defs at baseSkins[baseSkinId].perk. It then adds up the effects whose key
     * resolves, through the shared PerkIdProvider, to a list containing the requested effect id.
     * getSourceValueMap wraps that sum under the source name "Skin". The __hx_* overrides let the
     * runtime read and write defs and baseSkinId by name hash.
     */
    using System;

    namespace evtedor.modules.perks {
        public class BaseSkinPerksProvider : global::evtedor.modules.perks.PerkProviderBase, global::haxe.lang.IHxObject, global::evtedor.modules.perks.IPerksProvider {
            public global::evtedor.core.DefStorage defs;

            public string baseSkinId;

            public    BaseSkinPerksProvider(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
            }


            /// <summary>
            /// The base class is built with the empty marker first, and the static initializer
            /// below does the real setup.
            /// </summary>
            public   BaseSkinPerksProvider(global::evtedor.core.DefStorage defs, string baseSkinId, global::evtedor.modules.perks.PerkIdProvider idsProvider) : base(global::haxe.lang.EmptyObject.EMPTY) {
                global::evtedor.modules.perks.BaseSkinPerksProvider.__hx_ctor_evtedor_modules_perks_BaseSkinPerksProvider(this, defs, baseSkinId, idsProvider);
            }

            /// <summary>
            /// Sets the fields, then runs the base initializer with the same idsProvider.
            /// </summary>
            protected static void __hx_ctor_evtedor_modules_perks_BaseSkinPerksProvider(global::evtedor.modules.perks.BaseSkinPerksProvider __hx_this, global::evtedor.core.DefStorage defs, string baseSkinId, global::evtedor.modules.perks.PerkIdProvider idsProvider) {
                __hx_this.defs = defs;
                __hx_this.baseSkinId = baseSkinId;
                __hx_this.idsProvider = idsProvider;
                __hx_this.defs = defs;
                __hx_this.baseSkinId = baseSkinId;
                __hx_this.idsProvider = idsProvider;
                global::evtedor.modules.perks.PerkProviderBase.__hx_ctor_evtedor_modules_perks_PerkProviderBase(__hx_this, idsProvider);
            }


            /// <summary>
            /// Returns 0 when no skin is set or the skin's def has no perk.
            /// </summary>
            public override double getValue(string effectId) {
                if (( this.baseSkinId != null )) {
                    global::evtedor.core.DefStorage tmp = this.defs;
                    string baseSkinId = this.baseSkinId;
                    if (( baseSkinId == null )) {
                        throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/perks/BaseSkinPerksProvider.hx:18: characters 46-63)");
                    }
                    
                    // A skin id with no entry under baseSkins in defs throws instead of yielding
                    // 0.
                    object tmp2 = tmp._get(new global::haxe.root.Array(new object[]{"baseSkins", baseSkinId}));
                    if (( tmp2 == null )) {
                        throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/perks/BaseSkinPerksProvider.hx:18: characters 27-72)");
                    }
                    
                    if (( global::haxe.lang.Runtime.getField(tmp2, "perk", 1247079662, true) != null )) {
                        object skinPerk = global::haxe.lang.Runtime.getField(tmp2, "perk", 1247079662, true);
                        if (( skinPerk == null )) {
                            throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/perks/BaseSkinPerksProvider.hx:20: characters 31-50)");
                        }
                        
                        double result = ((double) (0) );
                        int _g = 0;
                        // Each effect key is expanded into its effect ids. The key's value counts
                        // when effectId is in that list. For example, with effects {a:{value:5},
                        // b:{value:3}} where only a's ids contain effectId, the result is 5.
                        global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(skinPerk, "effects", 776725698, true));
                        while (( _g < _g1.length )) {
                            string k = global::haxe.lang.Runtime.toString(_g1.__get(_g));
                            _g++;
                            if (( this.idsProvider.getEffectIds(k).indexOf(effectId, default(object)) > -1 )) {
                                result = ( result + global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(skinPerk, "effects", 776725698, true), k), "value", 834174833, true) );
                            }
                            
                        }
                        
                        return result;
                    }
                    
                }
                
                return ((double) (0) );
            }


            /// <summary>
            /// Returns an object of the form {Skin: value}, so callers can see how much of the
            /// total this source provides.
            /// </summary>
            public override object getSourceValueMap(string effectId) {
                object result = new global::haxe.lang.DynamicObject(new int[0], new object[]{}, new int[0], new double[0]);
                global::haxe.root.Reflect.setField(result, "Skin", this.getValue(effectId));
                return result;
            }


            /// <summary>
            /// Sets defs or baseSkinId by name hash. baseSkinId is converted to a string.
            /// </summary>
            public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
                switch (hash) {
                    case 1114002190:
                    {
                        this.defs = ((global::evtedor.core.DefStorage) (value) );
                        return value;
                    }
                    
                    
                    case 886435497:
                    {
                        this.baseSkinId = global::haxe.lang.Runtime.toString(value);
                        return value;
                    }
                    
                    
                    default:
                    {
                        return base.__hx_setField(field, hash, value, handleProperties);
                    }
                    
                }
            }


            /// <summary>
            /// Returns the fields by hash, or a bound Closure for getValue and getSourceValueMap.
            /// </summary>
            public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
                switch (hash) {
                    case 1114002190:
                    {
                        return this.defs;
                    }
                    
                    
                    case 886435497:
                    {
                        return this.baseSkinId;
                    }
                    
                    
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


            /// <summary>
            /// Adds this class's two field names before the base class adds its own.
            /// </summary>
            public override void __hx_getFields(global::haxe.root.Array baseArr) {
                baseArr.push("baseSkinId");
                baseArr.push("defs");
                base.__hx_getFields(baseArr);
            }


        }
    }
