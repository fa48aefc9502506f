    /*
     * Supplies the perk value that comes from the owner's clan perk trees. The clanPerkTrees
     * object maps each tree id to an object of pack ids and their grades. Each pack's def is found
     * under clanPerksTrees[treeId].packs in defs. A pack contributes when its perkEffectId
     * resolves, through PerkIdProvider, to a list containing the requested effect id.
     * getSourceValueMap reports the sum under the source name "Clan". The __hx_* overrides expose
     * defs and clanPerkTrees to the runtime's dynamic access.
     */
    using System;

    namespace evtedor.modules.perks {
        public class ClanPerksProvider : global::evtedor.modules.perks.PerkProviderBase, global::haxe.lang.IHxObject, global::evtedor.modules.perks.IPerksProvider {
            public global::evtedor.core.DefStorage defs;

            public object clanPerkTrees;

            public    ClanPerksProvider(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
            }


            /// <summary>
            /// The base class is built with the empty marker, and the static initializer below sets
            /// the fields and then runs the base setup.
            /// </summary>
            public   ClanPerksProvider(global::evtedor.core.DefStorage defs, object clanPerkTrees, global::evtedor.modules.perks.PerkIdProvider idsProvider) : base(global::haxe.lang.EmptyObject.EMPTY) {
                global::evtedor.modules.perks.ClanPerksProvider.__hx_ctor_evtedor_modules_perks_ClanPerksProvider(this, defs, clanPerkTrees, idsProvider);
            }

            protected static void __hx_ctor_evtedor_modules_perks_ClanPerksProvider(global::evtedor.modules.perks.ClanPerksProvider __hx_this, global::evtedor.core.DefStorage defs, object clanPerkTrees, global::evtedor.modules.perks.PerkIdProvider idsProvider) {
                __hx_this.defs = defs;
                __hx_this.clanPerkTrees = clanPerkTrees;
                __hx_this.idsProvider = idsProvider;
                __hx_this.defs = defs;
                __hx_this.clanPerkTrees = clanPerkTrees;
                __hx_this.idsProvider = idsProvider;
                global::evtedor.modules.perks.PerkProviderBase.__hx_ctor_evtedor_modules_perks_PerkProviderBase(__hx_this, idsProvider);
            }


            /// <summary>
            /// Returns 0 when the owner has no clan perk trees.
            /// </summary>
            public override double getValue(string effectId) {
                double result = ((double) (0) );
                if (( this.clanPerkTrees == null )) {
                    return result;
                }
                
                object _g = this.clanPerkTrees;
                if (( _g == null )) {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/perks/ClanPerksProvider.hx:24: characters 35-55)");
                }
                
                int _g1 = 0;
                global::haxe.root.Array _g2 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(_g);
                while (( _g1 < _g2.length )) {
                    string pk = global::haxe.lang.Runtime.toString(_g2.__get(_g1));
                    _g1++;
                    object val = global::haxe.root.Reflect.field(_g, pk);
                    // Every tree id in the player's data must have a def. A missing tree throws.
                    object pt = this.defs._get(new global::haxe.root.Array(new object[]{"clanPerksTrees", pk}));
                    if (( pt == null )) {
                        throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/perks/ClanPerksProvider.hx:27: characters 27-70)");
                    }
                    
                    int _g3 = 0;
                    // Reads the stored value of each pack as its grade.
                    global::haxe.root.Array _g4 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(val);
                    while (( _g3 < _g4.length )) {
                        string pcid = global::haxe.lang.Runtime.toString(_g4.__get(_g3));
                        _g3++;
                        object pc = global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(pt, "packs", 1028269946, true), pcid);
                        // A matching pack adds gradeIncValue * (grade + 1). For example, grade 2
                        // with gradeIncValue 1.5 adds 4.5. Grade 0 still adds one step.
                        if (( this.idsProvider.getEffectIds(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(pc, "perkEffectId", 358508506, true))).indexOf(effectId, default(object)) >= 0 )) {
                            result = ( result + ( global::haxe.lang.Runtime.getField_f(pc, "gradeIncValue", 170093994, true) * global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.plus(global::haxe.root.Reflect.field(val, pcid), 1)) ) );
                        }
                        
                    }
                    
                }
                
                return result;
            }


            /// <summary>
            /// Returns an object of the form {Clan: value}.
            /// </summary>
            public override object getSourceValueMap(string effectId) {
                object result = new global::haxe.lang.DynamicObject(new int[0], new object[]{}, new int[0], new double[0]);
                global::haxe.root.Reflect.setField(result, "Clan", this.getValue(effectId));
                return result;
            }


            /// <summary>
            /// Handles the runtime's numeric-setter path for clanPerkTrees. It stores the number in
            /// the object field.
            /// </summary>
            public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
                switch (hash) {
                    case 484395729:
                    {
                        this.clanPerkTrees = value;
                        return value;
                    }
                    
                    
                    default:
                    {
                        return base.__hx_setField_f(field, hash, value, handleProperties);
                    }
                    
                }
            }


            /// <summary>
            /// Sets defs or clanPerkTrees by name hash. Other hashes go to the base class.
            /// </summary>
            public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
                switch (hash) {
                    case 1114002190:
                    {
                        this.defs = ((global::evtedor.core.DefStorage) (value) );
                        return value;
                    }
                    
                    
                    case 484395729:
                    {
                        this.clanPerkTrees = value;
                        return value;
                    }
                    
                    
                    default:
                    {
                        return base.__hx_setField(field, hash, value, handleProperties);
                    }
                    
                }
            }


            /// <summary>
            /// Returns the fields by hash, or a bound Closure for the two perk methods.
            /// </summary>
            public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
                switch (hash) {
                    case 1114002190:
                    {
                        return this.defs;
                    }
                    
                    
                    case 484395729:
                    {
                        return this.clanPerkTrees;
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


            public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
                switch (hash) {
                    case 484395729:
                    {
                        return global::haxe.lang.Runtime.toDouble(this.clanPerkTrees);
                    }
                    
                    
                    default:
                    {
                        return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
                    }
                    
                }
            }


            /// <summary>
            /// Adds this class's two field names before the base class adds its own.
            /// </summary>
            public override void __hx_getFields(global::haxe.root.Array baseArr) {
                baseArr.push("clanPerkTrees");
                baseArr.push("defs");
                base.__hx_getFields(baseArr);
            }


        }
    }
