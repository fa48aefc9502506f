/*
 * Holds the rules for a building map whose placed items live in a dynamic "items" object reached
 * through getRoot(), keyed by item id as a string. Definitions come from defs by path, such as
 * mapItems/<defId> and mapSlots/<slotId>. Creation, upgrade, move, speed-up and removal each check
 * those definitions and the current map, then write through _set or _delete and, for state, level,
 * add and remove, tell changeHandler. Cost spending, resource collection and restriction checks
 * are not done here: the caller passes them in as function handlers. getRoot, _set and _delete
 * throw in this class, so a working instance needs a subclass that supplies the storage.
 */
using haxe.lang;
using System;
using System.Collections.Generic;

namespace evtedor {
    /// <summary>
    /// Keeps no item data of its own; everything about placed items is read back from getRoot() on
    /// each call, so a write made through _set shows up in the next query only if the subclass's
    /// storage reflects it there.
    /// </summary>
    public class MapStorage : HxObject {
        private static Dictionary<string, int> fieldHashes;

        
        /// <summary>
        /// Builds an instance without running the initializer, so defs and changeHandler stay null
        /// until set, for example through __hx_setField.
        /// </summary>
        public MapStorage(EmptyObject empty) {
        }
        

        /// <summary>
        /// Normal construction path: delegates to the static initializer so that subclasses can run
        /// the same setup.
        /// </summary>
        public MapStorage(global::evtedor.core.DefStorage defs) {
            global::evtedor.MapStorage.__hx_ctor_evtedor_MapStorage(this, defs);
        }
        

        /// <summary>
        /// Stores the definition source and gives this instance its own change handler; every
        /// notifying method below (setMapItemState, changeItemLevel, addItem, deleteItem) uses that
        /// handler.
        /// </summary>
        protected static void __hx_ctor_evtedor_MapStorage(global::evtedor.MapStorage __hx_this, global::evtedor.core.DefStorage defs) {
            __hx_this.defs = defs;
            __hx_this.changeHandler = new global::evtedor.modules.MapChangeHandler();
        }
        

        /// <summary>
        /// Definition lookup used by nearly every rule check; a null result for a required
        /// definition makes the calling method throw a "Value is null!" error.
        /// </summary>
        public global::evtedor.core.DefStorage defs;
        
        /// <summary>
        /// Receives itemAdded, itemRemoved, itemStateChanged and itemLevelChanged after the
        /// matching write has been made.
        /// </summary>
        public global::evtedor.modules.MapChangeHandler changeHandler;
        
        /// <summary>
        /// Allocates the next item id and persists it, so each call advances the counter even if
        /// the caller later fails to create the item.
        /// </summary>
        public virtual int getNextItemId() {
            object data = this.getRoot();
            object lastItemId = ((data == null) ? ((object) null) : global::haxe.lang.Runtime.getField(data, "lastItemId", 1407488708, true));
            // A missing lastItemId becomes -1, which triggers the rebuild from existing keys
            // below.
            int @value = ((lastItemId == null) ? -1 : ((int) (global::haxe.lang.Runtime.toInt(lastItemId))));
            if ((@value == -1)) {
                int i = 0;
                // Rebuild path: the counter is recovered as the largest numeric key among the
                // existing items.
                object data1 = this.getRoot();
                object itemsObj = ((data1 == null) ? ((object) null) : global::haxe.lang.Runtime.getField(data1, "items", 1108126720, true));
                if ((itemsObj == null)) {
                    // A root without an items object cannot be scanned, so the rebuild fails here
                    // rather than restarting ids from 0.
                    throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:41: characters 25-42)");
                }
                
                global::haxe.root.Array<object> keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (itemsObj) ));
                while ((i < keys.length)) {
                    // Keys are item ids stored as strings, so each one is parsed back to an int
                    // before comparing.
                    int k = global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.toString(keys.__get(i++))));
                    if ((k > @value)) {
                        @value = k;
                    }
                    
                }
                
            }
            
            // Examples: stored lastItemId 20 gives 21; no counter and keys "3", "7", "12" give 12
            // + 1 = 13; no counter and an empty items object keeps -1 and gives 0.
            int nextId = (@value + 1);
            // Writes the new value back as lastItemId so the next call continues from it instead
            // of rescanning.
            this._set(new global::haxe.root.Array<object>(new object[]{"lastItemId"}), ((object) (nextId) ));
            return nextId;
        }
        
        /// <summary>
        /// Returns the builder allowance minus the number of items currently busy, as read from the
        /// root's builders value and each item's state.
        /// </summary>
        public virtual int getFreeBuilders() {
            object this1 = this.getRoot();
            object itemsObj = ((this1 == null) ? ((object) null) : global::haxe.lang.Runtime.getField(this1, "items", 1108126720, true));
            if ((itemsObj == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:54: characters 24-41)");
            }
            
            // The variable named hqLevel is just the items object being iterated here.
            object hqLevel = itemsObj;
            int count = 0;
            object this2 = this.getRoot();
            object buildersObj = ((this2 == null) ? ((object) null) : global::haxe.lang.Runtime.getField(this2, "builders", 1405410552, true));
            // A root without a builders value counts as 0 builders.
            int maxBuilders = ((buildersObj == null) ? 0 : global::haxe.lang.Runtime.toInt(buildersObj));
            int i = 0;
            global::haxe.root.Array<object> keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (hqLevel) ));
            while ((i < keys.length)) {
                object dynamic = global::haxe.root.Reflect.field(hqLevel, global::haxe.lang.Runtime.toString(keys.__get(i++)));
                // Reads state.stateId of every item; only "building" and "upgrade" take a builder.
                switch (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(dynamic, "state", 67859985, true), "stateId", 912399436, true))) {
                    case "building":
                    case "upgrade":
                    {
                        count++;
                        break;
                    }
                    
                    default:
                    {
                        break;
                    }
                    
                }
                
            }
            
            // Example: builders 3 with two items building and one upgrading gives 0. The result is
            // not clamped, so more busy items than builders gives a negative number; callers
            // compare with < 1.
            return (maxBuilders - count);
        }
        
        /// <summary>
        /// Collects placed item objects whose definition is a plain building: obstacles are always
        /// skipped, heroPlace items only when includeHeroplaces is false, and slot-bound items
        /// always.
        /// </summary>
        public virtual global::haxe.root.Array<object> getBuildings(bool includeHeroplaces) {
            object this1 = this.getRoot();
            object itemsObj = ((this1 == null) ? ((object) null) : global::haxe.lang.Runtime.getField(this1, "items", 1108126720, true));
            if ((itemsObj == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:69: characters 24-41)");
            }
            
            object hqLevel = itemsObj;
            global::haxe.root.Array<object> items = new global::haxe.root.Array<object>(new object[]{});
            int i = 0;
            global::haxe.root.Array<object> keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (hqLevel) ));
            while ((i < keys.length)) {
                object item = global::haxe.root.Reflect.field(hqLevel, global::haxe.lang.Runtime.toString(keys.__get(i++)));
                // Every item's defId must resolve under mapItems; one unknown defId aborts the
                // whole listing.
                object def = this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
                if ((def == null)) {
                    throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:73: characters 23-60)");
                }
                
                if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "type", 1292432058, true)) == "obstacle")) {
                    continue;
                }
                
                if (((! (includeHeroplaces) ) && ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "type", 1292432058, true)) == "heroPlace")))) {
                    continue;
                }
                
                // Any definition with a slotType set is treated as a slot building and left out of
                // the result.
                if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "slotType", 548525016, true)) != default(string))) {
                    continue;
                }
                
                // The pushed value is the stored item object itself, not a copy or its key.
                items.push(item);
            }
            
            return items;
        }
        
        /// <summary>
        /// Returns the first item for which CastTools.as_Headquarters gives a non-null value, or
        /// null when none does or the map is empty.
        /// </summary>
        public virtual object getHeadquarters() {
            object this1 = this.getRoot();
            object itemsObj = ((this1 == null) ? ((object) null) : global::haxe.lang.Runtime.getField(this1, "items", 1108126720, true));
            if ((itemsObj == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:86: characters 24-41)");
            }
            
            object hqLevel = itemsObj;
            int i = 0;
            global::haxe.root.Array<object> keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (hqLevel) ));
            while ((i < keys.length)) {
                // Items are tested in the order of the keys returned for the items object.
                object item = global::evtedor.CastTools.as_Headquarters(global::haxe.root.Reflect.field(hqLevel, global::haxe.lang.Runtime.toString(keys.__get(i++))));
                if ((item != null)) {
                    return item;
                }
                
            }
            
            return null;
        }
        
        /// <summary>
        /// Returns null in this class, which makes getMapItemLimit return 0 for every type unless a
        /// subclass overrides it.
        /// </summary>
        public virtual object getHeadquartersLevel() {
            return null;
        }
        
        /// <summary>
        /// Finds the first item whose defId is "outpost", "NPCquarters" or "checkpoint"; other
        /// defIds, including "headquarters", never match here.
        /// </summary>
        public virtual object getHqMapItem() {
            object this1 = this.getRoot();
            object itemsObj = ((this1 == null) ? ((object) null) : global::haxe.lang.Runtime.getField(this1, "items", 1108126720, true));
            if ((itemsObj == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:100: characters 24-41)");
            }
            
            object hqLevel = itemsObj;
            int i = 0;
            global::haxe.root.Array<object> keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (hqLevel) ));
            while ((i < keys.length)) {
                object item = global::haxe.root.Reflect.field(hqLevel, global::haxe.lang.Runtime.toString(keys.__get(i++)));
                if ((((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true)) == "outpost") || ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true)) == "NPCquarters"))) || ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true)) == "checkpoint")))) {
                    return item;
                }
                
            }
            
            return null;
        }
        
        /// <summary>
        /// Counts by building the full key list from getMapItemsByType, so it costs one definition
        /// lookup per placed item.
        /// </summary>
        public virtual int getMapItemsCount(string type) {
            return this.getMapItemsByType(type).length;
        }
        
        /// <summary>
        /// Returns the item keys (string ids), not the item objects, of every placed item whose
        /// definition type equals the given type.
        /// </summary>
        public virtual global::haxe.root.Array<object> getMapItemsByType(string type) {
            global::haxe.root.Array<object> items = new global::haxe.root.Array<object>();
            object this1 = this.getRoot();
            object itemsObj = ((this1 == null) ? ((object) null) : global::haxe.lang.Runtime.getField(this1, "items", 1108126720, true));
            if ((itemsObj == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:117: characters 24-41)");
            }
            
            object hqLevel = itemsObj;
            int i = 0;
            // Iterates with Reflect.fields rather than the ordered key list used elsewhere; only
            // membership matters for the count.
            global::haxe.root.Array<object> keys = global::haxe.root.Reflect.fields(hqLevel);
            while ((i < keys.length)) {
                string key = global::haxe.lang.Runtime.toString(keys.__get(i));
                i++;
                object item = global::haxe.root.Reflect.field(hqLevel, key);
                // Looks up mapItems/<defId>/type in one path; an item whose definition has no type
                // never matches a non-null type.
                if ((global::haxe.lang.Runtime.toString(this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true)), "type"}))) == type)) {
                    items.push(key);
                }
                
            }
            
            return items;
        }
        
        /// <summary>
        /// Reads the per-type cap from the headquarters level data: hq.mapItemsAmount[type].
        /// </summary>
        public virtual int getMapItemLimit(string type) {
            object hq = this.getHeadquartersLevel();
            // No headquarters level, or no entry for this type, yields 0, which createItem treats
            // as "no type cap" and switches to the market-type check.
            if ((! (((hq != null) && global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(hq, "mapItemsAmount", 1109118140, true), type))) )) {
                return 0;
            }
            
            return global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(hq, "mapItemsAmount", 1109118140, true), type));
        }
        
        /// <summary>
        /// Replaces an item's state in storage and reports both the item and its previous state to
        /// changeHandler.
        /// </summary>
        public virtual void setMapItemState(object mapItem, object state) {
            // The old state is read before the write so the handler can compare the two.
            object prevState = global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true);
            // The storage path is items/<itemId>/state, with itemId read from the passed object
            // and turned into a string key.
            this._set(new global::haxe.root.Array<object>(new object[]{"items", global::haxe.root.Std.@string(((object) ((int) (global::haxe.lang.Runtime.getField_f(mapItem, "itemId", 151629774, true))) )), "state"}), ((object) (state) ));
            this.changeHandler.itemStateChanged(((object) (mapItem) ), ((object) (prevState) ));
        }
        
        /// <summary>
        /// Starts an upgrade of one item to its next level: validates level, state, restrictions
        /// and builders, has the caller collect resources and spend the cost, then either finishes
        /// at once or puts the item into a timed "upgrade" state.
        /// </summary>
        public virtual void setUpgradeState(double time, int itemId, bool instantly, bool spendReal, global::haxe.lang.Function spendCostHandler, global::haxe.lang.Function collectResourcesHendler, global::haxe.lang.Function ensureRestrictionsHandler) {
            object this1 = this.getRoot();
            object item = null;
            if ((this1 != null)) {
                object itemsObj = global::haxe.lang.Runtime.getField(this1, "items", 1108126720, true);
                // Looks up the item by its id string; a missing root, items object or entry all
                // end in the null check below.
                item = ((itemsObj == null) ? ((object) (null) ) : global::haxe.root.Reflect.field(itemsObj, global::haxe.root.Std.@string(((object) (itemId) ))));
            }
            
            if ((item == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:147: characters 23-50)");
            }
            
            object def = this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
            if ((def == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:148: characters 19-59)");
            }
            
            // The last level index cannot be upgraded. Example: levels has 3 entries (indices 0 to
            // 2); an item at level 2 throws "not upgradable", one at level 1 may proceed.
            if ((((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) ) >= (((global::haxe.root.Array<object>)global::haxe.lang.Runtime.getField(def, "levels", 609205871, true)).length - 1))) {
                throw haxe.lang.HaxeException.wrap("not upgradable");
            }
            
            // An item already upgrading cannot start another upgrade.
            if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)) == "upgrade")) {
                throw haxe.lang.HaxeException.wrap("in upgrade state");
            }
            
            // The upgrade data lives on the current level entry, levels[level].upgrade, and must
            // exist.
            object upgrade = global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>)global::haxe.lang.Runtime.getField(def, "levels", 609205871, true)).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) ))
, "upgrade", 1664201884, true);
            if ((upgrade == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:154: characters 27-67)");
            }
            
            object restrictions = global::haxe.lang.Runtime.getField(upgrade, "restriction", 996864012, true);
            if ((restrictions != null)) {
                // Restriction checks are delegated; the handler gets the restriction object as its
                // single argument and is expected to throw to stop the upgrade.
                ensureRestrictionsHandler.__hx_invoke1_o(((double) (0.0) ), ((object) (restrictions) ));
            }
            
            // mgTime is true when the current level's states object has no "upgrade" key; such an
            // upgrade takes no time and needs no builder.
            bool mgTime = (! (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>)global::haxe.lang.Runtime.getField(def, "levels", 609205871, true)).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) ))
, "states", 100391234, true), "upgrade")) );
            // A builder is needed only for a timed, non-instant upgrade, and at least one must be
            // free.
            if ((((! (instantly) ) && ((! (mgTime) ))) && ((this.getFreeBuilders() < 1)))) {
                throw haxe.lang.HaxeException.wrap("buy more builders");
            }
            
            // Lets the caller collect the item's pending resources, passing time and itemId as the
            // two arguments, before the level changes.
            collectResourcesHendler.__hx_invoke2_o(((double) (time) ), haxe.lang.Runtime.undefined, ((double) (itemId) ), haxe.lang.Runtime.undefined);
            double mgUpgradeDuration = ((double) (0.0) );
            // No-timer upgrades get duration 0; otherwise the duration comes from
            // levels[level].upgrade.duration.
            if (mgTime) {
                mgUpgradeDuration = ((double) (0.0) );
            }
            else {
                object upgrade1 = global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>)global::haxe.lang.Runtime.getField(def, "levels", 609205871, true)).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) ))
, "upgrade", 1664201884, true);
                if ((upgrade1 == null)) {
                    throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:164: characters 65-105)");
                }
                
                mgUpgradeDuration = global::haxe.lang.Runtime.getField_f(upgrade1, "duration", 344854356, true);
            }
            
            // Spending gets defId, the level's upgrade cost, a reason (instant or start) naming
            // level + 1, the duration, the instant and spendReal flags, a tag that is
            // "headquerters" for the headquarters defId and "building" otherwise, and the target
            // level + 1.
            spendCostHandler.__hx_invokeDynamic(new object[]{global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true)), global::haxe.lang.Runtime.getField(upgrade, "cost", 1103412813, true), ((instantly) ? (ResourceChangeReason.MapItemUpgradeInstant(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true)), ((string) (null) ), ((int) ((global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true) + 1)) ))) : (ResourceChangeReason.MapItemUpgradeStart(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true)), ((int) ((global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true) + 1)) )))), mgUpgradeDuration, ((bool) (instantly) ), ((bool) (spendReal) ), ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true)) == "headquarters")) ? ("headquerters") : ("building"), ((int) ((global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true) + 1)) )});
            // Instant or timer-less upgrades go straight to completeUpgradeItem; this happens
            // after spending, so a failure there comes after the cost was taken.
            if ((mgTime || instantly)) {
                this.completeUpgradeItem(((double) (time) ), ((object) (item) ));
            }
            else {
                // Otherwise the item enters stateId "upgrade" with time and endTime = time +
                // duration. Example: time 1000, duration 60 gives endTime 1060.
                this.setMapItemState(((object) (item) ), ((object) (new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"upgrade"}, new int[]{99632527, 790726024}, new double[]{time, (time + mgUpgradeDuration)})) ));
            }
            
        }
        
        /// <summary>
        /// Does nothing in this class; setUpgradeState calls it for upgrades that finish at once.
        /// </summary>
        public virtual void completeUpgradeItem(double time, object mapItem) {
        }
        
        /// <summary>
        /// Scans every placed item for one whose slotId equals the given id; items without a slotId
        /// do not hold any slot.
        /// </summary>
        public virtual bool isSlotTaken(string slotId) {
            object this1 = this.getRoot();
            object itemsObj = ((this1 == null) ? ((object) null) : global::haxe.lang.Runtime.getField(this1, "items", 1108126720, true));
            if ((itemsObj == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:189: characters 24-41)");
            }
            
            object hqLevel = itemsObj;
            int i = 0;
            global::haxe.root.Array<object> keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (hqLevel) ));
            while ((i < keys.length)) {
                object item = global::haxe.root.Reflect.field(hqLevel, global::haxe.lang.Runtime.toString(keys.__get(i++)));
                if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "slotId", 1946687865, true)) == slotId)) {
                    return true;
                }
                
            }
            
            return false;
        }
        
        /// <summary>
        /// Places a new item: checks slot rules, build timing and builders, restrictions and count
        /// limits, asks the caller to spend the cost, then allocates an id and stores the item. Any
        /// check that fails throws before spending and before an id is allocated.
        /// </summary>
        public virtual void createItem(double time, string defId, int x, int y, object cost, bool spendReal, global::haxe.lang.Function spendCostHandler, global::haxe.lang.Function ensureRestrictionsHandler, int level, int perkLimitExtension, string slotId) {
            object def = this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", defId}));
            if ((def == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:201: characters 19-51)");
            }
            
            // Slot checks run only when a slotId is given; without one the item is placed by
            // coordinates alone.
            if ((slotId != default(string))) {
                // A slot placement needs a definition that declares a slotType; the error text
                // says the building has no slot binding.
                if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "slotType", 548525016, true)) == default(string))) {
                    throw haxe.lang.HaxeException.wrap("Попытка построить в слоте здание не имеющее привязки слоту");
                }
                
                // The slot must not already be held by another item; the error names the slot.
                if (this.isSlotTaken(slotId)) {
                    throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Слот ", ((string) (slotId) )), " уже занят зданием"));
                }
                
                // The slot itself must exist under mapSlots.
                object slotDef = this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapSlots", slotId}));
                if ((slotDef == null)) {
                    throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:211: characters 27-60)");
                }
                
                string slotType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "slotType", 548525016, true));
                if ((slotType == default(string))) {
                    throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:212: characters 36-55)");
                }
                
                // The slot's type must equal the building's slotType; the error shows both values.
                if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(slotDef, "type", 1292432058, true)) != slotType)) {
                    throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Попытка поставить здание не в тот слот (", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(slotDef, "type", 1292432058, true))), " != "), slotType), ")"));
                }
                
            }
            
            object buildDurationObj = global::haxe.lang.Runtime.getField(def, "buildDuration", 257852578, true);
            // A missing buildDuration counts as 0, which makes the item idle at once.
            double buildDuration = ((buildDurationObj == null) ? (0) : global::haxe.lang.Runtime.toDouble(buildDurationObj));
            string state = "idle";
            double endTime = time;
            // A positive duration starts the item in "building" until time + buildDuration.
            // Example: time 500, buildDuration 120 gives endTime 620.
            if ((buildDuration > 0)) {
                state = "building";
                endTime = time + buildDuration;
                // Timed builds need a "building" key in levels[0].states, so the first level must
                // define that state.
                if ((! (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>)global::haxe.lang.Runtime.getField(def, "levels", 609205871, true)).__get(0), "states", 100391234, true), "building")) )) {
                    throw haxe.lang.HaxeException.wrap("should have building state");
                }
                
                // Timed builds also need a free builder, using the same count as getFreeBuilders.
                if ((this.getFreeBuilders() < 1)) {
                    throw haxe.lang.HaxeException.wrap("buy more builders");
                }
                
            }
            else {
                // Instant builds get endTime = time + expireDuration when one is defined,
                // otherwise endTime stays equal to time.
                object expireObj = global::haxe.lang.Runtime.getField(def, "expireDuration", 1748911699, true);
                if ((expireObj != null)) {
                    endTime = (time + global::haxe.lang.Runtime.toDouble(expireObj));
                }
                
            }
            
            object restriction = global::haxe.lang.Runtime.getField(def, "restriction", 996864012, true);
            if ((restriction != null)) {
                // Restriction checks are delegated to the caller's handler, which gets the
                // restriction object as its single argument.
                ensureRestrictionsHandler.__hx_invoke1_o(((double) (0.0) ), ((object) (restriction) ));
            }
            
            // The per-type cap from the headquarters level is raised by perkLimitExtension.
            // Example: cap 3, extension 1 gives 4.
            int limit = this.getMapItemLimit(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "type", 1292432058, true)));
            limit += ((int) (perkLimitExtension) );
            // A positive cap is checked against the count of placed items of the same type; a cap
            // of 0 or less switches to the market-type check instead.
            if ((limit > 0)) {
                int itemsCount = this.getMapItemsCount(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "type", 1292432058, true)));
                // Logs the cap and the current count before comparing them.
                global::haxe.Log.trace.__hx_invoke2_o(((double) (limit) ), haxe.lang.Runtime.undefined, ((double) (0.0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351, 1830310359}, new object[]{"createItem", "evtedor.MapStorage", "MapStorage.hx", new global::haxe.root.Array<object>(new object[]{itemsCount})}, new int[]{1981972957}, new double[]{240.0}));
                // With cap 4 and 4 items already placed the build is refused; the error names the
                // type and the headquarters level.
                if ((limit <= itemsCount)) {
                    throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Достигнуто максимальное количество построек типа ", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "type", 1292432058, true))), " на данном уровне штаба"));
                }
                
            }
            else {
                // Without a type cap, the number of items sharing this definition's marketType
                // must stay below getMarketTypeLimit for it.
                int marketLimit = this.getMarketTypeLimit(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "marketType", 193340054, true)));
                if ((this.countItemsByMarketType(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "marketType", 193340054, true))) >= marketLimit)) {
                    throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Достигнуто максимальное количество построек с marketType=", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "marketType", 193340054, true))), " для данного уровня подпольной фабрики."));
                }
                
            }
            
            // Spending gets defId, the caller's cost, a build-start reason with the level, the
            // build duration, false for instant, spendReal, a "building" tag ("headquerters" for
            // the headquarters defId) and null.
            spendCostHandler.__hx_invokeDynamic(new object[]{defId, cost, ResourceChangeReason.MapItemBuildStart(defId, level), buildDuration, false, spendReal, ((defId != "headquarters")) ? ("building") : ("headquerters"), ((object) (null) )});
            object item = null;
            // The id is allocated only after spending, and the counter is persisted by
            // getNextItemId.
            int itemId = this.getNextItemId();
            object coords = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{120, 121}, new double[]{((double) (x) ), ((double) (y) )});
            // The state holds stateId ("idle" or "building"), time, and endTime as worked out
            // above.
            object state1 = new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{state}, new int[]{99632527, 790726024}, new double[]{time, endTime});
            // The stored item carries state, coords, defId, itemId and level.
            item = new global::haxe.lang.DynamicObject(new int[]{67859985, 1216652318, 1461859584}, new object[]{state1, coords, defId}, new int[]{151629774, 1919096196}, new double[]{itemId, level});
            // slotId is written only for slot placements, which is what isSlotTaken and
            // getBuildings look at.
            if ((slotId != default(string))) {
                global::haxe.lang.Runtime.setField(item, "slotId", 1946687865, ((object) (slotId) ));
            }
            
            // Stores the item under its id and notifies changeHandler.
            this.addItem(((object) (item) ));
        }
        
        /// <summary>
        /// Returns 0 in this class, so the market-type check in createItem compares against 0
        /// unless a subclass overrides this.
        /// </summary>
        public virtual int getMarketTypeLimit(string marketType) {
            return 0;
        }
        
        /// <summary>
        /// Counts placed items whose definition has the given marketType, looking up
        /// mapItems/&lt;defId&gt;/marketType for each.
        /// </summary>
        public virtual int countItemsByMarketType(string type) {
            int amount = 0;
            object this1 = this.getRoot();
            object itemsObj = ((this1 == null) ? ((object) null) : global::haxe.lang.Runtime.getField(this1, "items", 1108126720, true));
            if ((itemsObj == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:278: characters 24-41)");
            }
            
            object hqLevel = itemsObj;
            int i = 0;
            global::haxe.root.Array<object> keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (hqLevel) ));
            while ((i < keys.length)) {
                if ((global::haxe.lang.Runtime.toString(this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(hqLevel, global::haxe.lang.Runtime.toString(keys.__get(i++))), "defId", 1461859584, true)), "marketType"}))) == type)) {
                    amount++;
                }
                
            }
            
            return amount;
        }
        
        /// <summary>
        /// Places a hero place item with a caller-chosen itemId at x, y after checking that its
        /// square footprint overlaps nothing.
        /// </summary>
        public virtual void createHeroPlace(double time, int itemId, int heroId, int x, int y, string ownerId) {
            object def = this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", "heroPlace"}));
            if ((def == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:288: characters 19-69)");
            }
            
            object w = null;
            // The footprint is a square: both sides use the heroPlace definition's single size
            // value.
            int sizeX = ((int) (global::haxe.lang.Runtime.getField_f(def, "size", 1280549057, true)) );
            int sizeY = ((int) (global::haxe.lang.Runtime.getField_f(def, "size", 1280549057, true)) );
            w = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{104, 119, 120, 121}, new double[]{((double) (sizeY) ), ((double) (sizeX) ), ((double) (x) ), ((double) (y) )});
            // Passing null as ignoreId means every existing item is checked.
            bool fits = this.canPut(((object) (w) ), null);
            if ((! (fits) )) {
                throw haxe.lang.HaxeException.wrap("Error create heroPlace, place is occupied");
            }
            
            object item = null;
            object coords = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{120, 121}, new double[]{((double) (x) ), ((double) (y) )});
            // A hero place starts idle with endTime 0.
            object state = new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"idle"}, new int[]{99632527, 790726024}, new double[]{time, 0.0});
            // The item stores heroId, the given itemId and level 0 next to state, coords and the
            // fixed defId "heroPlace".
            item = new global::haxe.lang.DynamicObject(new int[]{67859985, 1216652318, 1461859584}, new object[]{state, coords, "heroPlace"}, new int[]{138734197, 151629774, 1919096196}, new double[]{heroId, itemId, 0.0});
            // ownerId is stored only when given.
            if ((ownerId != null)) {
                global::haxe.lang.Runtime.setField(item, "ownerId", 896764654, ((object) (ownerId) ));
            }
            
            // The itemId is not drawn from getNextItemId, so the caller is responsible for
            // choosing it.
            this.addItem(((object) (item) ));
        }
        
        /// <summary>
        /// Moves an item to x, y if its footprint at the new place overlaps no other item.
        /// </summary>
        public virtual void moveItem(int itemId, int x, int y) {
            object this1 = this.getRoot();
            object item = null;
            if ((this1 != null)) {
                object itemsObj = global::haxe.lang.Runtime.getField(this1, "items", 1108126720, true);
                item = ((itemsObj == null) ? ((object) (null) ) : global::haxe.root.Reflect.field(itemsObj, global::haxe.root.Std.@string(((object) (itemId) ))));
            }
            
            if ((item == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:318: characters 20-45)");
            }
            
            // Starts from the item's current rectangle so the size comes from its definition; only
            // x and y are replaced.
            object rect = this.getRect(((object) (item) ));
            global::haxe.lang.Runtime.setField_f(((object) (rect) ), "x", 120, ((double) (x) ));
            global::haxe.lang.Runtime.setField_f(((object) (rect) ), "y", 121, ((double) (y) ));
            // The item's own key is ignored so it does not collide with its old position.
            if ((! (this.canPut(((object) (rect) ), global::haxe.root.Std.@string(((object) ((int) (itemId)) )))) )) {
                throw haxe.lang.HaxeException.wrap("Error moving item.");
            }
            
            // Writes new coords for the item; unlike the other mutators this does not notify
            // changeHandler.
            this._set(new global::haxe.root.Array<object>(new object[]{"items", global::haxe.root.Std.@string(((object) ((int) (itemId)) )), "coords"}), ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{120, 121}, new double[]{((double) (x) ), ((double) (y) )})) ));
        }
        
        /// <summary>
        /// Returns false as soon as the rectangle overlaps any placed item, true otherwise; an
        /// empty map returns true.
        /// </summary>
        public virtual bool canPut(object rect, string ignoreId) {
            object this1 = this.getRoot();
            object itemsObj = ((this1 == null) ? ((object) null) : global::haxe.lang.Runtime.getField(this1, "items", 1108126720, true));
            if ((itemsObj == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:330: characters 24-41)");
            }
            
            object hqLevel = itemsObj;
            int i = 0;
            global::haxe.root.Array<object> keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (hqLevel) ));
            while ((i < keys.length)) {
                string key = global::haxe.lang.Runtime.toString(keys.__get(i));
                i++;
                // Skips the item being moved; ignoreId is compared against the string key.
                if ((key == ignoreId)) {
                    continue;
                }
                
                object them = this.getRect(((object) (global::haxe.root.Reflect.field(hqLevel, key)) ));
                // Items whose definition size is 0 have a 0 by 0 rectangle and never block
                // placement.
                if (((((int) (global::haxe.lang.Runtime.getField_f(them, "w", 119, true)) ) == 0) && (((int) (global::haxe.lang.Runtime.getField_f(them, "h", 104, true)) ) == 0))) {
                    continue;
                }
                
                // Overlap uses half-open edges, so rectangles that only touch along a side do not
                // block each other.
                if (this.rectsIntersect(((object) (rect) ), ((object) (them) ))) {
                    return false;
                }
                
            }
            
            return true;
        }
        
        /// <summary>
        /// Finds a free square near a point within a location: builds an obstacle map from the
        /// location's buildContour, marks every placed item on it, and asks the controller for the
        /// nearest free spot of the given size.
        /// </summary>
        public virtual object getNearestFreeRect(int pointX, int pointY, int size, string locationId) {
            object def = this.defs._get(new global::haxe.root.Array<object>(new object[]{"locations", locationId}));
            if ((def == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:346: characters 24-62)");
            }
            
            // A fresh controller is built on each call, so nothing is cached between calls.
            global::evtedor.modules.MapObstaclesController mapObstaclesController = new global::evtedor.modules.MapObstaclesController(((global::haxe.root.Array<object>)global::haxe.lang.Runtime.getField(def, "buildContour", 735533132, true)));
            object this1 = this.getRoot();
            object itemsObj = ((this1 == null) ? ((object) null) : global::haxe.lang.Runtime.getField(this1, "items", 1108126720, true));
            if ((itemsObj == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:349: characters 24-41)");
            }
            
            object hqLevel = itemsObj;
            int i = 0;
            global::haxe.root.Array<object> keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (hqLevel) ));
            while ((i < keys.length)) {
                object rect = this.getRect(((object) (global::haxe.root.Reflect.field(hqLevel, global::haxe.lang.Runtime.toString(keys.__get(i++)))) ));
                // Each item is marked by x, y and its width only; footprints here are squares, so
                // width stands for both sides.
                mapObstaclesController.addItemToWorldMap(((int) (global::haxe.lang.Runtime.getField_f(rect, "x", 120, true)) ), ((int) (global::haxe.lang.Runtime.getField_f(rect, "y", 121, true)) ), ((int) (global::haxe.lang.Runtime.getField_f(rect, "w", 119, true)) ));
            }
            
            return mapObstaclesController.getNearestFreeRect(pointX, pointY, size);
        }
        
        /// <summary>
        /// Writes a new level for an item and tells changeHandler the level it had before.
        /// </summary>
        public virtual void changeItemLevel(int itemId, int level) {
            object this1 = this.getRoot();
            object item = null;
            if ((this1 != null)) {
                object itemsObj = global::haxe.lang.Runtime.getField(this1, "items", 1108126720, true);
                item = ((itemsObj == null) ? ((object) (null) ) : global::haxe.root.Reflect.field(itemsObj, global::haxe.root.Std.@string(((object) (itemId) ))));
            }
            
            if ((item == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:359: characters 23-48)");
            }
            
            // The old level is taken before the write so the handler receives the previous value.
            int oldLevel = ((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) );
            this._set(new global::haxe.root.Array<object>(new object[]{"items", global::haxe.root.Std.@string(((object) ((int) (itemId)) )), "level"}), ((object) ((int) (level)) ));
            this.changeHandler.itemLevelChanged(((object) (item) ), oldLevel);
        }
        
        /// <summary>
        /// Stores the item at items/&lt;itemId&gt; and then raises itemAdded; the id is read from
        /// the item itself.
        /// </summary>
        public virtual void addItem(object mapItem) {
            this._set(new global::haxe.root.Array<object>(new object[]{"items", global::haxe.root.Std.@string(((object) ((int) (global::haxe.lang.Runtime.getField_f(mapItem, "itemId", 151629774, true))) ))}), ((object) (mapItem) ));
            this.changeHandler.itemAdded(((object) (mapItem) ));
        }
        
        /// <summary>
        /// Removes an item and raises itemRemoved; an unknown id does nothing and does not throw.
        /// </summary>
        public virtual void deleteItem(int itemId) {
            global::evtedor.MapStorage me = this;
            object this1 = this.getRoot();
            object item = null;
            if ((this1 != null)) {
                object itemsObj = global::haxe.lang.Runtime.getField(this1, "items", 1108126720, true);
                item = ((itemsObj == null) ? ((object) (null) ) : global::haxe.root.Reflect.field(itemsObj, global::haxe.root.Std.@string(((object) (itemId) ))));
            }
            
            // The handler is told only when an item was found and deleted, and it gets the item
            // object read before deletion.
            if ((item != null)) {
                me._delete(new global::haxe.root.Array<object>(new object[]{"items", global::haxe.root.Std.@string(((object) ((int) (itemId)) ))}));
                me.changeHandler.itemRemoved(((object) (item) ));
            }
            
        }
        
        /// <summary>
        /// Ends a "building" or "upgrade" timer and sets the item idle, applying its expiry if the
        /// definition has one.
        /// </summary>
        public virtual void finishCreateItem(double time, int itemId, bool speedUp) {
            object this1 = this.getRoot();
            object item = null;
            if ((this1 != null)) {
                object itemsObj = global::haxe.lang.Runtime.getField(this1, "items", 1108126720, true);
                item = ((itemsObj == null) ? ((object) (null) ) : global::haxe.root.Reflect.field(itemsObj, global::haxe.root.Std.@string(((object) (itemId) ))));
            }
            
            if ((item == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:378: characters 23-48)");
            }
            
            object def = this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
            if ((def == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:379: characters 19-59)");
            }
            
            // The finish time is the endTime from the current state.
            double endTime = global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "endTime", 790726024, true);
            // A speed-up finishes now, replacing endTime with the given time.
            if (speedUp) {
                endTime = time;
            }
            else if ((endTime > time)) {
                throw haxe.lang.HaxeException.wrap("wrong time to build");
            }
            
            double expireTime = ((double) (0.0) );
            object expireObj = global::haxe.lang.Runtime.getField(def, "expireDuration", 1748911699, true);
            if ((expireObj != null)) {
                // Expiry counts from the finish time. Example: endTime 620 and expireDuration 300
                // give 920; no expireDuration leaves 0.
                expireTime = (endTime + global::haxe.lang.Runtime.toDouble(expireObj));
            }
            
            // The new idle state holds the finish time and the expiry time, and the change goes
            // through setMapItemState so the handler is notified.
            this.setMapItemState(((object) (item) ), ((object) (new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"idle"}, new int[]{99632527, 790726024}, new double[]{endTime, expireTime})) ));
        }
        
        /// <summary>
        /// Moves the end of a running "upgrade" or "building" timer earlier by span.
        /// </summary>
        public virtual void speedupState(int itemId, double span) {
            object this1 = this.getRoot();
            object item = null;
            if ((this1 != null)) {
                object itemsObj = global::haxe.lang.Runtime.getField(this1, "items", 1108126720, true);
                item = ((itemsObj == null) ? ((object) (null) ) : global::haxe.root.Reflect.field(itemsObj, global::haxe.root.Std.@string(((object) (itemId) ))));
            }
            
            if ((item == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:413: characters 23-48)");
            }
            
            // Works on a copy of the state so the stored state is changed only through
            // setMapItemState.
            object state = global::evtedor.core.CopyObject.copyObjectDynamic(global::haxe.lang.Runtime.getField(item, "state", 67859985, true));
            // Only "upgrade" and "building" states can be sped up; the error names the item id and
            // the current stateId.
            if ((((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)) != "upgrade")) && ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)) != "building")))) {
                throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Wrong state to speedup of ", ((string) (global::haxe.lang.Runtime.toString(itemId)) )), ": "), ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true))) )));
            }
            
            // Example: endTime 500 with span 120 becomes 380. Nothing here limits the result, so
            // endTime can fall below the current time, after which finishCreateItem accepts it.
            global::haxe.lang.Runtime.setField_f(((object) (state) ), "endTime", 790726024, (global::haxe.lang.Runtime.getField_f(((object) (state) ), "endTime", 790726024, true) - span));
            this.setMapItemState(((object) (item) ), state);
        }
        
        /// <summary>
        /// Cancels a build in progress by deleting the item; the caller's cost is not refunded
        /// here.
        /// </summary>
        public virtual void abortCreateItem(double time, int itemId) {
            object this1 = this.getRoot();
            object item = null;
            if ((this1 != null)) {
                object itemsObj = global::haxe.lang.Runtime.getField(this1, "items", 1108126720, true);
                item = ((itemsObj == null) ? ((object) (null) ) : global::haxe.root.Reflect.field(itemsObj, global::haxe.root.Std.@string(((object) (itemId) ))));
            }
            
            if ((item == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:422: characters 23-50)");
            }
            
            // Only items in "building" state can be aborted; upgrades cannot.
            if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)) != "building")) {
                throw haxe.lang.HaxeException.wrap("not in building state");
            }
            
            // Once time has reached endTime the build counts as done and cannot be aborted.
            // Example: endTime 620 at time 620 throws.
            if ((time >= global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "endTime", 790726024, true))) {
                throw haxe.lang.HaxeException.wrap("can't abort, already built");
            }
            
            // Removes the item and raises itemRemoved, then logs the abort.
            this.deleteItem(itemId);
            global::haxe.Log.trace.__hx_invoke2_o(((double) (0.0) ), "building aborted", ((double) (0.0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"abortCreateItem", "evtedor.MapStorage", "MapStorage.hx"}, new int[]{1981972957}, new double[]{430.0}));
        }
        
        /// <summary>
        /// Builds the rectangle an item covers: x and y from its coords, width and height both from
        /// its definition's size.
        /// </summary>
        public virtual object getRect(object item) {
            object def = this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
            if ((def == null)) {
                throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/MapStorage.hx:434: characters 19-56)");
            }
            
            int x = ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(item, "coords", 1216652318, true), "x", 120, true)) );
            int y = ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(item, "coords", 1216652318, true), "y", 121, true)) );
            // Coordinates and size are truncated to int before use.
            int sizeX = ((int) (global::haxe.lang.Runtime.getField_f(def, "size", 1280549057, true)) );
            int sizeY = ((int) (global::haxe.lang.Runtime.getField_f(def, "size", 1280549057, true)) );
            return new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{104, 119, 120, 121}, new double[]{((double) (sizeY) ), ((double) (sizeX) ), ((double) (x) ), ((double) (y) )});
        }
        
        /// <summary>
        /// Two rectangles overlap only if their x spans and their y spans both overlap.
        /// </summary>
        public virtual bool rectsIntersect(object rect1, object rect2) {
            if ((! (this.segmentsIntersect(((int) (global::haxe.lang.Runtime.getField_f(rect1, "x", 120, true)) ), (((int) (global::haxe.lang.Runtime.getField_f(rect1, "x", 120, true)) ) + ((int) (global::haxe.lang.Runtime.getField_f(rect1, "w", 119, true)) )), ((int) (global::haxe.lang.Runtime.getField_f(rect2, "x", 120, true)) ), (((int) (global::haxe.lang.Runtime.getField_f(rect2, "x", 120, true)) ) + ((int) (global::haxe.lang.Runtime.getField_f(rect2, "w", 119, true)) )))) )) {
                return false;
            }
            
            if ((! (this.segmentsIntersect(((int) (global::haxe.lang.Runtime.getField_f(rect1, "y", 121, true)) ), (((int) (global::haxe.lang.Runtime.getField_f(rect1, "y", 121, true)) ) + ((int) (global::haxe.lang.Runtime.getField_f(rect1, "h", 104, true)) )), ((int) (global::haxe.lang.Runtime.getField_f(rect2, "y", 121, true)) ), (((int) (global::haxe.lang.Runtime.getField_f(rect2, "y", 121, true)) ) + ((int) (global::haxe.lang.Runtime.getField_f(rect2, "h", 104, true)) )))) )) {
                return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// Checks half-open spans [as, ae) and [bs, be). Examples: [0,2) and [2,4) give 0 &lt; 2
        /// and 2 &gt; 2 false, so no overlap; [1,3) and [2,5) give 3 &gt; 2, true; [4,6) and [1,3)
        /// give 3 &gt; 4 false.
        /// </summary>
        public virtual bool segmentsIntersect(int @as, int ae, int bs, int be) {
            if ((@as < bs)) {
                return (ae > bs);
            }
            
            return (be > @as);
        }
        
        /// <summary>
        /// Writes a value at a path of string keys into the backing storage; this class throws, so
        /// the subclass must supply it.
        /// </summary>
        public virtual void _set(global::haxe.root.Array<object> path, object value) {
            throw haxe.lang.HaxeException.wrap("not implemented");
        }
        
        /// <summary>
        /// Removes the value at a path of string keys; throws in this class.
        /// </summary>
        public virtual void _delete(global::haxe.root.Array<object> path) {
            throw haxe.lang.HaxeException.wrap("not implemented");
        }
        
        /// <summary>
        /// Returns the root object holding items, lastItemId and builders; throws in this class, so
        /// no query here works without an override.
        /// </summary>
        public virtual object getRoot() {
            throw haxe.lang.HaxeException.wrap("not implemented");
        }
        
        /// <summary>
        /// Lets dynamic code set the two fields by name hash; other hashes go to the base class.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
            switch (hash) {
                case 648696890:
                {
                    this.changeHandler = ((global::evtedor.modules.MapChangeHandler) (value) );
                    return value;
                }
                
                case 1114002190:
                {
                    this.defs = ((global::evtedor.core.DefStorage) (value) );
                    return value;
                }
                
                default:
                {
                    return base.__hx_setField(field, hash, value, handleProperties);
                }
                
            }
            
        }
        
        /// <summary>
        /// Resolves a name hash to a bound closure for each method, or to the current value of defs
        /// or changeHandler; unknown hashes go to the base class.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            switch (hash) {
                case 506568152:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("getRoot") ), ((int) (506568152) ))) );
                }
                
                case 1498403274:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("_delete") ), ((int) (1498403274) ))) );
                }
                
                case 1059250339:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("_set") ), ((int) (1059250339) ))) );
                }
                
                case 776488799:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("segmentsIntersect") ), ((int) (776488799) ))) );
                }
                
                case 1303141392:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("rectsIntersect") ), ((int) (1303141392) ))) );
                }
                
                case 506068186:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("getRect") ), ((int) (506068186) ))) );
                }
                
                case 858640895:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("abortCreateItem") ), ((int) (858640895) ))) );
                }
                
                case 958532879:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("speedupState") ), ((int) (958532879) ))) );
                }
                
                case 1831506018:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("finishCreateItem") ), ((int) (1831506018) ))) );
                }
                
                case 420258526:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("deleteItem") ), ((int) (420258526) ))) );
                }
                
                case 33359828:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("addItem") ), ((int) (33359828) ))) );
                }
                
                case 753474529:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("changeItemLevel") ), ((int) (753474529) ))) );
                }
                
                case 1902829176:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("getNearestFreeRect") ), ((int) (1902829176) ))) );
                }
                
                case 941985951:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("canPut") ), ((int) (941985951) ))) );
                }
                
                case 1752641732:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("moveItem") ), ((int) (1752641732) ))) );
                }
                
                case 567655377:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("createHeroPlace") ), ((int) (567655377) ))) );
                }
                
                case 957671838:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("countItemsByMarketType") ), ((int) (957671838) ))) );
                }
                
                case 1165683919:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("getMarketTypeLimit") ), ((int) (1165683919) ))) );
                }
                
                case 1481475631:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("createItem") ), ((int) (1481475631) ))) );
                }
                
                case 1233606175:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("isSlotTaken") ), ((int) (1233606175) ))) );
                }
                
                case 1610085270:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("completeUpgradeItem") ), ((int) (1610085270) ))) );
                }
                
                case 1035783831:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("setUpgradeState") ), ((int) (1035783831) ))) );
                }
                
                case 937185412:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("setMapItemState") ), ((int) (937185412) ))) );
                }
                
                case 755399842:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("getMapItemLimit") ), ((int) (755399842) ))) );
                }
                
                case 1910773323:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("getMapItemsByType") ), ((int) (1910773323) ))) );
                }
                
                case 1890786293:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("getMapItemsCount") ), ((int) (1890786293) ))) );
                }
                
                case 2025473616:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("getHqMapItem") ), ((int) (2025473616) ))) );
                }
                
                case 1726471847:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("getHeadquartersLevel") ), ((int) (1726471847) ))) );
                }
                
                case 1825385885:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("getHeadquarters") ), ((int) (1825385885) ))) );
                }
                
                case 175431689:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("getBuildings") ), ((int) (175431689) ))) );
                }
                
                case 2085754746:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("getFreeBuilders") ), ((int) (2085754746) ))) );
                }
                
                case 447593815:
                {
                    return ((haxe.lang.Closure) (new haxe.lang.Closure(((haxe.lang.HxObject) (this) ), ((string) ("getNextItemId") ), ((int) (447593815) ))) );
                }
                
                case 648696890:
                {
                    return this.changeHandler;
                }
                
                case 1114002190:
                {
                    return this.defs;
                }
                
                default:
                {
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                }
                
            }
            
        }
        
        /// <summary>
        /// Calls a method by name hash, converting each dynamic argument to the parameter's type;
        /// methods with a result return it directly.
        /// </summary>
        public override object __hx_invokeField(string field, int hash, object[] dynargs) {
            switch (hash) {
                case 506568152:
                {
                    return this.getRoot();
                }
                
                case 1498403274:
                {
                    this._delete(((global::haxe.root.Array<object>) (dynargs[0]) ));
                    break;
                }
                
                case 1059250339:
                {
                    this._set(((global::haxe.root.Array<object>) (dynargs[0]) ), dynargs[1]);
                    break;
                }
                
                case 776488799:
                {
                    return this.segmentsIntersect(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]));
                }
                
                case 1303141392:
                {
                    return this.rectsIntersect(dynargs[0], dynargs[1]);
                }
                
                case 506068186:
                {
                    return this.getRect(dynargs[0]);
                }

                case 858640895:
                {
                    this.abortCreateItem(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
                    break;
                }
                
                case 958532879:
                {
                    this.speedupState(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
                    break;
                }
                
                case 1831506018:
                {
                    this.finishCreateItem(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toBool(dynargs[2]));
                    break;
                }
                
                case 420258526:
                {
                    this.deleteItem(global::haxe.lang.Runtime.toInt(dynargs[0]));
                    break;
                }
                
                case 33359828:
                {
                    this.addItem(dynargs[0]);
                    break;
                }
                
                case 753474529:
                {
                    this.changeItemLevel(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
                    break;
                }
                
                case 1902829176:
                {
                    return this.getNearestFreeRect(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toString(dynargs[3]));
                }
                
                case 941985951:
                {
                    return this.canPut(dynargs[0], global::haxe.lang.Runtime.toString(dynargs[1]));
                }
                
                case 1752641732:
                {
                    this.moveItem(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]));
                    break;
                }
                
                case 567655377:
                {
                    this.createHeroPlace(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]), global::haxe.lang.Runtime.toInt(dynargs[4]), global::haxe.lang.Runtime.toString(dynargs[5]));
                    break;
                }
                
                case 957671838:
                {
                    return this.countItemsByMarketType(global::haxe.lang.Runtime.toString(dynargs[0]));
                }
                
                case 1165683919:
                {
                    return this.getMarketTypeLimit(global::haxe.lang.Runtime.toString(dynargs[0]));
                }
                
                case 1481475631:
                {
                    this.createItem(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]), dynargs[4], global::haxe.lang.Runtime.toBool(dynargs[5]), ((global::haxe.lang.Function) (dynargs[6]) ), ((global::haxe.lang.Function) (dynargs[7]) ), global::haxe.lang.Runtime.toInt(dynargs[8]), global::haxe.lang.Runtime.toInt(dynargs[9]), global::haxe.lang.Runtime.toString(dynargs[10]));
                    break;
                }
                
                case 1233606175:
                {
                    return this.isSlotTaken(global::haxe.lang.Runtime.toString(dynargs[0]));
                }
                
                case 1610085270:
                {
                    this.completeUpgradeItem(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1]);
                    break;
                }
                
                case 1035783831:
                {
                    this.setUpgradeState(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toBool(dynargs[2]), global::haxe.lang.Runtime.toBool(dynargs[3]), ((global::haxe.lang.Function) (dynargs[4]) ), ((global::haxe.lang.Function) (dynargs[5]) ), ((global::haxe.lang.Function) (dynargs[6]) ));
                    break;
                }
                
                case 937185412:
                {
                    this.setMapItemState(dynargs[0], dynargs[1]);
                    break;
                }
                
                case 755399842:
                {
                    return this.getMapItemLimit(global::haxe.lang.Runtime.toString(dynargs[0]));
                }
                
                case 1910773323:
                {
                    return this.getMapItemsByType(global::haxe.lang.Runtime.toString(dynargs[0]));
                }
                
                case 1890786293:
                {
                    return this.getMapItemsCount(global::haxe.lang.Runtime.toString(dynargs[0]));
                }
                
                case 2025473616:
                {
                    return this.getHqMapItem();
                }
                
                case 1726471847:
                {
                    return this.getHeadquartersLevel();
                }
                
                case 1825385885:
                {
                    return this.getHeadquarters();
                }
                
                case 175431689:
                {
                    return this.getBuildings(global::haxe.lang.Runtime.toBool(dynargs[0]));
                }
                
                case 2085754746:
                {
                    return this.getFreeBuilders();
                }
                
                case 447593815:
                {
                    return this.getNextItemId();
                }
                
                default:
                {
                    return base.__hx_invokeField(field, hash, dynargs);
                }
                
            }
            
            // Reached only by the void methods above, which break out of the switch, so they
            // return null.
            return null;
        }
        
        /// <summary>
        /// Lists this class's two instance fields before adding the base class's fields.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array<string> baseArr) {
            baseArr.push("changeHandler");
            baseArr.push("defs");
            base.__hx_getFields(baseArr);
        }
    }
}
