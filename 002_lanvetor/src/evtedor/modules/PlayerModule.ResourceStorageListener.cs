/*
 * Two separate pieces of code share this file. The first is a callable object built from a
 * one-slot accumulator array, a resource type, a hero and the owning PlayerModule. Each call
 * passes a skill id and a slot level, and the object adds that skill's resource-generation bonus
 * for the resource type to skillPower[0], so repeated calls sum bonuses across skills. The second,
 * ResourceStorageListener, keeps self.resourceLimits in the DataStorage in step with storage
 * buildings on the map. It adds a building's per-level capacity when the building appears ready or
 * finishes building, subtracts it on removal, and swaps old capacity for new on a level change.
 */
using System;


namespace evtedor.modules {
	/// <summary>
	/// Function value whose state comes entirely from the four captured fields; a call changes
	/// nothing except skillPower[0].
	/// </summary>
	public class PlayerModule_getHeroesResourceIncreaseMultiplier_80__Fun : global::haxe.lang.Function {
		public    PlayerModule_getHeroesResourceIncreaseMultiplier_80__Fun(double[] skillPower, string resourceType, object hero, global::evtedor.modules.PlayerModule _gthis) : base(2, 0) {
			this.skillPower = skillPower;
			this.resourceType = resourceType;
			this.hero = hero;
			this._gthis = _gthis;
		}
		
		
		/// <summary>
		/// One-element accumulator that the call adds into at index 0 and never resets, so a total
		/// over several calls builds up in it. The array is a reference, so anyone holding the same
		/// array sees the sum.
		/// </summary>
		public  double[] skillPower;
		
		/// <summary>
		/// Resource id compared against each effect's resourceId; a resGenIncrease effect for any
		/// other resource contributes 0.
		/// </summary>
		public  string resourceType;
		
		/// <summary>
		/// Dynamic hero record whose only field read is fusionCounter, and that only when the slot
		/// level is -1.
		/// </summary>
		public  object hero;
		
		/// <summary>
		/// Owning module, used only to reach context.defs for the skill definitions.
		/// </summary>
		public  global::evtedor.modules.PlayerModule _gthis;
		
		/// <summary>
		/// Each argument arrives either as an unboxed double or as a boxed value, and
		/// Runtime.undefined in the boxed slot means the double holds it. The first argument is the
		/// skill id and the second the slot level. The return value is null; the useful result is
		/// what lands in skillPower[0].
		/// </summary>
		public override   object __hx_invoke2_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			// A level passed as a double is truncated to int here, so 2.9 becomes slot level 2.
			int slotLevel = ( (( __fn_dyn2 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float2) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn2)) );
			string skillId = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			int index = 0;
			// Skill effects are read from heroSkills, then skillId, then effects in the
			// definitions. A skill with no such entry throws rather than counting as having no
			// effects.
			global::haxe.root.Array<object> effectsOrNull = ((global::haxe.root.Array<object>) (this._gthis.context.defs._get(new global::haxe.root.Array<object>(new object[]{"heroSkills", skillId, "effects"}))) );
			global::haxe.root.Array<object> effects = default(global::haxe.root.Array<object>);
			if ((effectsOrNull != default(global::haxe.root.Array<object>))) {
				effects = effectsOrNull;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:81: characters 36-88)");
			}
			
			while ((index < effects.length)) {
				object effect = effects[index++];
				// An effect's kind is taken from the name of its first reflected field. Only
				// effects whose first field is resGenIncrease can add to the total; all others are
				// skipped.
				if ((global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(effect)[0]) == "resGenIncrease")) {
					object resGenIncrease = global::haxe.lang.Runtime.getField(effect, "resGenIncrease", 664142578, true);
					double increase = default(double);
					if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resGenIncrease, "resourceId", 1091300425, true)) == this.resourceType)) {
						// A slot level of -1 selects the fusion table, indexed by the hero's
						// fusionCounter; any other level indexes slotLevelMultipliers directly.
						if ((slotLevel == -1)) {
							int fusionCounter = ((int) (global::haxe.lang.Runtime.getField_f(this.hero, "fusionCounter", 245947224, true)) );
							// An index at or past the end of the table uses the last entry. With
							// fuseMultiplier [1.0, 1.5, 2.0], fusionCounter 1 gives 1.5, while
							// fusionCounter 5 gives 2.0 because 5 >= 3.
							increase = ( (( fusionCounter >= ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(resGenIncrease, "fuseMultiplier", 1251020418, true)) ).length )) ? (global::haxe.lang.Runtime.toDouble(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(resGenIncrease, "fuseMultiplier", 1251020418, true)) )[((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(resGenIncrease, "fuseMultiplier", 1251020418, true)) ).length - 1])) : (global::haxe.lang.Runtime.toDouble(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(resGenIncrease, "fuseMultiplier", 1251020418, true)) )[fusionCounter])) );
						}
						else {
							// The slot table is clamped the same way: slotLevelMultipliers [0.1,
							// 0.2] with slotLevel 4 gives 0.2, and slotLevel 0 gives 0.1.
							increase = ( (( slotLevel >= ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(resGenIncrease, "slotLevelMultipliers", 815327436, true)) ).length )) ? (global::haxe.lang.Runtime.toDouble(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(resGenIncrease, "slotLevelMultipliers", 815327436, true)) )[((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(resGenIncrease, "slotLevelMultipliers", 815327436, true)) ).length - 1])) : (global::haxe.lang.Runtime.toDouble(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(resGenIncrease, "slotLevelMultipliers", 815327436, true)) )[slotLevel])) );
						}
						
					}
					else {
						// A resGenIncrease effect for a different resource sets the increase to 0,
						// so the add below leaves the total unchanged.
						increase = 0.0;
					}
					
					// Matching bonuses are summed, not multiplied: two matching effects yielding
					// 0.2 and 0.3 raise skillPower[0] by 0.5.
					this.skillPower[0] += increase;
				}
				
			}
			
			return default(object);
		}
		
		
	}
	
	
	/// <summary>
	/// Map-change listener that maintains the player's total storage capacity. Every handler first
	/// resolves the item's map definition, and only items whose definition casts to a
	/// resource-storage definition change self.resourceLimits.
	/// </summary>
	public class ResourceStorageListener : global::haxe.lang.HxObject, global::evtedor.modules.IMapChangeListener {
		
		/// <summary>
		/// Bare constructor that assigns nothing, leaving storage and defs null until something
		/// sets them, for example through __hx_setField.
		/// </summary>
		public    ResourceStorageListener(global::haxe.lang.EmptyObject empty) {
		}
		
		
		/// <summary>
		/// Normal constructor; the static helper below performs the field assignment.
		/// </summary>
		public    ResourceStorageListener(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs) {
			global::evtedor.modules.ResourceStorageListener.__hx_ctor_evtedor_modules_ResourceStorageListener(this, storage, defs);
		}
		
		
		protected static   void __hx_ctor_evtedor_modules_ResourceStorageListener(global::evtedor.modules.ResourceStorageListener __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs) {
			__hx_this.storage = storage;
			__hx_this.defs = defs;
		}
		
		
		/// <summary>
		/// Live game state; the handlers read self.resourceLimits from it and write the updated
		/// value back to the same path.
		/// </summary>
		public  global::evtedor.core.DataStorage storage;
		
		/// <summary>
		/// Static definitions, only read, always under mapItems keyed by the item's defId.
		/// </summary>
		public  global::evtedor.core.DefStorage defs;
		
		/// <summary>
		/// An item added while still in the building state is skipped, because itemStateChanged
		/// adds its capacity when it leaves that state; counting it in both places would add it
		/// twice.
		/// </summary>
		public virtual   void itemAdded(object item) {
			if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)) == "building")) {
				return;
			}
			
			// An unknown defId throws here, so every item passed in needs a mapItems definition,
			// even one that turns out not to be a storage.
			object defOrNull = this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
			object def = default(object);
			if ((defOrNull != default(object))) {
				def = defOrNull;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:815: characters 19-56)");
			}
			
			// A null cast means the item is not a storage building, and resourceLimits is left
			// untouched.
			object storageDef = global::evtedor.CastTools.as_ResourceStorageBaseDef(def);
			if ((storageDef == default(object))) {
				return;
			}
			
			// A missing self or a missing resourceLimits both fall back to an empty dynamic
			// object, so the first storage counted starts from nothing.
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object limits = ( (( self != default(object) )) ? (global::haxe.lang.Runtime.getField(self, "resourceLimits", 404853830, true)) : (default(object)) );
			// The capacity comes from the definition's levels array at the item's current level.
			// It is combined with the existing limits through ResourceTools.add, and the result
			// replaces self.resourceLimits.
			this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "resourceLimits"}), global::evtedor.ResourceTools.add(( (( limits != default(object) )) ? (limits) : (((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) )) ), global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(storageDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "capacity", 1136329018, true)));
		}
		
		
		/// <summary>
		/// Mirror of itemAdded: an item removed while still building never had its capacity added,
		/// so nothing is subtracted for it.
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
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:827: characters 19-56)");
			}
			
			object storageDef = global::evtedor.CastTools.as_ResourceStorageBaseDef(def);
			if ((storageDef == default(object))) {
				return;
			}
			
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object limits = ( (( self != default(object) )) ? (global::haxe.lang.Runtime.getField(self, "resourceLimits", 404853830, true)) : (default(object)) );
			// The capacity subtracted is the one for the item's current level. That matches what
			// was added as long as every earlier level change went through itemLevelChanged.
			this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "resourceLimits"}), global::evtedor.ResourceTools.sub(( (( limits != default(object) )) ? (limits) : (((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) )) ), global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(storageDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "capacity", 1136329018, true)));
		}
		
		
		/// <summary>
		/// The item's state is not consulted here. The old level's capacity is subtracted before
		/// the new level's is added, so the stored limits move by the difference between the two
		/// levels.
		/// </summary>
		public virtual   void itemLevelChanged(object item, int oldLevel) {
			object defOrNull = this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
			object def = default(object);
			if ((defOrNull != default(object))) {
				def = defOrNull;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:836: characters 19-56)");
			}
			
			object storageDef = global::evtedor.CastTools.as_ResourceStorageBaseDef(def);
			if ((storageDef == default(object))) {
				return;
			}
			
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object limits = ( (( self != default(object) )) ? (global::haxe.lang.Runtime.getField(self, "resourceLimits", 404853830, true)) : (default(object)) );
			// Both capacities index the same levels array, the old one with oldLevel and the new
			// one with the item's current level field.
			this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "resourceLimits"}), global::evtedor.ResourceTools.add(global::evtedor.ResourceTools.sub(( (( limits != default(object) )) ? (limits) : (((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) )) ), global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(storageDef, "levels", 609205871, true)) ).__get(oldLevel), "capacity", 1136329018, true)), global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(storageDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "capacity", 1136329018, true)));
		}
		
		
		/// <summary>
		/// Acts only on the transition out of building, whatever the new state is; any other state
		/// change returns immediately.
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
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:848: characters 19-56)");
			}
			
			object storageDef = global::evtedor.CastTools.as_ResourceStorageBaseDef(def);
			if ((storageDef == default(object))) {
				return;
			}
			
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object limits = ( (( self != default(object) )) ? (global::haxe.lang.Runtime.getField(self, "resourceLimits", 404853830, true)) : (default(object)) );
			// Adds the capacity for the level the item has at the moment construction ends.
			this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "resourceLimits"}), global::evtedor.ResourceTools.add(( (( limits != default(object) )) ? (limits) : (((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) )) ), global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(storageDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "capacity", 1136329018, true)));
		}
		
		
		/// <summary>
		/// Dynamic field assignment. The two handled hashes store defs or storage after a cast,
		/// which throws InvalidCastException for a value of the wrong type; any other hash goes to
		/// the base class.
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
		/// Dynamic field read. The two fields come back as values, the four handlers as closures
		/// bound to this instance, and any other hash is resolved by the base class.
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
		/// Dynamic call dispatch. Arguments are taken from dynargs by position, with the level
		/// argument converted through Runtime.toInt. All four handlers return nothing, so these
		/// cases return null.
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
		/// Appends this class's two field names, then lets the base class add its own.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array<string> baseArr) {
			baseArr.push("defs");
			baseArr.push("storage");
			base.__hx_getFields(baseArr);
		}
		
		
	}
	
	
}
