/*
 * Battle offer restriction that passes when at least one squad's training ground can be upgraded.
 * For each squad in storage it takes trainingGroundLevel and looks up that index in the
 * mapItems.trainingGround levels definition. The squad counts when that entry has an upgrade whose
 * restriction is absent or met according to RestrictionsModule.areRestrictionsMet. The
 * ProcessResult argument is not used, and the __hx_ overrides expose the fields and passes to
 * dynamic access.
 */
using System;
using evtedor.core;
using evtedor.battle;
using System.Runtime.CompilerServices;
using IDynamicInterface = haxe.lang.IHxObject;
using global::haxe.root;

namespace evtedor.modules.battleoffers.restrictions
{
    public  class TraininggroundUpgradeAvailableRestriction : global::haxe.lang.HxObject, BattleOfferRestrictionChecker
    {
        
        /// <summary>
        /// Player data, read for self.squads.
        /// </summary>
        public global::evtedor.core.DataStorage storage;
        
        /// <summary>
        /// Definitions, read for the trainingGround levels.
        /// </summary>
        public global::evtedor.core.DefStorage defs;
        
        /// <summary>
        /// Evaluates the upgrade restriction objects from the definitions.
        /// </summary>
        public global::evtedor.modules.RestrictionsModule restrictionsModule;
        
        /// <summary>
        /// Leaves all three fields null.
        /// </summary>
        public TraininggroundUpgradeAvailableRestriction(global::haxe.lang.EmptyObject empty)
        {
        }
        
        public TraininggroundUpgradeAvailableRestriction(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RestrictionsModule restrictionsModule)
        {
            global::evtedor.modules.battleoffers.restrictions.TraininggroundUpgradeAvailableRestriction.__hx_ctor_evtedor_modules_battleoffers_restrictions_TraininggroundUpgradeAvailableRestriction(this, storage, defs, restrictionsModule);
        }
        
        protected static void __hx_ctor_evtedor_modules_battleoffers_restrictions_TraininggroundUpgradeAvailableRestriction(global::evtedor.modules.battleoffers.restrictions.TraininggroundUpgradeAvailableRestriction __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RestrictionsModule restrictionsModule)
        {
            unchecked 
            {
                __hx_this.storage = storage;
                __hx_this.defs = defs;
                __hx_this.restrictionsModule = restrictionsModule;
            }
        }
        
        /// <summary>
        /// Returns true at the first qualifying squad, and false when none qualifies, including
        /// when the squads object has no keys. For example, take squads at levels 1 and 0, where
        /// levels[1] has no upgrade and levels[0] has an upgrade without a restriction: the first
        /// squad is skipped and the second makes it return true.
        /// </summary>
        public virtual   bool passes(global::evtedor.battle.ProcessResult r)
        {
            unchecked 
            {
                // The trainingGround definition must exist; its levels array is read once, before
                // the loop.
                object defTrLvls = this.defs._get(new global::haxe.root.Array(new object[]{((string) ("mapItems") ), ((string) ("trainingGround") )}));
                if (( defTrLvls == null )) 
                {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/battleoffers/restrictions/TraininggroundUpgradeAvailableRestriction.hx:12: characters 27-82)");
                }
                global::haxe.root.Array defTrLvls_levels = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(defTrLvls, "levels", 609205871, true)) );
                object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                object squads = ( ( self != null ) ? global::haxe.lang.Runtime.getField(self, "squads", 1492251769, true) : null );
                // A missing self or squads object throws, whereas an empty squads object simply
                // yields false.
                if (( squads == null )) 
                {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/battleoffers/restrictions/TraininggroundUpgradeAvailableRestriction.hx:14: characters 22-53)");
                }
                {
                    int _g = 0;
                    global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (squads) ));
                    while (( _g < _g1.length )) 
                    {
                        // Squads are visited in orderedKeys order, and the method stops at the
                        // first squad that qualifies.
                        object squad = global::haxe.root.Reflect.field(squads, global::haxe.lang.Runtime.toString(_g1.__get(_g)));
                        _g++;
                        // trainingGroundLevel is read as a float and truncated to an int, then
                        // used directly as the index into the levels array.
                        int trainingGround = ((int) (global::haxe.lang.Runtime.getField_f(squad, "trainingGroundLevel", 1854885251, true)) );
                        object upgrade = global::haxe.lang.Runtime.getField(defTrLvls_levels.__get(trainingGround), "upgrade", 1664201884, true);
                        // flag stays false for a level with no upgrade entry, while an upgrade
                        // with no restriction counts as available.
                        bool flag = false;
                        if (( upgrade != null )) 
                        {
                            object upgradeRestriction = global::haxe.lang.Runtime.getField(upgrade, "restriction", 996864012, true);
                            if (( upgradeRestriction != null )) 
                            {
                                // Restrictions are evaluated per squad, so squads at the same
                                // level repeat the same check.
                                flag = this.restrictionsModule.areRestrictionsMet(((object) (upgradeRestriction) ));
                            }
                            else 
                            {
                                flag = true;
                            }
                        }
                        if (flag) 
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        
        /// <summary>
        /// Sets restrictionsModule, defs or storage when the hash matches its name; other hashes go
        /// to the base class.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            unchecked 
            {
                switch (hash)
                {
                    case 45902579:
                    {
                        this.restrictionsModule = ((global::evtedor.modules.RestrictionsModule) (value) );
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
                        return base.__hx_setField(field, hash, value, handleProperties);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns a field value, or a new Closure for passes created on every call; other hashes
        /// go to the base class.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            unchecked 
            {
                switch (hash)
                {
                    case 45902579:
                    {
                        return this.restrictionsModule;
                    }
                    
                    case 1114002190:
                    {
                        return this.defs;
                    }
                    
                    case 1151917883:
                    {
                        return this.storage;
                    }
                    
                    case 1848759167:
                    {
                        return new global::haxe.lang.Closure(this, "passes", 1848759167);
                    }
                    
                    default:
                    {
                        return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                    }
                }
            }
        }
        
        /// <summary>
        /// Routes a dynamic call of passes, with dynargs[0] cast to ProcessResult; anything else
        /// goes to the base class.
        /// </summary>
        public override object __hx_invokeField(string field, int hash, object[] dynargs)
        {
            unchecked 
            {
                if (( hash == 1848759167 )) 
                {
                    return this.passes(((global::evtedor.battle.ProcessResult) (dynargs[0]) ));
                }
                return base.__hx_invokeField(field, hash, dynargs);
            }
        }
        
        /// <summary>
        /// Lists the three field names, then lets the base class add its own.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr)
        {
            baseArr.push("restrictionsModule");
            baseArr.push("defs");
            baseArr.push("storage");
            base.__hx_getFields(baseArr);
        }
    }
}
