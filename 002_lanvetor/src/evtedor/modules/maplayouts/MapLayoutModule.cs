/*
 * Ties map layouts together. The constructor builds a LayoutManager over the map, player data and
 * definitions, then hands that manager to a MapLayoutQuerires built with the restrictions module,
 * so the manager must exist first. loadFromSlot asks the queries object to check the slot and
 * produce a merged layout, then writes each item's coords from that layout into storage.data under
 * map.items. The __hx_ members give the runtime name-hash access to the five fields and to
 * loadFromSlot.
 */
using System;
using haxe.root;
using evtedor.core;
using evtedor.modules;
using evtedor.modules.maplayouts;

namespace evtedor.modules.maplayouts {
    public class MapLayoutModule : haxe.lang.HxObject {
        public   MapStorage mapStorage;
        
        public   evtedor.core.DataStorage storage;
        
        public   evtedor.core.DefStorage defStorage;
        
        public   LayoutManager layoutManager;
        
        public   MapLayoutQuerires mapLayoutQuerires;
        
        /// <summary>
        /// Does no initialization and leaves every field null, including the two helper objects the
        /// other constructor builds.
        /// </summary>
        public MapLayoutModule(haxe.lang.EmptyObject empty) {
        }
        
        
        public MapLayoutModule(MapStorage mapStorage, evtedor.core.DataStorage storage, evtedor.core.DefStorage defStorage, RestrictionsModule restrictionsModule) {
            global::evtedor.modules.maplayouts.MapLayoutModule.__hx_ctor_evtedor_modules_maplayouts_MapLayoutModule(this, mapStorage, storage, defStorage, restrictionsModule);
        }
        
        
        /// <summary>
        /// restrictionsModule is not kept as a field; only MapLayoutQuerires receives it.
        /// </summary>
        protected static void __hx_ctor_evtedor_modules_maplayouts_MapLayoutModule(global::evtedor.modules.maplayouts.MapLayoutModule __hx_this, MapStorage mapStorage, evtedor.core.DataStorage storage, evtedor.core.DefStorage defStorage, RestrictionsModule restrictionsModule) {
            __hx_this.mapStorage = mapStorage;
            __hx_this.storage = storage;
            __hx_this.defStorage = defStorage;
            __hx_this.layoutManager = new global::evtedor.modules.maplayouts.LayoutManager(mapStorage, storage, defStorage);
            __hx_this.mapLayoutQuerires = new global::evtedor.modules.maplayouts.MapLayoutQuerires(storage, defStorage, restrictionsModule, __hx_this.layoutManager);
        }
        
        
        /// <summary>
        /// ensureSlotAvailable is called before the layout is read, so anything it throws stops the
        /// load before any coords are written. Coords then go straight into stored data one item at
        /// a time, without the placement checks of LayoutManager.loadLayout, and only items listed
        /// in the layout change. Example: a layout with items 4 and 12 makes two _set calls, one
        /// for map.items.4.coords and one for map.items.12.coords.
        /// </summary>
        public virtual void loadFromSlot(int slot) {
            this.mapLayoutQuerires.ensureSlotAvailable(slot);
            object layout = this.mapLayoutQuerires.getMergetLayoutOfSlot(slot);
            {
                int _g = 0;
                global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(layout, "items", 1108126720, true));
                while (_g < _g1.length) {
                    string itemId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
                    ++_g;
                    // The value is taken from the layout object and passed to _set without a copy
                    // being made here.
                    this.storage._set(new global::haxe.root.Array(new object[]{"map", "items", itemId, "coords"}), global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(layout, "items", 1108126720, true), itemId));
                }
                
            }
            
        }
        
        
        /// <summary>
        /// Reassigning layoutManager here changes only this field and passes nothing on to
        /// mapLayoutQuerires.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
            switch (hash) {
                case 1939805678:
                {
                    this.mapLayoutQuerires = ((global::evtedor.modules.maplayouts.MapLayoutQuerires) (value) );
                    return value;
                }
                
                
                case 1416336611:
                {
                    this.layoutManager = ((global::evtedor.modules.maplayouts.LayoutManager) (value) );
                    return value;
                }
                
                
                case 845725686:
                {
                    this.defStorage = ((evtedor.core.DefStorage) (value) );
                    return value;
                }
                
                
                case 1151917883:
                {
                    this.storage = ((evtedor.core.DataStorage) (value) );
                    return value;
                }
                
                
                case 1698285567:
                {
                    this.mapStorage = ((global::evtedor.MapStorage) (value) );
                    return value;
                }
                
                
                default:
                {
                    return base.__hx_setField(field, hash, value, handleProperties);
                }
                
            }
            
        }
        
        
        /// <summary>
        /// Field hashes return the stored reference, the loadFromSlot hash returns a Closure bound
        /// to this instance, and unknown hashes go to the base class.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            switch (hash) {
                case 1670027470:
                {
                    return new haxe.lang.Closure(this, "loadFromSlot", ((int) (1670027470) ));
                }
                
                
                case 1939805678:
                {
                    return this.mapLayoutQuerires;
                }
                
                
                case 1416336611:
                {
                    return this.layoutManager;
                }
                
                
                case 845725686:
                {
                    return this.defStorage;
                }
                
                
                case 1151917883:
                {
                    return this.storage;
                }
                
                
                case 1698285567:
                {
                    return this.mapStorage;
                }
                
                
                default:
                {
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                }
                
            }
            
        }
        
        
        /// <summary>
        /// loadFromSlot, the one method handled here, takes its slot through Runtime.toInt and
        /// yields null.
        /// </summary>
        public override object __hx_invokeField(string field, int hash, object[] dynargs) {
            switch (hash) {
                case 1670027470:
                {
                    this.loadFromSlot(global::haxe.lang.Runtime.toInt(dynargs[0]));
                    break;
                }
                
                
                default:
                {
                    return base.__hx_invokeField(field, hash, dynargs);
                }
                
            }
            
            return default(object);
        }
        
        
        /// <summary>
        /// Lists the five field names before the base class adds its own.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr) {
            baseArr.push("mapLayoutQuerires");
            baseArr.push("layoutManager");
            baseArr.push("defStorage");
            baseArr.push("storage");
            baseArr.push("mapStorage");
            base.__hx_getFields(baseArr);
        }
        
    }
    
}
