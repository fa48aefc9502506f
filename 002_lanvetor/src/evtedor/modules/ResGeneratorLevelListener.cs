/*
 * Keeps self.resourcesRate in the DataStorage equal to the summed per-level rates of the resource
 * generators on the map. Each handler resolves the item's definition under mapItems, throwing if
 * it is missing, and returns unless the definition casts to a generator definition. The rate from
 * that definition's levels array at the item's level is then merged into the stored rates through
 * ResourceTools.add or sub. Items in the building state are left out on add and remove and counted
 * when they leave that state, while a level change swaps the old level's rate for the new one.
 */
using System;


namespace evtedor.modules {
	/// <summary>
	/// Same event contract as ResourceStorageListener, but it updates generation rates instead of
	/// storage capacity.
	/// </summary>
	public class ResGeneratorLevelListener : global::haxe.lang.HxObject, global::evtedor.modules.IMapChangeListener {
		
		/// <summary>
		/// Bare constructor that leaves storage and defs null until they are set, for example
		/// through __hx_setField.
		/// </summary>
		public    ResGeneratorLevelListener(global::haxe.lang.EmptyObject empty) {
		}
		
		
		/// <summary>
		/// Normal constructor; the static helper assigns the two fields.
		/// </summary>
		public    ResGeneratorLevelListener(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs) {
			global::evtedor.modules.ResGeneratorLevelListener.__hx_ctor_evtedor_modules_ResGeneratorLevelListener(this, storage, defs);
		}
		
		
		protected static   void __hx_ctor_evtedor_modules_ResGeneratorLevelListener(global::evtedor.modules.ResGeneratorLevelListener __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs) {
			__hx_this.storage = storage;
			__hx_this.defs = defs;
		}
		
		
		/// <summary>
		/// Live game state; the handlers read and rewrite self.resourcesRate through it.
		/// </summary>
		public  global::evtedor.core.DataStorage storage;
		
		/// <summary>
		/// Static definitions, only read, always under mapItems keyed by the item's defId.
		/// </summary>
		public  global::evtedor.core.DefStorage defs;
		
		/// <summary>
		/// A generator still being built contributes no rate; its rate is added by itemStateChanged
		/// once it leaves the building state.
		/// </summary>
		public virtual   void itemAdded(object item) {
			if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)) == "building")) {
				return;
			}
			
			// An unknown defId throws, even for items that are not generators.
			object defOrNull = this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
			object def = default(object);
			if ((defOrNull != default(object))) {
				def = defOrNull;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:954: characters 19-56)");
			}
			
			// Items that are not generators produce a null cast and leave resourcesRate unchanged.
			object generatorDef = global::evtedor.CastTools.as_ResGeneratorDef(def);
			if ((generatorDef == default(object))) {
				return;
			}
			
			// A missing self or missing resourcesRate becomes an empty dynamic object, so the
			// first generator starts from nothing.
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object rates = ( (( self != default(object) )) ? (global::haxe.lang.Runtime.getField(self, "resourcesRate", 162049381, true)) : (default(object)) );
			// Adds the rate stored for the item's current level in the definition's levels array
			// and writes the result back.
			this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "resourcesRate"}), global::evtedor.ResourceTools.add(( (( rates != default(object) )) ? (rates) : (((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) )) ), global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(generatorDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "rate", 1269060320, true)));
		}
		
		
		/// <summary>
		/// Removal skips items still building, because their rate was never added.
		/// </summary>
		public virtual   void itemRemoved(object item) {
			if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)) == "building")) {
				return;
			}
			
			object defOrNull = this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
			object def = default(object);
			if ((defOrNull != default(object))) {
				def = defOrNull;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:966: characters 19-56)");
			}
			
			object generatorDef = global::evtedor.CastTools.as_ResGeneratorDef(def);
			if ((generatorDef == default(object))) {
				return;
			}
			
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object rates = ( (( self != default(object) )) ? (global::haxe.lang.Runtime.getField(self, "resourcesRate", 162049381, true)) : (default(object)) );
			// The rate subtracted is the one for the current level, which matches the added rate
			// only if every level change in between was reported.
			this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "resourcesRate"}), global::evtedor.ResourceTools.sub(( (( rates != default(object) )) ? (rates) : (((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) )) ), global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(generatorDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "rate", 1269060320, true)));
		}
		
		
		/// <summary>
		/// The state is not checked here. The old level's rate is subtracted before the new level's
		/// is added, so the net change is their difference.
		/// </summary>
		public virtual   void itemLevelChanged(object item, int oldLevel) {
			object defOrNull = this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
			object def = default(object);
			if ((defOrNull != default(object))) {
				def = defOrNull;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:975: characters 19-56)");
			}
			
			object generatorDef = global::evtedor.CastTools.as_ResGeneratorDef(def);
			if ((generatorDef == default(object))) {
				return;
			}
			
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object rates = ( (( self != default(object) )) ? (global::haxe.lang.Runtime.getField(self, "resourcesRate", 162049381, true)) : (default(object)) );
			this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "resourcesRate"}), global::evtedor.ResourceTools.add(global::evtedor.ResourceTools.sub(( (( rates != default(object) )) ? (rates) : (((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) )) ), global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(generatorDef, "levels", 609205871, true)) ).__get(oldLevel), "rate", 1269060320, true)), global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(generatorDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "rate", 1269060320, true)));
		}
		
		
		/// <summary>
		/// Only the move out of the building state adds the rate; every other state transition
		/// returns at once.
		/// </summary>
		public virtual   void itemStateChanged(object item, object oldState) {
			if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(oldState, "stateId", 912399436, true)) != "building")) {
				return;
			}
			
			object defOrNull = this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
			object def = default(object);
			if ((defOrNull != default(object))) {
				def = defOrNull;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:987: characters 19-56)");
			}
			
			object generatorDef = global::evtedor.CastTools.as_ResGeneratorDef(def);
			if ((generatorDef == default(object))) {
				return;
			}
			
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object rates = ( (( self != default(object) )) ? (global::haxe.lang.Runtime.getField(self, "resourcesRate", 162049381, true)) : (default(object)) );
			// Uses the item's level at the moment construction finishes.
			this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "resourcesRate"}), global::evtedor.ResourceTools.add(( (( rates != default(object) )) ? (rates) : (((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) )) ), global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(generatorDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "rate", 1269060320, true)));
		}
		
		
		/// <summary>
		/// Stores defs or storage by hash after a cast that throws on a wrong type; any other hash
		/// goes to the base class.
		/// </summary>
		public override   object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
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
		/// Returns field values, or closures bound to this instance for the four handlers; anything
		/// else is resolved by the base class.
		/// </summary>
		public override   object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1114002190:
					{
						return this.defs;
					}
					
					
					case 1151917883:
					{
						return this.storage;
					}
					
					
					case 144021654:
					{
						return new global::haxe.lang.Closure(this, "itemStateChanged", 144021654);
					}
					
					
					case 698948995:
					{
						return new global::haxe.lang.Closure(this, "itemLevelChanged", 698948995);
					}
					
					
					case 1359125197:
					{
						return new global::haxe.lang.Closure(this, "itemRemoved", 1359125197);
					}
					
					
					case 472857261:
					{
						return new global::haxe.lang.Closure(this, "itemAdded", 472857261);
					}
					
					
					default:
					{
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Unpacks dynargs by position, converting the level with Runtime.toInt, and returns null
		/// because the handlers are void.
		/// </summary>
		public override   object __hx_invokeField(string @field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 144021654:
					{
						this.itemStateChanged(((object) (dynargs[0]) ), dynargs[1]);
						break;
					}
					
					
					case 698948995:
					{
						this.itemLevelChanged(((object) (dynargs[0]) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ));
						break;
					}
					
					
					case 1359125197:
					{
						this.itemRemoved(((object) (dynargs[0]) ));
						break;
					}
					
					
					case 472857261:
					{
						this.itemAdded(((object) (dynargs[0]) ));
						break;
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
		/// Appends this class's two field names before the base class adds its own.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array<string> baseArr) {
			baseArr.push("defs");
			baseArr.push("storage");
			base.__hx_getFields(baseArr);
		}
		
		
	}
	
	
}
