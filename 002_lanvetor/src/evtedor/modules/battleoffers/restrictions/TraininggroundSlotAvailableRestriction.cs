/*
 * Battle offer restriction that passes while the current headquarters level allows more training
 * grounds than the player has squads. passes reads the headquarters level from storage and picks
 * that level's entry in the headquarters definition. It then compares that entry's
 * mapItemsAmount.trainingGround count with the number of keys in self.squads; the ProcessResult
 * argument is not used. The __hx_ overrides expose the two fields and passes to dynamic access by
 * name hash.
 */
using System;
using evtedor.core;
using evtedor.battle;
using System.Runtime.CompilerServices;
using IDynamicInterface = haxe.lang.IHxObject;
using global::haxe.root;

namespace evtedor.modules.battleoffers.restrictions
{
    public  class TraininggroundSlotAvailableRestriction : global::haxe.lang.HxObject, BattleOfferRestrictionChecker
    {
        
        /// <summary>
        /// Player data, read for self.levels and self.squads.
        /// </summary>
        public global::evtedor.core.DataStorage storage;
        
        /// <summary>
        /// Definitions, read for mapItems.headquarters.
        /// </summary>
        public global::evtedor.core.DefStorage defs;
        
        /// <summary>
        /// Leaves storage and defs null.
        /// </summary>
        public TraininggroundSlotAvailableRestriction(global::haxe.lang.EmptyObject empty)
        {
        }
        
        public TraininggroundSlotAvailableRestriction(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs)
        {
            global::evtedor.modules.battleoffers.restrictions.TraininggroundSlotAvailableRestriction.__hx_ctor_evtedor_modules_battleoffers_restrictions_TraininggroundSlotAvailableRestriction(this, storage, defs);
        }
        
        protected static void __hx_ctor_evtedor_modules_battleoffers_restrictions_TraininggroundSlotAvailableRestriction(global::evtedor.modules.battleoffers.restrictions.TraininggroundSlotAvailableRestriction __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs)
        {
            unchecked 
            {
                __hx_this.storage = storage;
                __hx_this.defs = defs;
            }
        }
        
        /// <summary>
        /// Returns true only when the headquarters level's trainingGround amount is strictly
        /// greater than the squad count: with an amount of 3, two squads pass and three fail. A
        /// level without a trainingGround amount fails, and a missing headquarters level,
        /// headquarters definition or squads object throws.
        /// </summary>
        public virtual   bool passes(global::evtedor.battle.ProcessResult r)
        {
            unchecked 
            {
                object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                object levels = ( ( self != null ) ? global::haxe.lang.Runtime.getField(self, "levels", 609205871, true) : null );
                // headquarters is read with Reflect.field, and a null self or levels also gives
                // null, which throws below.
                object hqLevel = ( ( levels != null ) ? global::haxe.root.Reflect.field(levels, "headquarters") : null );
                if (( hqLevel == null )) 
                {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/battleoffers/restrictions/TraininggroundSlotAvailableRestriction.hx:14: characters 23-82)");
                }
                // trGrLvl holds the headquarters level and indexes the definition's levels array
                // directly, so level 2 reads levels[2].
                int trGrLvl = global::haxe.lang.Runtime.toInt(hqLevel);
                object hqDef = this.defs._get(new global::haxe.root.Array(new object[]{((string) ("mapItems") ), ((string) ("headquarters") )}));
                if (( hqDef == null )) 
                {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/battleoffers/restrictions/TraininggroundSlotAvailableRestriction.hx:15: characters 21-74)");
                }
                // The definition goes through CastTools.to_HeadquartersDef before its levels array
                // is read; tr_amount is that level's mapItemsAmount object.
                object tr_amount = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::evtedor.CastTools.to_HeadquartersDef(((object) (hqDef) )), "levels", 609205871, true)) ).__get(trGrLvl), "mapItemsAmount", 1109118140, true);
                object selfForSquads = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                object squads = ( ( selfForSquads != null ) ? global::haxe.lang.Runtime.getField(selfForSquads, "squads", 1492251769, true) : null );
                if (( squads == null )) 
                {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/battleoffers/restrictions/TraininggroundSlotAvailableRestriction.hx:17: characters 22-53)");
                }
                // hasField separates an absent trainingGround entry, which fails, from a present
                // entry, whose value is read as an int.
                if (global::haxe.root.Reflect.hasField(tr_amount, "trainingGround")) 
                {
                    // orderedKeys lists the squads object's keys, so each stored squad counts
                    // once.
                    return global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(tr_amount, "trainingGround")) > global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (squads) )).length;
                }
                else 
                {
                    return false;
                }
            }
        }
        
        /// <summary>
        /// Sets defs or storage when the hash matches its name; other hashes go to the base class.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            unchecked 
            {
                switch (hash)
                {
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
        /// Returns a field value or a new Closure for passes; other hashes go to the base class.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            unchecked 
            {
                switch (hash)
                {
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
        /// Dynamic call of passes, with dynargs[0] cast to ProcessResult.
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
        /// Adds this class's field names before the base class adds its own.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr)
        {
            baseArr.push("defs");
            baseArr.push("storage");
            base.__hx_getFields(baseArr);
        }
    }
}
