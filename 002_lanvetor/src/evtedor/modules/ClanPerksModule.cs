/*
 * Records which grade of each pack in each clan perk tree the player holds. Each entry is stored
 * as a grade index under self.clanPerksTrees[treeId][packId] and checked against the
 * "clanPerksTrees" definitions. addInitialTree walks a clan's tree data and calls addGrade once
 * for every grade up to each pack's level. addGrade first calls getGrade, so an unknown tree
 * throws before anything is written. isPackAvailable combines stored ownership with each pack's
 * prerequisite list, and resetAllTrees drops the whole stored branch. The __hx_* overrides give
 * the runtime's reflection access to the fields and methods by name hash.
 */
namespace evtedor.modules {
    public class ClanPerksModule : global::haxe.lang.HxObject {
        
        public ClanPerksModule(global::haxe.lang.EmptyObject empty) {
            unchecked {
            }
        }
        
        
        /// <summary>
        /// Stores the player data storage, the definitions and the perks module for later calls.
        /// Nothing is read from them at construction.
        /// </summary>
        public ClanPerksModule(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.perks.PerksModule perks) {
            unchecked {
                global::evtedor.modules.ClanPerksModule.__hx_ctor_evtedor_modules_ClanPerksModule(this, storage, defs, perks);
            }
        }
        
        
        protected static void __hx_ctor_evtedor_modules_ClanPerksModule(global::evtedor.modules.ClanPerksModule __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.perks.PerksModule perks) {
            unchecked {
                __hx_this.storage = storage;
                __hx_this.defs = defs;
                __hx_this.perks = perks;
            }
        }
        
        
        public global::evtedor.core.DataStorage storage;
        
        public global::evtedor.core.DefStorage defs;
        
        public global::evtedor.modules.perks.PerksModule perks;
        
        /// <summary>
        /// Returns true when the pack is already stored for the tree. Otherwise, when
        /// checkPrefPacks is null or true, it returns true only if every pack in the def's
        /// prefPackIds is itself stored. Example: pack C lists [A, B]; with A stored and B not, C
        /// is unavailable.
        /// </summary>
        public virtual bool isPackAvailable(string treeId, string packId, object checkPrefPacks) {
            unchecked {
                // The tree must exist in the definitions, otherwise this throws, even when the
                // answer could come from storage alone.
                object treeDef = this.defs._get(new global::haxe.root.Array(new object[]{"clanPerksTrees", ((object) (treeId) )}));
                if ((treeDef == null)) {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ClanPerksModule.hx:14: characters 20-59)");
                }
                
                object pack = global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(treeDef, "packs", 1028269946, true), packId);
                object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                object trees = self != null ? global::haxe.lang.Runtime.getField(self, "clanPerksTrees", 1311026886, true) : null;
                object tree = trees != null ? global::haxe.root.Reflect.field(trees, treeId) : null;
                // Ownership is checked before prerequisites, so a stored pack always counts as
                // available.
                if (((tree != null ? global::haxe.root.Reflect.field(tree, packId) : null) != null)) {
                    return true;
                }
                
                // A null checkPrefPacks behaves like true. The recursive calls pass false, so a
                // prerequisite counts only if it is stored itself, and its own prerequisites are
                // not followed.
                if (((checkPrefPacks == null) || global::haxe.lang.Runtime.toBool(((object) (checkPrefPacks) )))) {
                    int _g = 0;
                    global::haxe.root.Array _g1 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(pack, "prefPackIds", 348147260, true)) );
                    while (( _g < _g1.length )) {
                        string prefPackId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
                        _g++;
                        if ((!(this.isPackAvailable(treeId, prefPackId, ((object) (false) )))) ) {
                            return false;
                        }
                        
                    }
                    
                    // A pack whose prefPackIds list is empty is available as soon as prerequisites
                    // are being checked.
                    return true;
                }
                
                // Reached only when checkPrefPacks is false and the pack is not stored.
                return false;
            }
        }
        
        
        /// <summary>
        /// Looks up grade number gradeIndex in the pack's "grades" list in the definitions. An
        /// unknown tree throws; the pack and index come straight from the defs without further
        /// checks.
        /// </summary>
        public virtual object getGrade(string treeId, string packId, int gradeIndex) {
            unchecked {
                object treeDef = this.defs._get(new global::haxe.root.Array(new object[]{"clanPerksTrees", ((object) (treeId) )}));
                if ((treeDef == null)) {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ClanPerksModule.hx:34: characters 20-59)");
                }
                
                object pack = global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(treeDef, "packs", 1028269946, true), packId);
                object _hx_local_0 = global::haxe.lang.Runtime.getField(pack, "grades", 316291004, true);
                return ((global::haxe.root.Array) (_hx_local_0)).__get(gradeIndex);
            }
        }
        
        
        /// <summary>
        /// getGrade is called only for its checks, such as the missing-tree throw. The stored value
        /// is then overwritten with gradeIndex, so the last call wins, even with a lower index than
        /// before.
        /// </summary>
        public virtual void addGrade(string treeId, string packId, int gradeIndex) {
            unchecked {
                this.getGrade(treeId, packId, gradeIndex);
                this.storage._set(new global::haxe.root.Array(new object[]{"self", "clanPerksTrees", ((object) (treeId) ), ((object) (packId) )}), ((object) (gradeIndex) ));
            }
        }
        
        
        /// <summary>
        /// For each tree and pack in the clan data, grades 0 through the given grade are added in
        /// ascending order. The final stored value is therefore the given grade. Example: a pack at
        /// grade 2 produces addGrade calls for 0, 1 and 2 and ends stored as 2.
        /// </summary>
        public virtual void addInitialTree(object clanPerksTrees) {
            unchecked {
                int _g = 0;
                global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(clanPerksTrees);
                while (( _g < _g1.length )) {
                    string treeId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
                    _g++;
                    object perks = ((object) (global::haxe.root.Reflect.field(clanPerksTrees, treeId)) );
                    {
                        int _g2 = 0;
                        global::haxe.root.Array _g3 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(perks);
                        while (( _g2 < _g3.length )) {
                            string packId = global::haxe.lang.Runtime.toString(_g3.__get(_g2));
                            _g2++;
                            object grade = global::haxe.root.Reflect.field(perks, packId);
                            {
                                int _g4 = 0;
                                // The grade is a dynamic value. It is incremented through
                                // Runtime.plus and converted to int to form the exclusive loop
                                // bound, so grade 0 still adds one grade.
                                int _g5 = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.plus(grade, ((object) (1) )));
                                while (( _g4 < _g5 )) {
                                    int g = _g4++;
                                    this.addGrade(treeId, packId, g);
                                }
                                
                            }
                            
                        }
                        
                    }
                    
                }
                
            }
        }
        
        
        /// <summary>
        /// Deletes the whole self.clanPerksTrees branch. When the branch or self is absent it
        /// returns without touching storage.
        /// </summary>
        public virtual void resetAllTrees() {
            unchecked {
                object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                if (( (self != null ? global::haxe.lang.Runtime.getField(self, "clanPerksTrees", 1311026886, true) : null) == null )) {
                    return;
                }
                
                this.storage._delete(new global::haxe.root.Array(new object[]{"self", "clanPerksTrees"}));
            }
        }
        
        
        /// <summary>
        /// Dynamic writes set perks, defs or storage by name hash. Other hashes go to HxObject.
        /// </summary>
        public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
            unchecked {
                switch (hash) {
                    case 1073374149:
                    {
                        this.perks = ((global::evtedor.modules.perks.PerksModule) (value) );
                        return value;
                    }
                    
                    
                    case 1114002190:
                    {
                        this.defs = ((global::evtedor.core.DefStorage) (value) );
                        return value;
                    }
                    
                    
                    case 1151917883:
                    {
                        this.storage = ((global::evtedor.core.DataStorage) (value) );
                        return value;
                    }
                    
                    
                    default:
                    {
                        return base.__hx_setField(@field, hash, value, handleProperties);
                    }
                    
                }
            }
        }
        
        
        /// <summary>
        /// Dynamic reads return the three stored references, or a Closure bound to this instance
        /// for each public method.
        /// </summary>
        public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            unchecked {
                switch (hash) {
                    case 1073374149:
                    {
                        return this.perks;
                    }
                    
                    
                    case 1114002190:
                    {
                        return this.defs;
                    }
                    
                    
                    case 1151917883:
                    {
                        return this.storage;
                    }
                    
                    
                    case 1067795811:
                    {
                        return new global::haxe.lang.Closure(this, "resetAllTrees", 1067795811);
                    }
                    
                    
                    case 1056927585:
                    {
                        return new global::haxe.lang.Closure(this, "addInitialTree", 1056927585);
                    }
                    
                    
                    case 323431158:
                    {
                        return new global::haxe.lang.Closure(this, "addGrade", 323431158);
                    }
                    
                    
                    case 2042696801:
                    {
                        return new global::haxe.lang.Closure(this, "getGrade", 2042696801);
                    }
                    
                    
                    case 322603366:
                    {
                        return new global::haxe.lang.Closure(this, "isPackAvailable", 322603366);
                    }
                    
                    
                    default:
                    {
                        return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
                    }
                    
                }
            }
        }
        
        
        /// <summary>
        /// Dynamic calls convert dynargs to the declared parameter types. isPackAvailable receives
        /// its third argument unconverted, so null keeps its prerequisite-checking meaning.
        /// </summary>
        public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
            unchecked {
                switch (hash) {
                    case 1067795811:
                    {
                        this.resetAllTrees();
                        break;
                    }
                    
                    
                    case 1056927585:
                    {
                        this.addInitialTree(dynargs[0]);
                        break;
                    }
                    
                    
                    case 323431158:
                    {
                        this.addGrade(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), ((int) (global::haxe.lang.Runtime.toInt(dynargs[2])) ));
                        break;
                    }
                    
                    
                    case 2042696801:
                    {
                        return this.getGrade(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), ((int) (global::haxe.lang.Runtime.toInt(dynargs[2])) ));
                    }
                    
                    
                    case 322603366:
                    {
                        return this.isPackAvailable(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), dynargs[2]);
                    }
                    
                    
                    default:
                    {
                        return base.__hx_invokeField(@field, hash, dynargs);
                    }
                    
                }
                return default(object);
            }
        }
        
        
        /// <summary>
        /// Reports the three data fields, then appends whatever the base class lists.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr) {
            unchecked {
                baseArr.push("perks");
                baseArr.push("defs");
                baseArr.push("storage");
                base.__hx_getFields(baseArr);
            }
        }
        
    }
}
