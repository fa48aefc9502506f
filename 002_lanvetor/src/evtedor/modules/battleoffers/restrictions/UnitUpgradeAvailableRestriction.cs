/*
 * Battle offer restriction that passes when some unit can start an upgrade now. passes fails at
 * once if storage has no trainingCamp level, then fails if any owned unit is in the "upgrade"
 * state. Finally it scans the units definitions: a unit counts when it is not hidden and its own
 * restriction is absent or met. The entry for the player's current level of that unit must also
 * have an upgrade whose restriction is absent or met. RestrictionsModule.areRestrictionsMet
 * evaluates each restriction, and the ProcessResult argument is not used.
 */
using System;
using evtedor.core;
using evtedor.battle;
using System.Runtime.CompilerServices;
using IDynamicInterface = haxe.lang.IHxObject;
using global::haxe.root;

namespace evtedor.modules.battleoffers.restrictions
{
    public  class UnitUpgradeAvailableRestriction : global::haxe.lang.HxObject, BattleOfferRestrictionChecker
    {
        
        /// <summary>
        /// Player data, read for self.levels and self.units.
        /// </summary>
        public global::evtedor.core.DataStorage storage;
        
        /// <summary>
        /// Definitions, read for the units table.
        /// </summary>
        public global::evtedor.core.DefStorage defs;
        
        /// <summary>
        /// Evaluates the unit and upgrade restriction objects.
        /// </summary>
        public global::evtedor.modules.RestrictionsModule restrictionsModule;
        
        /// <summary>
        /// Leaves all three fields null.
        /// </summary>
        public UnitUpgradeAvailableRestriction(global::haxe.lang.EmptyObject empty)
        {
        }
        
        public UnitUpgradeAvailableRestriction(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RestrictionsModule restrictionsModule)
        {
            global::evtedor.modules.battleoffers.restrictions.UnitUpgradeAvailableRestriction.__hx_ctor_evtedor_modules_battleoffers_restrictions_UnitUpgradeAvailableRestriction(this, storage, defs, restrictionsModule);
        }
        
        protected static void __hx_ctor_evtedor_modules_battleoffers_restrictions_UnitUpgradeAvailableRestriction(global::evtedor.modules.battleoffers.restrictions.UnitUpgradeAvailableRestriction __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RestrictionsModule restrictionsModule)
        {
            unchecked 
            {
                __hx_this.storage = storage;
                __hx_this.defs = defs;
                __hx_this.restrictionsModule = restrictionsModule;
            }
        }
        
        /// <summary>
        /// The checks run in a fixed order: trainingCamp presence, then no unit already upgrading,
        /// then any upgradable unit. For example, with a trainingCamp level, no unit in state
        /// "upgrade", and a visible unit the player lacks whose levels[0] has an upgrade without a
        /// restriction, the result is true.
        /// </summary>
        public virtual   bool passes(global::evtedor.battle.ProcessResult r)
        {
            unchecked 
            {
                // _gthis is another reference to this, used in the later loop.
                global::evtedor.modules.battleoffers.restrictions.UnitUpgradeAvailableRestriction _gthis = this;
                object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                object levels = ( ( self != null ) ? global::haxe.lang.Runtime.getField(self, "levels", 609205871, true) : null );
                // A missing levels object throws, but a present one without trainingCamp returns
                // false before units are read.
                if (( levels == null )) 
                {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/battleoffers/restrictions/UnitUpgradeAvailableRestriction.hx:11: characters 22-53)");
                }
                // Only the presence of the trainingCamp field is checked, not its value.
                if ( ! ( global::haxe.root.Reflect.hasField(levels, "trainingCamp") )) 
                {
                    return false;
                }
                object selfForUnits = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                object units = ( ( selfForUnits != null ) ? global::haxe.lang.Runtime.getField(selfForUnits, "units", 652700015, true) : null );
                if (( units == null )) 
                {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/battleoffers/restrictions/UnitUpgradeAvailableRestriction.hx:15: characters 21-51)");
                }
                {
                    // A single unit with stateId "upgrade" is enough to fail, whatever the other
                    // units hold.
                    int _g = 0;
                    global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (units) ));
                    while (( _g < _g1.length )) 
                    {
                        object k = _g1.__get(_g);
                        _g++;
                        if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(units, global::haxe.lang.Runtime.toString(k)), "stateId", 912399436, true)) == "upgrade") 
                        {
                            return false;
                        }
                    }
                }
                // Each key of this units definition is also used below to look up the player's
                // state in self.units.
                object units_def = this.defs._get(new global::haxe.root.Array(new object[]{((string) ("units") )}));
                {
                    int _g2 = 0;
                    global::haxe.root.Array _g11 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (units_def) ));
                    while (( _g2 < _g11.length )) 
                    {
                        string unitKey = global::haxe.lang.Runtime.toString(_g11.__get(_g2));
                        _g2++;
                        object unit = global::haxe.root.Reflect.field(units_def, unitKey);
                        object hidden = global::haxe.lang.Runtime.getField(unit, "hidden", 1284898666, true);
                        // hidden skips a unit only when it is present and truthy; an absent or
                        // false hidden keeps the unit.
                        if (( ( hidden != null ) && global::haxe.lang.Runtime.toBool(hidden) )) 
                        {
                            continue;
                        }
                        // flag starts true, so a unit without a restriction is eligible.
                        bool flag = true;
                        object restriction = global::haxe.lang.Runtime.getField(unit, "restriction", 996864012, true);
                        if (( restriction != null )) 
                        {
                            flag = _gthis.restrictionsModule.areRestrictionsMet(((object) (restriction) ));
                        }
                        if ( ! ( flag )) 
                        {
                            continue;
                        }
                        // A unit the player does not have yet has no state and is treated as level
                        // 0, so levels[0] is read.
                        object unitState = global::haxe.root.Reflect.field(units, unitKey);
                        bool flag1 = false;
                        // The stored level is read as a float and truncated to an int before it
                        // indexes the definition's levels array.
                        int unitLevel = ( ( unitState == null ) ? 0 : ((int) (global::haxe.lang.Runtime.getField_f(unitState, "level", 1919096196, true)) ) );
                        object upgradeDef = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(unit, "levels", 609205871, true)) ).__get(unitLevel), "upgrade", 1664201884, true);
                        // flag1 becomes true only if the level has an upgrade entry, then narrows
                        // to the result of its restriction when one exists.
                        if (( upgradeDef != null )) 
                        {
                            flag1 = true;
                            object upgradeRestriction = global::haxe.lang.Runtime.getField(upgradeDef, "restriction", 996864012, true);
                            if (( upgradeRestriction != null )) 
                            {
                                flag1 = _gthis.restrictionsModule.areRestrictionsMet(((object) (upgradeRestriction) ));
                            }
                        }
                        // Returns at the first eligible unit; falling out of the loop means no
                        // unit qualifies.
                        if (flag1) 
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
        /// Returns a field value, or a new Closure for passes on each call; other hashes go to the
        /// base class.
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
