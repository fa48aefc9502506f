/*
 * Keeps the player's battle reports in storage under self.battleReports, a dynamic object keyed by
 * index strings "0", "1" and so on, and caps them on insert at
 * commonVariables.maxBattleReportsCount from defs. addReport trims the newest-first list from
 * getReports from its end until it is below the limit. It then asks getNewIndex for the lowest
 * free key, writes that key into the report's id and stores the report. removeReports and
 * markReportsAsViewed act on reports whose type is in a given list, and checkBattleReportCells
 * deletes reports whose target map no longer resolves.
 */
using System;
using evtedor.core;
using evtedor.battle;
using System.Runtime.CompilerServices;
using IDynamicInterface = haxe.lang.IHxObject;
using global::haxe.root;

namespace evtedor.modules
{
    public  class BattleReportsModule : global::haxe.lang.HxObject
    {
        
        /// <summary>
        /// Player data: every method reads from storage.data.self and writes only through _set and
        /// _delete with a path array.
        /// </summary>
        public global::evtedor.core.DataStorage storage;
        
        /// <summary>
        /// Definitions, only read here, for the report limit used by getNewIndex and addReport.
        /// </summary>
        public global::evtedor.core.DefStorage defs;
        
        /// <summary>
        /// Used only by checkBattleReportCells, to test whether a report's target map still has a
        /// cell.
        /// </summary>
        public global::evtedor.modules.GlobalMapModule globalMap;
        
        /// <summary>
        /// Leaves all three fields null; the other constructor is the one that wires the
        /// dependencies.
        /// </summary>
        public BattleReportsModule(global::haxe.lang.EmptyObject empty)
        {
        }
        
        public BattleReportsModule(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.GlobalMapModule globalMap)
        {
            global::evtedor.modules.BattleReportsModule.__hx_ctor_evtedor_modules_BattleReportsModule(this, storage, defs, globalMap);
        }
        
        protected static void __hx_ctor_evtedor_modules_BattleReportsModule(global::evtedor.modules.BattleReportsModule __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.GlobalMapModule globalMap)
        {
            unchecked 
            {
                __hx_this.storage = storage;
                __hx_this.defs = defs;
                __hx_this.globalMap = globalMap;
            }
        }
        
        /// <summary>
        /// Returns the lowest integer i in 0..limit-1 that has no field named by i's decimal
        /// string; for example, keys "0", "1" and "3" with a limit of 5 give 2. Throws when every
        /// slot in that range is taken or when the limit is zero or less, so callers must free a
        /// slot first, as addReport does.
        /// </summary>
        public virtual   int getNewIndex()
        {
            unchecked 
            {
                // A missing self or battleReports object ends up null and throws below, so storage
                // must already hold a battleReports object, even an empty one.
                object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                object battleReports = ( ( self != null ) ? global::haxe.lang.Runtime.getField(self, "battleReports", 755030759, true) : null );
                if (( battleReports == null )) 
                {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/BattleReportsModule.hx:110: characters 29-67)");
                }
                // Keys at or above this limit are never returned, even when they are free.
                int battleReportsMaxCount = global::haxe.lang.Runtime.toInt(this.defs._get(new global::haxe.root.Array(new object[]{((string) ("commonVariables") ), ((string) ("maxBattleReportsCount") )})));
                int index = 0;
                while (( index < battleReportsMaxCount )) 
                {
                    int i = index++;
                    if ( ! ( global::haxe.root.Reflect.hasField(battleReports, global::haxe.root.Std.@string(((object) (i) ))) )) 
                    {
                        return i;
                    }
                }
                throw global::haxe.lang.HaxeException.wrap("cant find new battle report index");
            }
        }
        
        /// <summary>
        /// Returns all stored report objects ordered by the comparator below: larger time first,
        /// and on equal time larger id first. For times 5, 9 and 9 with ids 0, 2 and 1, the result
        /// is id 2, id 1, id 0, so the last element is the oldest report.
        /// </summary>
        public virtual   global::haxe.root.Array getReports()
        {
            unchecked 
            {
                object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                object battleReports = ( ( self != null ) ? global::haxe.lang.Runtime.getField(self, "battleReports", 755030759, true) : null );
                if (( battleReports == null )) 
                {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/BattleReportsModule.hx:120: characters 23-61)");
                }
                global::haxe.root.Array reports = new global::haxe.root.Array(new object[]{});
                {
                    int _g = 0;
                    // Values are collected in whatever order Reflect.fields yields; only the sort
                    // below fixes the order.
                    global::haxe.root.Array _g1 = global::haxe.root.Reflect.fields(battleReports);
                    while (( _g < _g1.length )) 
                    {
                        string fieldName = global::haxe.lang.Runtime.toString(_g1.__get(_g));
                        _g++;
                        reports.push(global::haxe.root.Reflect.field(battleReports, fieldName));
                    }
                }
                // The comparator holds no state, so one instance is cached in the static
                // __hx_current and reused by every call.
                global::evtedor.modules.BattleReportsModule_getReports_122__Fun compare;
                if (( global::evtedor.modules.BattleReportsModule_getReports_122__Fun.__hx_current != null )) 
                {
                    compare = global::evtedor.modules.BattleReportsModule_getReports_122__Fun.__hx_current;
                }
                else 
                {
                    compare = new global::evtedor.modules.BattleReportsModule_getReports_122__Fun();
                    global::evtedor.modules.BattleReportsModule_getReports_122__Fun.__hx_current = compare;
                }
                reports.sort(compare);
                return reports;
            }
        }
        
        /// <summary>
        /// Deletes every stored report whose type string occurs in types; an empty types array
        /// deletes nothing, and reports with other types are left as they are.
        /// </summary>
        public virtual   void removeReports(global::haxe.root.Array types)
        {
            unchecked 
            {
                object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                object battleReports = ( ( self != null ) ? global::haxe.lang.Runtime.getField(self, "battleReports", 755030759, true) : null );
                if (( battleReports == null )) 
                {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/BattleReportsModule.hx:139: characters 29-67)");
                }
                {
                    int _g = 0;
                    // Keys are gathered into an array before the loop, and deletions go through
                    // storage rather than through the object being iterated.
                    global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (battleReports) ));
                    while (( _g < _g1.length )) 
                    {
                        string indexStr = global::haxe.lang.Runtime.toString(_g1.__get(_g));
                        _g++;
                        // indexOf compares against the report's type converted to a string, so the
                        // match is by exact string.
                        if (( types.indexOf(((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(battleReports, indexStr), "type", 1292432058, true))) ), default(object)) != -1 )) 
                        {
                            // The key is parsed to an int and formatted again to build the delete
                            // path self.battleReports.<index>.
                            int index = global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(indexStr));
                            this.storage._delete(new global::haxe.root.Array(new object[]{((string) ("self") ), ((string) ("battleReports") ), global::haxe.root.Std.@string(((object) (index) ))}));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Stores battleReport under a fresh index and returns that index. With a limit of 3 and
        /// three stored reports, the loop pops the oldest report from the sorted list, deletes it
        /// and stops at length 2. getNewIndex then returns the lowest free key, which may be the
        /// one just freed. The passed object is changed in place: its id is set to the index before
        /// it is written.
        /// </summary>
        public virtual   int addReport(object battleReport)
        {
            unchecked 
            {
                int battleReportsMaxCount = global::haxe.lang.Runtime.toInt(this.defs._get(new global::haxe.root.Array(new object[]{((string) ("commonVariables") ), ((string) ("maxBattleReportsCount") )})));
                global::haxe.root.Array reports = ((global::haxe.root.Array) (this.getReports()) );
                // pop shrinks the local list on each pass, so the loop ends once fewer reports
                // than the limit remain; it relies on getReports sorting the oldest report last.
                while (( reports.length >= battleReportsMaxCount )) 
                {
                    // The evicted report's id is used as its storage key, which holds because
                    // addReport writes an id equal to the key; a report without an id throws here.
                    object removedId = global::haxe.lang.Runtime.getField(reports.pop(), "id", 23515, true);
                    if (( removedId == null )) 
                    {
                        throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/BattleReportsModule.hx:152: characters 26-42)");
                    }
                    this.storage._delete(new global::haxe.root.Array(new object[]{((string) ("self") ), ((string) ("battleReports") ), global::haxe.root.Std.@string(((object) (global::haxe.lang.Runtime.toInt(removedId)) ))}));
                }
                int index = this.getNewIndex();
                // The id must be set before storing, because eviction deletes by id and the
                // getReports comparator throws on a report without an id when two times tie.
                global::haxe.lang.Runtime.setField(battleReport, "id", 23515, ((object) (index) ));
                this.storage._set(new global::haxe.root.Array(new object[]{((string) ("self") ), ((string) ("battleReports") ), global::haxe.root.Std.@string(((object) (index) ))}), ((object) (battleReport) ));
                return ((int) (index) );
            }
        }
        
        /// <summary>
        /// Sets viewed to true on each report whose type is in types and whose viewed field is
        /// currently falsy, so reports already viewed are not written again. Unlike removeReports,
        /// this uses the key string in the path as it is.
        /// </summary>
        public virtual   void markReportsAsViewed(global::haxe.root.Array types)
        {
            unchecked 
            {
                object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                object battleReports = ( ( self != null ) ? global::haxe.lang.Runtime.getField(self, "battleReports", 755030759, true) : null );
                if (( battleReports == null )) 
                {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/BattleReportsModule.hx:163: characters 29-67)");
                }
                {
                    int _g = 0;
                    global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (battleReports) ));
                    while (( _g < _g1.length )) 
                    {
                        string key = global::haxe.lang.Runtime.toString(_g1.__get(_g));
                        _g++;
                        if (( ( types.indexOf(((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(battleReports, key), "type", 1292432058, true))) ), default(object)) != -1 ) && ! ( global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(battleReports, key), "viewed", 1716301316, true)) ) )) 
                        {
                            // Writes through storage with a path ending in viewed, rather than by
                            // changing the report object directly.
                            this.storage._set(new global::haxe.root.Array(new object[]{((string) ("self") ), ((string) ("battleReports") ), key, ((string) ("viewed") )}), ((object) (true) ));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Deletes reports whose targetMapId is neither the player's primaryMap nor a map that
        /// globalMap.getCellByMapId still finds; the clan report types listed in the switch are
        /// always kept. For example, a report of another type that targets map "m7" is removed once
        /// getCellByMapId("m7") returns null, unless "m7" is the primary map.
        /// </summary>
        public virtual   void checkBattleReportCells()
        {
            unchecked 
            {
                global::evtedor.modules.BattleReportsModule _gthis = this;
                object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                object battleReports = ( ( self != null ) ? global::haxe.lang.Runtime.getField(self, "battleReports", 755030759, true) : null );
                // With no battleReports object this method does nothing, whereas the other methods
                // throw.
                if (battleReports != null) 
                {
                    object battleReports1 = battleReports;
                    object selfForMap = global::haxe.lang.Runtime.getField(_gthis.storage.data, "self", 1280347020, true);
                    string primaryMap = ( ( selfForMap != null ) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(selfForMap, "primaryMap", 1995130874, true)) : null );
                    // primaryMap is required only when a battleReports object exists, and it is
                    // read once for the whole loop.
                    if (( primaryMap == null )) 
                    {
                        throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/BattleReportsModule.hx:176: characters 28-63)");
                    }
                    {
                        int _g = 0;
                        global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (battleReports1) ));
                        while (( _g < _g1.length )) 
                        {
                            string indexStr = global::haxe.lang.Runtime.toString(_g1.__get(_g));
                            _g++;
                            object report = global::haxe.root.Reflect.field(battleReports1, indexStr);
                            bool flag = false;
                            // These clan types are skipped before any map check, so their
                            // targetMapId is never read.
                            switch (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(report, "type", 1292432058, true))) {
                                case "clanHeadhuntibgBattle":
                                case "clanWarBattleBase":
                                case "clanWarBattleCarrier":
                                case "clanWarBegin":
                                case "clanWarEnd":
                                {
                                    flag = true;
                                    break;
                                }
                            }
                            if (flag) 
                            {
                                continue;
                            }
                            // The primary map check runs first, which avoids a globalMap lookup
                            // for reports on the player's own map.
                            if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(report, "targetMapId", 326631558, true)) == primaryMap )) 
                            {
                                continue;
                            }
                            if (( _gthis.globalMap.getCellByMapId(((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(report, "targetMapId", 326631558, true))) )) != null )) 
                            {
                                continue;
                            }
                            int index = global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(indexStr));
                            _gthis.storage._delete(new global::haxe.root.Array(new object[]{((string) ("self") ), ((string) ("battleReports") ), global::haxe.root.Std.@string(((object) (index) ))}));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Sets one of the three dependency fields when the hash matches its name and returns the
        /// value; any other hash is passed to the base class.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            unchecked 
            {
                switch (hash)
                {
                    case 1487753465:
                    {
                        this.globalMap = ((global::evtedor.modules.GlobalMapModule) (value) );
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
        /// Returns a field value, or, for a method name, a new Closure bound to this instance and
        /// created on each call; unknown hashes go to the base class.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            unchecked 
            {
                switch (hash)
                {
                    case 1487753465:
                    {
                        return this.globalMap;
                    }
                    
                    case 1114002190:
                    {
                        return this.defs;
                    }
                    
                    case 1151917883:
                    {
                        return this.storage;
                    }
                    
                    case 1809164029:
                    {
                        return new global::haxe.lang.Closure(this, "checkBattleReportCells", 1809164029);
                    }
                    
                    case 1399262056:
                    {
                        return new global::haxe.lang.Closure(this, "markReportsAsViewed", 1399262056);
                    }
                    
                    case 1051226549:
                    {
                        return new global::haxe.lang.Closure(this, "addReport", 1051226549);
                    }
                    
                    case 99302747:
                    {
                        return new global::haxe.lang.Closure(this, "removeReports", 99302747);
                    }
                    
                    case 2089969481:
                    {
                        return new global::haxe.lang.Closure(this, "getReports", 2089969481);
                    }
                    
                    case 122855752:
                    {
                        return new global::haxe.lang.Closure(this, "getNewIndex", 122855752);
                    }
                    
                    default:
                    {
                        return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                    }
                }
            }
        }
        
        /// <summary>
        /// Calls the method that matches the hash, with arguments taken from dynargs. Void methods
        /// fall through to return null, while getReports, addReport and getNewIndex return their
        /// result.
        /// </summary>
        public override object __hx_invokeField(string field, int hash, object[] dynargs)
        {
            unchecked 
            {
                switch (hash)
                {
                    case 1809164029:
                    {
                        this.checkBattleReportCells();
                        break;
                    }
                    
                    case 1399262056:
                    {
                        this.markReportsAsViewed(((global::haxe.root.Array) (dynargs[0]) ));
                        break;
                    }
                    
                    case 1051226549:
                    {
                        return this.addReport(dynargs[0]);
                    }
                    
                    case 99302747:
                    {
                        this.removeReports(((global::haxe.root.Array) (dynargs[0]) ));
                        break;
                    }
                    
                    case 2089969481:
                    {
                        return this.getReports();
                    }
                    
                    case 122855752:
                    {
                        return this.getNewIndex();
                    }
                    
                    default:
                    {
                        return base.__hx_invokeField(field, hash, dynargs);
                    }
                }
                return null;
            }
        }
        
        /// <summary>
        /// Adds this class's field names ahead of those the base class appends.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr)
        {
            baseArr.push("globalMap");
            baseArr.push("defs");
            baseArr.push("storage");
            base.__hx_getFields(baseArr);
        }
    }
}


namespace evtedor.modules
{
    /// <summary>
    /// Comparison function used by getReports.sort; it returns a negative value when the first
    /// argument should come first.
    /// </summary>
    public class BattleReportsModule_getReports_122__Fun : global::haxe.lang.Function
    {
        /// <summary>
        /// Shared instance, set lazily by getReports.
        /// </summary>
        public static  global::evtedor.modules.BattleReportsModule_getReports_122__Fun __hx_current;
        
        public    BattleReportsModule_getReports_122__Fun() : base(((int) (2) ), ((int) (1) ))
        {
        }
        
        /// <summary>
        /// Each argument arrives either as an object or, when its object slot holds
        /// Runtime.undefined, through its float slot; b is the first argument and a is the second.
        /// Reports with a later time sort first. On equal time, a.id minus b.id is negative when
        /// the first argument has the larger id, so that report also sorts first.
        /// </summary>
        public override   double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2)
        {
            unchecked 
            {
                object a = ( (__fn_dyn2 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float2) ) : (__fn_dyn2) );
                object b = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : (__fn_dyn1) );
                if (( global::haxe.lang.Runtime.getField_f(b, "time", 1291635725, true) > global::haxe.lang.Runtime.getField_f(a, "time", 1291635725, true) )) 
                {
                    return -1.0;
                }
                if (( global::haxe.lang.Runtime.getField_f(b, "time", 1291635725, true) < global::haxe.lang.Runtime.getField_f(a, "time", 1291635725, true) )) 
                {
                    return 1.0;
                }
                // Both ids are needed only on a time tie, and a report missing its id then throws.
                object index1 = global::haxe.lang.Runtime.getField(a, "id", 23515, true);
                int index1_1 = 0;
                if (index1 != null) 
                {
                    index1_1 = global::haxe.lang.Runtime.toInt(index1);
                }
                else 
                {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/BattleReportsModule.hx:129: characters 21-32)");
                }
                object index2 = global::haxe.lang.Runtime.getField(b, "id", 23515, true);
                int index2_1 = 0;
                if (index2 != null) 
                {
                    index2_1 = global::haxe.lang.Runtime.toInt(index2);
                }
                else 
                {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/BattleReportsModule.hx:129: characters 35-46)");
                }
                // Example: with equal times, a first argument with id 4 and a second with id 1
                // give 1 - 4 = -3, which places id 4 first.
                return ((double) ((index1_1 - index2_1)) );
            }
        }
        
    }
}
