/*
 * Tracks the player's energy in self.player.energy from the command posts on the map. Each add,
 * remove or level change resolves the item's definition, throwing if it is absent, and continues
 * only for command-post definitions. The per-level energy value becomes a delta for changeEnergy:
 * plus the current level's energy on add, minus it on remove, and new minus old on a level change.
 * changeEnergy alone writes to storage, and state changes are ignored, so a command post counts
 * even while it is being built.
 */
using System;


namespace evtedor.modules._PlayerModule {
	/// <summary>
	/// Map-change listener that converts command-post events into energy deltas.
	/// </summary>
	public class EnergyListener : global::haxe.lang.HxObject, global::evtedor.modules.IMapChangeListener {
		
		/// <summary>
		/// Bare constructor that leaves storage and defs null until they are set.
		/// </summary>
		public    EnergyListener(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public    EnergyListener(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs) {
			global::evtedor.modules._PlayerModule.EnergyListener.__hx_ctor_evtedor_modules__PlayerModule_EnergyListener(this, storage, defs);
		}
		
		
		protected static   void __hx_ctor_evtedor_modules__PlayerModule_EnergyListener(global::evtedor.modules._PlayerModule.EnergyListener __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs) {
			__hx_this.storage = storage;
			__hx_this.defs = defs;
		}
		
		
		/// <summary>
		/// Holds self.player.energy, which changeEnergy reads and rewrites.
		/// </summary>
		public  global::evtedor.core.DataStorage storage;
		
		/// <summary>
		/// Command-post definitions are read from here under mapItems.
		/// </summary>
		public  global::evtedor.core.DefStorage defs;
		
		/// <summary>
		/// Adds the energy for the post's current level, with no check of the building state.
		/// </summary>
		public virtual   void itemAdded(object item) {
			// An unknown defId throws, even for items that are not command posts.
			object defOrNull = this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
			object def = default(object);
			if ((defOrNull != default(object))) {
				def = defOrNull;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:876: characters 19-56)");
			}
			
			// A null cast means the item is not a command post, and energy is left unchanged.
			object commandPostDef = global::evtedor.CastTools.as_CommandPostDef(def);
			if ((commandPostDef != default(object))) {
				this.changeEnergy(((int) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(commandPostDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "energy", 2067310792, true)) ));
			}
			
		}
		
		
		public virtual   void itemRemoved(object item) {
			object defOrNull = this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
			object def = default(object);
			if ((defOrNull != default(object))) {
				def = defOrNull;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:882: characters 19-56)");
			}
			
			object commandPostDef = global::evtedor.CastTools.as_CommandPostDef(def);
			if ((commandPostDef != default(object))) {
				// Subtracts the energy for the post's current level, the same amount itemAdded
				// added provided every level change in between was reported.
				this.changeEnergy(-(((int) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(commandPostDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "energy", 2067310792, true)) )));
			}
			
		}
		
		
		public virtual   void itemLevelChanged(object item, int oldLevel) {
			object defOrNull = this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
			object def = default(object);
			if ((defOrNull != default(object))) {
				def = defOrNull;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:888: characters 19-56)");
			}
			
			object commandPostDef = global::evtedor.CastTools.as_CommandPostDef(def);
			if ((commandPostDef != default(object))) {
				// Delta is the new level's energy minus the old level's. With level energies [0,
				// 5, 12], moving from level 1 to 2 passes 12 - 5 = 7, and moving back passes -7.
				this.changeEnergy((((int) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(commandPostDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "energy", 2067310792, true)) )) - (((int) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(commandPostDef, "levels", 609205871, true)) ).__get(oldLevel), "energy", 2067310792, true)) )));
			}
			
		}
		
		
		/// <summary>
		/// State changes do not affect energy.
		/// </summary>
		public virtual   void itemStateChanged(object a, object _1) {
		}
		
		
		/// <summary>
		/// Applies a signed delta to the stored energy in a single read and write of
		/// self.player.energy.
		/// </summary>
		public virtual   void changeEnergy(int delta) {
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			// A missing self or a missing player both leave energy null, and it is then counted as
			// 0.
			object player = ( (( self != default(object) )) ? (global::haxe.lang.Runtime.getField(self, "player", 934865761, true)) : (default(object)) );
			object energy = ( (( player != default(object) )) ? (((object) (global::haxe.lang.Runtime.getField_f(player, "energy", 2067310792, true)) )) : (default(object)) );
			// With stored energy 20 and delta 7 the new value is 27; with no self or player it is
			// 0 + 7 = 7, written to self.player.energy.
			this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "player", "energy"}), ((object) (( (( energy != default(object) )) ? (global::haxe.lang.Runtime.toInt(energy)) : (0) ) + delta) ));
		}
		
		
		/// <summary>
		/// Stores defs or storage by hash after a cast; any other hash goes to the base class.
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
		/// Besides the two fields, exposes changeEnergy and the four handlers as closures bound to
		/// this instance.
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
					
					
					case 1650877016:
					{
						return new global::haxe.lang.Closure(this, "changeEnergy", 1650877016);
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
		/// changeEnergy gets its delta converted from dynargs with Runtime.toInt; every case here
		/// is void, so null is returned.
		/// </summary>
		public override   object __hx_invokeField(string @field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 1650877016:
					{
						this.changeEnergy(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
						break;
					}
					
					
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
