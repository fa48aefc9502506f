/*
 * Saves, restores and prunes map layouts, where a layout's items field maps each building's
 * itemId, as a string, to a copy of its coords. getLayout snapshots the buildings from
 * mapStorage.getBuildings(true), saveToSlot stores that snapshot under self.mapLayouts.layouts in
 * player data, and loadLayout re-places buildings in mapStorage from a layout object. removeItem
 * deletes one item key from every saved layout. mapStorage supplies buildings and placement
 * checks, storage holds saved layouts and primaryLocation, and defStorage supplies building sizes
 * by defId.
 */
using System;
using haxe.root;
using evtedor.core;

namespace evtedor.modules.maplayouts {
    public class LayoutManager : haxe.lang.HxObject {
        /// <summary>
        /// Does no initialization and leaves all three fields null.
        /// </summary>
        public LayoutManager(haxe.lang.EmptyObject empty) {
        }
        
        
        public LayoutManager(MapStorage mapStorage, evtedor.core.DataStorage storage, evtedor.core.DefStorage defStorage) {
            global::evtedor.modules.maplayouts.LayoutManager.__hx_ctor_evtedor_modules_maplayouts_LayoutManager(this, mapStorage, storage, defStorage);
        }
        
        
        protected static void __hx_ctor_evtedor_modules_maplayouts_LayoutManager(global::evtedor.modules.maplayouts.LayoutManager __hx_this, MapStorage mapStorage, evtedor.core.DataStorage storage, evtedor.core.DefStorage defStorage) {
            __hx_this.mapStorage = mapStorage;
            __hx_this.storage = storage;
            __hx_this.defStorage = defStorage;
        }
        
        
        public   MapStorage mapStorage;
        
        public   evtedor.core.DataStorage storage;
        
        public   evtedor.core.DefStorage defStorage;
        
        /// <summary>
        /// Accepts slots 0 through 5 inclusive and throws for anything else before touching
        /// storage. Saving into a used slot replaces that slot's layout and keeps the other slots.
        /// </summary>
        public virtual void saveToSlot(int slot) {
            if ((slot < 0) || (slot > 5)) {
                throw haxe.lang.HaxeException.wrap(((string) (global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Wrong slot to save ", global::haxe.lang.Runtime.toString(((object) (slot) ))), ".")) ));
            }
            
            object layout = this.getLayout();
            // Works on the object from CopyObject.copyObjectDynamic, or on a fresh object holding
            // an empty layouts map when none is stored yet. It then writes the result back whole
            // with _set.
            object mapLayouts = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true) == null ? default(object) : global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true), "mapLayouts", 1769017165, true);
            object mapLayouts2 = mapLayouts == null ? ((object) (new haxe.lang.DynamicObject(new int[]{1222649481}, new object[]{(new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}))}, new int[]{}, new double[]{})) ) : ((object) (global::evtedor.core.CopyObject.copyObjectDynamic(mapLayouts == null ? default(object) : ((object) (mapLayouts) ))) );
            // The slot number becomes a string key, so slot 3 is stored under the key 3 as a
            // string.
            global::haxe.root.Reflect.setField(global::haxe.lang.Runtime.getField(mapLayouts2, "layouts", 1222649481, true), global::haxe.root.Std.@string(((object) (slot) )), layout);
            this.storage._set(new global::haxe.root.Array(new object[]{"self", "mapLayouts"}), mapLayouts2);
        }
        
        
        /// <summary>
        /// Builds a new layout on each call. Buildings are keyed by their integer itemId as a
        /// string, so two buildings with the same itemId leave only the later one's coords, and
        /// with no buildings the items map is empty.
        /// </summary>
        public virtual object getLayout() {
            object layout = null;
            layout = new haxe.lang.DynamicObject(new int[]{1108126720}, new object[]{(new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}))}, new int[]{}, new double[]{});
            {
                int _g = 0;
                global::haxe.root.Array _g1 = this.mapStorage.getBuildings(true);
                while (_g < _g1.length) {
                    object building = _g1.__get(_g);
                    ++_g;
                    // Stores the value copyObjectDynamic returns for coords, not the building's
                    // own coords object.
                    global::haxe.root.Reflect.setField(global::haxe.lang.Runtime.getField(layout, "items", 1108126720, true), global::haxe.root.Std.@string(((object) (((int) (global::haxe.lang.Runtime.getField_f(building, "itemId", 151629774, true)) )) )), ((object) (global::evtedor.core.CopyObject.copyObjectDynamic(global::haxe.lang.Runtime.getField(building, "coords", 1216652318, true))) ));
                }
                
            }
            
            return layout;
        }
        
        
        /// <summary>
        /// Returns true when every building was put back and false when one could not be placed.
        /// layout needs an items field keyed like getLayout's output. Buildings absent from the
        /// layout keep their current coords if those are still free, and otherwise move to the
        /// nearest free spot.
        /// </summary>
        public virtual bool loadLayout(object layout) {
            // Works from a copy of the building list because the originals are deleted from
            // mapStorage next and re-added from these copies.
            global::haxe.root.Array buildings = ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(this.mapStorage.getBuildings(true))) );
            global::haxe.root.Array toMove = new global::haxe.root.Array(new object[]{});
            {
                // Removing every building first means no old position blocks a building being put
                // back in the next two passes.
                int _g = 0;
                while (_g < buildings.length) {
                    object building = buildings.__get(_g);
                    ++_g;
                    this.mapStorage.deleteItem(((int) (global::haxe.lang.Runtime.getField_f(building, "itemId", 151629774, true)) ));
                }
                
            }
            
            {
                // Buildings named in the layout are placed at the layout's coords without a canPut
                // check, and the rest wait in toMove. They are added first so the free-space
                // checks below see them. Example: the layout has item 7 but not 9, so 7 goes to
                // its saved spot; if 7 now covers 9's old spot, 9 must move.
                int _g = 0;
                while (_g < buildings.length) {
                    object building = buildings.__get(_g);
                    ++_g;
                    if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(layout, "items", 1108126720, true), global::haxe.root.Std.@string(((object) (((int) (global::haxe.lang.Runtime.getField_f(building, "itemId", 151629774, true)) )) )))) {
                        global::haxe.lang.Runtime.setField(building, "coords", 1216652318, global::evtedor.core.CopyObject.copyObjectDynamic(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(layout, "items", 1108126720, true), global::haxe.root.Std.@string(((object) (((int) (global::haxe.lang.Runtime.getField_f(building, "itemId", 151629774, true)) )) )))));
                        this.mapStorage.addItem(((object) (building) ));
                    }
                    else {
                        toMove.push(building);
                    }
                    
                }
                
            }
            
            {
                int _g = 0;
                while (_g < toMove.length) {
                    object building = toMove.__get(_g);
                    ++_g;
                    // Tries the building's current rect first and looks for another spot only if
                    // that rect is taken.
                    object rect = this.mapStorage.getRect(((object) (building) ));
                    if (this.mapStorage.canPut(rect, null)) {
                        this.mapStorage.addItem(((object) (building) ));
                    }
                    else {
                        // The building's size comes from the mapItems definition for its defId. A
                        // missing definition, or a missing self.primaryLocation, throws after
                        // earlier buildings have already been re-added.
                        object def = this.defStorage._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(building, "defId", 1461859584, true))}));
                        if (def == null) {
                            throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/maplayouts/LayoutManager.hx:54: characters 27-74)");
                        }
                        
                        object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                        string primaryLocation = self == null ? default(string) : global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "primaryLocation", 1648163863, true));
                        if (primaryLocation == null) {
                            throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/maplayouts/LayoutManager.hx:55: characters 108-148)");
                        }
                        
                        // Searches from the building's old x and y for the nearest free rect of
                        // that size in primaryLocation. A null result returns false at once,
                        // leaving this building and any later ones in toMove out of mapStorage.
                        object res = ((object) (this.mapStorage.getNearestFreeRect(((int) (global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(building, "coords", 1216652318, true), "x", 120, true)) ), ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(building, "coords", 1216652318, true), "y", 121, true)) ), ((int) (global::haxe.lang.Runtime.getField_f(def, "size", 1280549057, true)) ), primaryLocation)) );
                        if (res == null) {
                            return false;
                        }
                        
                        // The returned object replaces coords without being copied.
                        global::haxe.lang.Runtime.setField(building, "coords", 1216652318, res);
                        this.mapStorage.addItem(((object) (building) ));
                    }
                    
                }
                
            }
            
            return true;
        }
        
        
        /// <summary>
        /// Deletes self.mapLayouts.layouts.&lt;slot&gt;.items.&lt;itemId&gt; for every saved slot,
        /// using itemId as the key; nothing happens when no mapLayouts are stored.
        /// </summary>
        public virtual void removeItem(string itemId) {
            global::evtedor.modules.maplayouts.LayoutManager _gthis = this;
            object mapLayouts = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true) == null ? default(object) : global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true), "mapLayouts", 1769017165, true);
            if (mapLayouts != null) {
                {
                    int _g = 0;
                    global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(mapLayouts, "layouts", 1222649481, true));
                    while (_g < _g1.length) {
                        string layoutId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
                        ++_g;
                        _gthis.storage._delete(new global::haxe.root.Array(new object[]{"self", "mapLayouts", "layouts", layoutId, "items", itemId}));
                    }
                    
                }
                
            }
            
        }
        
        
        /// <summary>
        /// Handles the three field hashes with a cast and sends any other hash to the base class.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
            switch (hash) {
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
        
        
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            switch (hash) {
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
                
                
                case 1121910647:
                {
                    return new haxe.lang.Closure(this, "removeItem", ((int) (1121910647) ));
                }
                
                
                case 233037168:
                {
                    return new haxe.lang.Closure(this, "loadLayout", ((int) (233037168) ));
                }
                
                
                case 1427060704:
                {
                    return new haxe.lang.Closure(this, "getLayout", ((int) (1427060704) ));
                }
                
                
                case 1254675510:
                {
                    return new haxe.lang.Closure(this, "saveToSlot", ((int) (1254675510) ));
                }
                
                
                default:
                {
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                }
                
            }
            
        }
        
        
        /// <summary>
        /// removeItem's argument goes through Runtime.toString and saveToSlot's through
        /// Runtime.toInt. loadLayout and getLayout return their results, and the void methods break
        /// out and yield null.
        /// </summary>
        public override object __hx_invokeField(string field, int hash, object[] dynargs) {
            switch (hash) {
                case 1121910647:
                {
                    this.removeItem(global::haxe.lang.Runtime.toString(dynargs[0]));
                    break;
                }
                
                
                case 233037168:
                {
                    return this.loadLayout(((object) (dynargs[0]) ));
                }
                
                
                case 1427060704:
                {
                    return this.getLayout();
                }
                
                
                case 1254675510:
                {
                    this.saveToSlot(global::haxe.lang.Runtime.toInt(dynargs[0]));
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
        /// Lists the three field names before the base class adds its own.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr) {
            baseArr.push("defStorage");
            baseArr.push("storage");
            baseArr.push("mapStorage");
            base.__hx_getFields(baseArr);
        }
        
    }
    
}
