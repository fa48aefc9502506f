/*
 * Answers read-only questions about map layouts saved in slots and about which layout levels are
 * unlocked. Saved layouts are read from the storage data at self.mapLayouts.layouts, keyed by the
 * slot number as a string. Level definitions come from defStorage's mapLayouts.layoutLevels array,
 * where each entry carries restrictions and numOfSlots. restrictionsModule decides which levels
 * are unlocked at call time, so slot counts and the next level change as progress changes. Merging
 * a layout builds a separate storage and LayoutManager instead of using layoutManager, which is
 * read only to compare against the current layout.
 */
using haxe.lang;
using global::System;

namespace evtedor.modules.maplayouts {
	public class MapLayoutQuerires : global::haxe.lang.HxObject {
		/// <summary>
		/// Sets no fields, so all four references stay null until assigned through __hx_setField.
		/// </summary>
		public MapLayoutQuerires(global::haxe.lang.EmptyObject empty) {
		}

		/// <summary>
		/// Delegates to the static helper below, which does all of the field setup.
		/// </summary>
		public MapLayoutQuerires(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defStorage, global::evtedor.modules.RestrictionsModule restrictionsModule, global::evtedor.modules.maplayouts.LayoutManager layoutManager) {
			unchecked
			{
				global::evtedor.modules.maplayouts.MapLayoutQuerires.__hx_ctor_evtedor_modules_maplayouts_MapLayoutQuerires(this, storage, defStorage, restrictionsModule, layoutManager);
			}
		}

		/// <summary>
		/// Stores the four dependencies as given, without null checks; later queries dereference
		/// them, so none may stay null.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_maplayouts_MapLayoutQuerires(global::evtedor.modules.maplayouts.MapLayoutQuerires __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defStorage, global::evtedor.modules.RestrictionsModule restrictionsModule, global::evtedor.modules.maplayouts.LayoutManager layoutManager) {
			unchecked
			{
				__hx_this.storage = storage;
				__hx_this.defStorage = defStorage;
				__hx_this.restrictionsModule = restrictionsModule;
				__hx_this.layoutManager = layoutManager;
			}
		}

		public global::evtedor.core.DataStorage storage;

		public global::evtedor.core.DefStorage defStorage;

		public global::evtedor.modules.RestrictionsModule restrictionsModule;

		public global::evtedor.modules.maplayouts.LayoutManager layoutManager;

		/// <summary>
		/// Throws when slot is past the last unlocked slot. For example, with 3 unlocked slots,
		/// slot 2 passes and slot 3 throws; with no unlocked level, getNumOfSlots returns 0 and
		/// every non-negative slot throws.
		/// </summary>
		public virtual void ensureSlotAvailable(int slot) {
			unchecked
			{
				// The limit is recomputed on every call, so a slot can become available once more
				// restrictions are met.
				bool cond = slot > (this.getNumOfSlots() - 1);
				if (cond) {
					throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Slot ", global::haxe.lang.Runtime.toString(((object) (slot) ))), "is not available"));
				}
			}
		}

		/// <summary>
		/// Runs the range check first, so an out-of-range slot throws rather than reporting empty.
		/// A missing self or mapLayouts entry counts as empty.
		/// </summary>
		public virtual bool isSlotEmpty(int slot) {
			unchecked
			{
				this.ensureSlotAvailable(slot);
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object view = ((self != null) ? global::haxe.lang.Runtime.getField(self, "mapLayouts", 1769017165, true) : null);
				if ((view == null)) {
					return true;
				}
				// Only the presence of the key matters, whatever its value; slot 2 is looked up as
				// the field "2".
				return !(global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(view, "layouts", 1222649481, true), global::haxe.root.Std.@string(((object) (slot) ))));
			}
		}

		/// <summary>
		/// Returns the largest numOfSlots among unlocked levels, not the value of the last unlocked
		/// one. With levels of 2, 4 and 3 slots where only the first two are met, the result is 4.
		/// An empty array or no met level gives 0.
		/// </summary>
		public virtual int getNumOfSlots() {
			unchecked
			{
				global::haxe.root.Array layoutLevels = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(this.defStorage._get(new global::haxe.root.Array(new object[]{"mapLayouts"})), "layoutLevels", 1066679481, true)) );
				int maxNumOfSlots = 0;
				{
					int index = 0;
					while ((index < layoutLevels.length)) {
						object levelObj = layoutLevels.__get(index);
						index++;
						// Because of short-circuit evaluation, numOfSlots is only read for levels
						// whose restrictions are met.
						if ((this.restrictionsModule.areRestrictionsMet(global::haxe.lang.Runtime.getField(levelObj, "restrictions", 1109859047, true)) && (((int) (global::haxe.lang.Runtime.getField_f(levelObj, "numOfSlots", 307190392, true)) ) > maxNumOfSlots))) {
							maxNumOfSlots = ((int) (global::haxe.lang.Runtime.getField_f(levelObj, "numOfSlots", 307190392, true)) );
						}
					}
				}
				return maxNumOfSlots;
			}
		}

		/// <summary>
		/// Like getNumOfSlots, but it treats a level as reached from its mapItems.headquarters
		/// requirement alone, compared with the given level, and ignores all other restrictions.
		/// Levels needing HQ 1, 3 and 5 with 2, 3 and 4 slots give 3 for level 3 and 0 for level 0.
		/// </summary>
		public virtual int getNumOfSlotsOnHqLevel(int level) {
			unchecked
			{
				global::haxe.root.Array layoutLevels = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(this.defStorage._get(new global::haxe.root.Array(new object[]{"mapLayouts"})), "layoutLevels", 1066679481, true)) );
				int maxNumOfSlots = 0;
				{
					int index = 0;
					while ((index < layoutLevels.length)) {
						object levelObj = layoutLevels.__get(index);
						index++;
						object view = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(levelObj, "restrictions", 1109859047, true), "mapItems", 961485764, true);
						// A level whose restrictions have no mapItems entry is skipped, so it
						// never counts as reached here.
						if ((((view != null) && (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(view, "headquarters")) <= level)) && (((int) (global::haxe.lang.Runtime.getField_f(levelObj, "numOfSlots", 307190392, true)) ) > maxNumOfSlots))) {
							maxNumOfSlots = ((int) (global::haxe.lang.Runtime.getField_f(levelObj, "numOfSlots", 307190392, true)) );
						}
					}
				}
				return maxNumOfSlots;
			}
		}

		/// <summary>
		/// Returns the array index of the first level whose restrictions are not met, scanning in
		/// array order. A later level that is already met does not affect the result. Throws when
		/// every level is met.
		/// </summary>
		public virtual int getNextLevelOfLayouts() {
			unchecked
			{
				object mapLayouts = this.defStorage._get(new global::haxe.root.Array(new object[]{"mapLayouts"}));
				{
					int index = 0;
					// The length is read once before the loop; the array itself is fetched again
					// on each step.
					int count = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(mapLayouts, "layoutLevels", 1066679481, true)) ).length;
					while ((index < count)) {
						int i = index++;
						if (! (this.restrictionsModule.areRestrictionsMet(global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(mapLayouts, "layoutLevels", 1066679481, true)) ).__get(i), "restrictions", 1109859047, true))) ) {
							return i;
						}
					}
				}
				throw global::haxe.lang.HaxeException.wrap("Похоже, что следующего уровня для лэйаутов нет.");
			}
		}

		/// <summary>
		/// Looks up the next level through getNextLevelOfLayouts, so it throws whenever
		/// maxLevelReached would return true. It also throws when that level's restrictions have no
		/// mapItems entry.
		/// </summary>
		public virtual int getHQLevelForNextLevelOfLayouts() {
			unchecked
			{
				object view = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(this.defStorage._get(new global::haxe.root.Array(new object[]{"mapLayouts"})), "layoutLevels", 1066679481, true)) ).__get(this.getNextLevelOfLayouts()), "restrictions", 1109859047, true), "mapItems", 961485764, true);
				if ((view == null)) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/maplayouts/MapLayoutQuerires.hx:73: characters 16-56)");
				}
				return global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(view, "headquarters"));
			}
		}

		/// <summary>
		/// Returns false exactly when getNextLevelOfLayouts would return an index, and true when
		/// every level is met, including when the level array is empty.
		/// </summary>
		public virtual bool maxLevelReached() {
			unchecked
			{
				object mapLayouts = this.defStorage._get(new global::haxe.root.Array(new object[]{"mapLayouts"}));
				{
					int index = 0;
					int count = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(mapLayouts, "layoutLevels", 1066679481, true)) ).length;
					while ((index < count)) {
						int i = index++;
						if (! (this.restrictionsModule.areRestrictionsMet(global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(mapLayouts, "layoutLevels", 1066679481, true)) ).__get(i), "restrictions", 1109859047, true))) ) {
							return false;
						}
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Lists occupied slot numbers by parsing each key of the layouts object back to an int.
		/// The order is the one orderedKeys returns. A missing self or mapLayouts gives a new empty
		/// array.
		/// </summary>
		public virtual global::haxe.root.Array getTakenSlots() {
			unchecked
			{
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object view = ((self != null) ? global::haxe.lang.Runtime.getField(self, "mapLayouts", 1769017165, true) : null);
				if ((view == null)) {
					return new global::haxe.root.Array(new object[]{});
				}
				global::haxe.root.Array result = new global::haxe.root.Array(new object[]{});
				{
					global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(view, "layouts", 1222649481, true));
					int index = 0;
					while ((index < keys.length)) {
						object slot = keys.__get(index);
						index++;
						result.push(((object) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.toString(slot)))) ));
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Combines getSlotLayout and getMergedLayout. It therefore throws when the player has no
		/// mapLayouts, and it returns null when loading fails.
		/// </summary>
		public virtual object getMergetLayoutOfSlot(int slot) {
			unchecked
			{
				return this.getMergedLayout(this.getSlotLayout(slot));
			}
		}

		/// <summary>
		/// Compares only item keys and their x and y positions; any other item property is ignored.
		/// </summary>
		public virtual bool isCurrentLayoutEqualToSlot(int slot) {
			unchecked
			{
				object currentLayoutItems = global::haxe.lang.Runtime.getField(this.layoutManager.getLayout(), "items", 1108126720, true);
				object other = global::haxe.lang.Runtime.getField(this.getSlotLayout(slot), "items", 1108126720, true);
				global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(currentLayoutItems);
				// The count check comes first so that the key-by-key loop, which only checks that
				// current keys exist in the slot, is enough for equality. A current layout {a,b}
				// against a slot layout {a,b,c} fails here.
				if ((keys.length != global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(other).length)) {
					return false;
				}
				{
					int index = 0;
					while ((index < keys.length)) {
						string k = global::haxe.lang.Runtime.toString(keys.__get(index));
						index++;
						// A current item whose key is missing from the slot makes the layouts
						// differ.
						if (! (global::haxe.root.Reflect.hasField(other, k))) {
							return false;
						}
						object currentItem = global::haxe.root.Reflect.@field(currentLayoutItems, k);
						object otherItem = global::haxe.root.Reflect.@field(other, k);
						if (((((int) (global::haxe.lang.Runtime.getField_f(currentItem, "x", 120, true)) ) != ((int) (global::haxe.lang.Runtime.getField_f(otherItem, "x", 120, true)) )) || (((int) (global::haxe.lang.Runtime.getField_f(currentItem, "y", 121, true)) ) != ((int) (global::haxe.lang.Runtime.getField_f(otherItem, "y", 121, true)) )))) {
							return false;
						}
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Resolves a layout against the current map by loading it into a LayoutManager built on a
		/// fresh storage. That storage holds only the map and self.primaryLocation. Returns null
		/// when loadLayout reports failure, otherwise the layout that manager produces.
		/// </summary>
		public virtual object getMergedLayout(object layout) {
			unchecked
			{
				global::evtedor.core.DataStorage newStorage = new global::evtedor.core.DataStorage(new global::evtedor.core.TransactionManager());
				// Turned off before the _set calls below, which write partial data into the new
				// storage.
				newStorage.validateStorageModification = false;
				// The map is required; without it the merge cannot proceed and an exception is
				// thrown.
				object view1 = global::haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
				if ((view1 == null)) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/maplayouts/MapLayoutQuerires.hx:123: characters 26-54)");
				}
				newStorage._set(new global::haxe.root.Array(new object[]{"map"}), view1);
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				// primaryLocation is converted to a string. A missing self or missing value throws
				// at the next check.
				string primaryLocationValue = ((self != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "primaryLocation", 1648163863, true)) : null);
				if ((primaryLocationValue == null)) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/maplayouts/MapLayoutQuerires.hx:124: characters 43-88)");
				}
				newStorage._set(new global::haxe.root.Array(new object[]{"self", "primaryLocation"}), ((object) (primaryLocationValue) ));
				// The manager is built from the new storage and defStorage, not from this
				// instance's storage or layoutManager.
				global::evtedor.modules.maplayouts.LayoutManager lm = new global::evtedor.modules.maplayouts.LayoutManager(((global::evtedor.MapStorage) (new global::evtedor.TestMapStorage(((global::evtedor.core.GenericDataStorage) (newStorage) ), this.defStorage)) ), newStorage, this.defStorage);
				if ((! (lm.loadLayout(layout)))) {
					return null;
				}
				return lm.getLayout();
			}
		}

		/// <summary>
		/// Unlike isSlotEmpty, a missing self or mapLayouts throws here instead of counting as
		/// empty. No range check is made on slot.
		/// </summary>
		public virtual object getSlotLayout(int slot) {
			unchecked
			{
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object view = ((self != null) ? global::haxe.lang.Runtime.getField(self, "mapLayouts", 1769017165, true) : null);
				if ((view == null)) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/maplayouts/MapLayoutQuerires.hx:135: characters 26-61)");
				}
				return global::haxe.root.Reflect.@field(global::haxe.lang.Runtime.getField(view, "layouts", 1222649481, true), global::haxe.root.Std.@string(((object) (slot) )));
			}
		}


		/// <summary>
		/// Assigns one of the four dependency fields, chosen by the field-name hash. The C# cast
		/// throws InvalidCastException when value has an incompatible type. Unknown hashes go to
		/// the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked
			{
				switch (hash) {
					case 1416336611:
					{
						this.layoutManager = ((global::evtedor.modules.maplayouts.LayoutManager) (value) );
						return value;
					}
				
					case 45902579:
					{
						this.restrictionsModule = ((global::evtedor.modules.RestrictionsModule) (value) );
						return value;
					}
				
					case 845725686:
					{
						this.defStorage = ((global::evtedor.core.DefStorage) (value) );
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
		/// Method names return a Closure bound to this instance, field names return the current
		/// reference, and anything else is handled by the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked
			{
				switch (hash) {
					case 1839525758:
					{
						return new global::haxe.lang.Closure(this, "getSlotLayout", 1839525758);
					}
				
					case 1443725356:
					{
						return new global::haxe.lang.Closure(this, "getMergedLayout", 1443725356);
					}
				
					case 971692788:
					{
						return new global::haxe.lang.Closure(this, "isCurrentLayoutEqualToSlot", 971692788);
					}
				
					case 589658129:
					{
						return new global::haxe.lang.Closure(this, "getMergetLayoutOfSlot", 589658129);
					}
				
					case 1223853348:
					{
						return new global::haxe.lang.Closure(this, "getTakenSlots", 1223853348);
					}
				
					case 235029042:
					{
						return new global::haxe.lang.Closure(this, "maxLevelReached", 235029042);
					}
				
					case 1718466981:
					{
						return new global::haxe.lang.Closure(this, "getHQLevelForNextLevelOfLayouts", 1718466981);
					}
				
					case 1600947863:
					{
						return new global::haxe.lang.Closure(this, "getNextLevelOfLayouts", 1600947863);
					}
				
					case 1729045966:
					{
						return new global::haxe.lang.Closure(this, "getNumOfSlotsOnHqLevel", 1729045966);
					}
				
					case 1858188974:
					{
						return new global::haxe.lang.Closure(this, "getNumOfSlots", 1858188974);
					}
				
					case 779553381:
					{
						return new global::haxe.lang.Closure(this, "isSlotEmpty", 779553381);
					}
				
					case 1573046093:
					{
						return new global::haxe.lang.Closure(this, "ensureSlotAvailable", 1573046093);
					}
				
					case 1416336611:
					{
						return this.layoutManager;
					}
				
					case 45902579:
					{
						return this.restrictionsModule;
					}
				
					case 845725686:
					{
						return this.defStorage;
					}
				
					case 1151917883:
					{
						return this.storage;
					}
				
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
				
				}
			}
		}


		/// <summary>
		/// Calls the method matching the hash. Integer arguments are converted from dynargs[0] with
		/// Runtime.toInt.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked
			{
				switch (hash) {
					case 1839525758:
					{
						return this.getSlotLayout(((int) (global::haxe.lang.Runtime.toInt(((object) (dynargs[0]) ))) ));
					}
				
					case 1443725356:
					{
						return this.getMergedLayout(((object) (dynargs[0]) ));
					}
				
					case 971692788:
					{
						return this.isCurrentLayoutEqualToSlot(((int) (global::haxe.lang.Runtime.toInt(((object) (dynargs[0]) ))) ));
					}
				
					case 589658129:
					{
						return this.getMergetLayoutOfSlot(((int) (global::haxe.lang.Runtime.toInt(((object) (dynargs[0]) ))) ));
					}
				
					case 1223853348:
					{
						return this.getTakenSlots();
					}
				
					case 235029042:
					{
						return this.maxLevelReached();
					}
				
					case 1718466981:
					{
						return this.getHQLevelForNextLevelOfLayouts();
					}
				
					case 1600947863:
					{
						return this.getNextLevelOfLayouts();
					}
				
					case 1729045966:
					{
						return this.getNumOfSlotsOnHqLevel(((int) (global::haxe.lang.Runtime.toInt(((object) (dynargs[0]) ))) ));
					}
				
					case 1858188974:
					{
						return this.getNumOfSlots();
					}
				
					case 779553381:
					{
						return this.isSlotEmpty(((int) (global::haxe.lang.Runtime.toInt(((object) (dynargs[0]) ))) ));
					}
				
					case 1573046093:
					{
						this.ensureSlotAvailable(((int) (global::haxe.lang.Runtime.toInt(((object) (dynargs[0]) ))) ));
						// ensureSlotAvailable returns nothing, so control breaks out of the switch
						// and the call yields null.
						break;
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
		/// Adds only the four data fields, not the methods, before the base class appends its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked
			{
				baseArr.push("layoutManager");
				baseArr.push("restrictionsModule");
				baseArr.push("defStorage");
				baseArr.push("storage");
				{
					base.__hx_getFields(baseArr);
				}
			
			}
		}


	}
}
