    /*
     * Turns a perk effect alias into the list of concrete effect ids that the perk providers match
     * against. Both lookup tables, perkTypes and aliasIdsMap, are loaded from defs on each
     * getEffectIds call and kept in fields. The result therefore always follows the defs as they
     * are at that moment. mapQueries gates one reserved alias that applies only on the primary
     * map. storage is held but not read in this class. The __hx_* overrides expose all five fields
     * and the method to the runtime.
     */
    using System;

    namespace evtedor.modules.perks {
        public class PerkIdProvider : haxe.lang.HxObject {
            public object aliasIdsMap;

            public object allIds;

            public global::evtedor.MapQueries mapQueries;

            public global::evtedor.core.DefStorage defs;

            public global::evtedor.core.DataStorage storage;

            public    PerkIdProvider(global::haxe.lang.EmptyObject empty) {
            }


            /// <summary>
            /// Only stores references. The lookup tables stay null until the first call to
            /// getEffectIds.
            /// </summary>
            public   PerkIdProvider(global::evtedor.core.DefStorage defs, global::evtedor.core.DataStorage storage, global::evtedor.MapQueries mapQueries) {
                global::evtedor.modules.perks.PerkIdProvider.__hx_ctor_evtedor_modules_perks_PerkIdProvider(this, defs, storage, mapQueries);
            }

            protected static void __hx_ctor_evtedor_modules_perks_PerkIdProvider(global::evtedor.modules.perks.PerkIdProvider __hx_this, global::evtedor.core.DefStorage defs, global::evtedor.core.DataStorage storage, global::evtedor.MapQueries mapQueries) {
                __hx_this.defs = defs;
                __hx_this.storage = storage;
                __hx_this.mapQueries = mapQueries;
            }


            /// <summary>
            /// Returns [alias] when the alias is itself a known perk type. It returns the
            /// aliasIdsMap entry for the reserved primary-map alias, but only on the primary map.
            /// Any other mapped alias also gets its aliasIdsMap entry. Every remaining case returns
            /// an empty array.
            /// </summary>
            public virtual global::haxe.root.Array getEffectIds(string effectAlias) {
                this.allIds = this.defs._get(new global::haxe.root.Array(new object[]{"perkTypes"}));
                this.aliasIdsMap = this.defs._get(new global::haxe.root.Array(new object[]{"aliasIdsMap"}));
                // The test uses the converted effect id, but the array returned holds the original
                // alias.
                if (global::haxe.root.Reflect.hasField(this.allIds, global::evtedor._Ids.PerkEffectAlias_Impl_.toPerkEffectId(effectAlias))) {
                    return new global::haxe.root.Array(new object[]{effectAlias});
                }
                else if (global::haxe.lang.Runtime.eq((effectAlias), (global::evtedor._ReservedPerkEffectId.ReservedPerkAliases_Impl_.toPerkEffectAlias("PrimaryMapBuildingHealth")))) {
                    if (this.mapQueries.isPrimaryMap()) {
                        return ((global::haxe.root.Array) (global::haxe.root.Reflect.field(this.aliasIdsMap, effectAlias)) );
                    }
                    
                }
                else if (global::haxe.root.Reflect.hasField(this.aliasIdsMap, effectAlias)) {
                    // The array comes straight from defs, so a caller that changes it changes the
                    // shared def data.
                    return ((global::haxe.root.Array) (global::haxe.root.Reflect.field(this.aliasIdsMap, effectAlias)) );
                }
                
                // Callers call indexOf on the result, and an empty array makes that return -1, so
                // the alias adds nothing.
                return new global::haxe.root.Array(new object[]{});
            }


            /// <summary>
            /// Numeric-setter path for the two table fields. It stores the number in the object
            /// field.
            /// </summary>
            public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
                switch (hash) {
                    case 1065315735:
                    {
                        this.allIds = value;
                        return value;
                    }
                    
                    
                    case 1666482932:
                    {
                        this.aliasIdsMap = value;
                        return value;
                    }
                    
                    
                    default:
                    {
                        return base.__hx_setField_f(field, hash, value, handleProperties);
                    }
                    
                }
            }


            /// <summary>
            /// Sets any of the five fields by name hash. The service fields are cast to their
            /// declared types.
            /// </summary>
            public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
                switch (hash) {
                    case 1151917883:
                    {
                        this.storage = ((global::evtedor.core.DataStorage) (value) );
                        return value;
                    }
                    
                    
                    case 1114002190:
                    {
                        this.defs = ((global::evtedor.core.DefStorage) (value) );
                        return value;
                    }
                    
                    
                    case 913209898:
                    {
                        this.mapQueries = ((global::evtedor.MapQueries) (value) );
                        return value;
                    }
                    
                    
                    case 1065315735:
                    {
                        this.allIds = value;
                        return value;
                    }
                    
                    
                    case 1666482932:
                    {
                        this.aliasIdsMap = value;
                        return value;
                    }
                    
                    
                    default:
                    {
                        return base.__hx_setField(field, hash, value, handleProperties);
                    }
                    
                }
            }


            /// <summary>
            /// Returns fields by hash, or a bound Closure for getEffectIds.
            /// </summary>
            public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
                switch (hash) {
                    case 1151917883:
                    {
                        return this.storage;
                    }
                    
                    
                    case 1114002190:
                    {
                        return this.defs;
                    }
                    
                    
                    case 913209898:
                    {
                        return this.mapQueries;
                    }
                    
                    
                    case 1065315735:
                    {
                        return this.allIds;
                    }
                    
                    
                    case 1666482932:
                    {
                        return this.aliasIdsMap;
                    }
                    
                    
                    case 1406611121:
                    {
                        return new global::haxe.lang.Closure(this, "getEffectIds", 1406611121);
                    }
                    
                    
                    default:
                    {
                        return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                    }
                    
                }
            }


            public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
                switch (hash) {
                    case 1065315735:
                    {
                        return global::haxe.lang.Runtime.toDouble(this.allIds);
                    }
                    
                    
                    case 1666482932:
                    {
                        return global::haxe.lang.Runtime.toDouble(this.aliasIdsMap);
                    }
                    
                    
                    default:
                    {
                        return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
                    }
                    
                }
            }


            /// <summary>
            /// Calls getEffectIds with the first dynamic argument converted to a string.
            /// </summary>
            public override object __hx_invokeField(string field, int hash, object[] dynargs) {
                switch (hash) {
                    case 1406611121:
                    {
                        return this.getEffectIds(global::haxe.lang.Runtime.toString(dynargs[0]));
                    }
                    
                    
                    default:
                    {
                        return base.__hx_invokeField(field, hash, dynargs);
                    }
                    
                }
            }


            /// <summary>
            /// Adds this class's five field names before the base class adds its own.
            /// </summary>
            public override void __hx_getFields(global::haxe.root.Array baseArr) {
                baseArr.push("storage");
                baseArr.push("defs");
                baseArr.push("mapQueries");
                baseArr.push("allIds");
                baseArr.push("aliasIdsMap");
                base.__hx_getFields(baseArr);
            }


        }
    }
