/*
 * Keeps statue entries in the data storage in step with statue items on the map by reacting to map
 * item events. Each callback first asks the definition store whether the item's defId has a
 * "statue" definition, logs the result and returns early for non-statues. For statues, an item in
 * the idle state calls `StatuesManager.createStatue` with its defId and state end time; this
 * happens when the item is added or when its state changes. Removal or a change to expired calls
 * `removeStatue`. The remaining overrides let the Haxe runtime read, write and invoke these
 * members by field hash.
 */
using System;
using haxe.lang;
using haxe.root;
using evtedor.core;
namespace evtedor.modules.statues{
	/// <summary>
	/// Level changes are ignored; the two fields are set by the constructor and can also be
	/// replaced through `__hx_setField`.
	/// </summary>
	public class StatueMapListener : global::haxe.lang.HxObject, global::haxe.lang.IHxObject, global::evtedor.modules.IMapChangeListener {
		/// <summary>
		/// Skips initialization, leaving `statuesManager` and `defs` null; both must be set before
		/// any callback runs, since every callback reads `defs`.
		/// </summary>
		public  StatueMapListener(global::haxe.lang.EmptyObject __hx_empty) {
			unchecked {
				#line 13 "src/evtedor/modules/statues/StatuesModule.hx"
				{
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Normal constructor; stores both dependencies through the static helper below.
		/// </summary>
		public  StatueMapListener(global::evtedor.modules.statues.StatuesManager statuesManager, global::evtedor.core.DefStorage defs) {
			unchecked {
				#line 13 "src/evtedor/modules/statues/StatuesModule.hx"
				global::evtedor.modules.statues.StatueMapListener.__hx_ctor_evtedor_modules_statues_StatueMapListener(this, statuesManager, defs);
			}
			#line default
		}
		
		
		protected static void __hx_ctor_evtedor_modules_statues_StatueMapListener(global::evtedor.modules.statues.StatueMapListener __hx_this, global::evtedor.modules.statues.StatuesManager statuesManager, global::evtedor.core.DefStorage defs) {
			unchecked {
				#line 28 "src/evtedor/modules/statues/StatuesModule.hx"
				__hx_this.statuesManager = statuesManager;
				#line 29 "src/evtedor/modules/statues/StatuesModule.hx"
				__hx_this.defs = defs;
			}
			#line default
		}
		
		
		/// <summary>
		/// Receives `createStatue` and `removeStatue` calls; `StatuesModule` passes in the same
		/// manager it holds.
		/// </summary>
		public global::evtedor.modules.statues.StatuesManager statuesManager;
		
		/// <summary>
		/// Definition lookup used to decide whether a defId is a statue.
		/// </summary>
		public global::evtedor.core.DefStorage defs;
		
		/// <summary>
		/// An item that is not idle when added creates nothing here; it is handled by
		/// `itemStateChanged` once it becomes idle.
		/// </summary>
		public virtual void itemAdded(object item) {
			unchecked {
				#line 31 "src/evtedor/modules/statues/StatuesModule.hx"
				// Looks up `defs` at mapItems, defId, statue; a value that converts to a non-null
				// string marks the item as a statue.
				bool isStatue = !(global::haxe.lang.Runtime.toString(this.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true)), "statue"}))) == null);
				#line 32 "src/evtedor/modules/statues/StatuesModule.hx"
				// Logs the check result through `haxe.Log.trace` on every call, for statues and
				// non-statues alike, before the early return.
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat("Ex ", global::haxe.root.Std.@string(((object) (isStatue) ))), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"isStatue", "evtedor.modules.statues.StatueMapListener", "StatuesModule.hx"}, new int[]{1981972957}, new double[]{((double) (26) )}));
				#line 33 "src/evtedor/modules/statues/StatuesModule.hx"
				if (!(isStatue)) {
					#line 33 "src/evtedor/modules/statues/StatuesModule.hx"
					return;
				}
				
				#line 35 "src/evtedor/modules/statues/StatuesModule.hx"
				// Only idle statues are registered; `endTime` is read as a numeric field of
				// `item.state`.
				if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)) == "idle")) {
					#line 36 "src/evtedor/modules/statues/StatuesModule.hx"
					this.statuesManager.createStatue(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true)), global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "endTime", 790726024, true));
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Removal deletes the statue entry whatever the item's state, since the entry is keyed
		/// only by defId.
		/// </summary>
		public virtual void itemRemoved(object item) {
			unchecked {
				#line 41 "src/evtedor/modules/statues/StatuesModule.hx"
				bool isStatue = !(global::haxe.lang.Runtime.toString(this.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true)), "statue"}))) == null);
				#line 42 "src/evtedor/modules/statues/StatuesModule.hx"
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat("Ex ", global::haxe.root.Std.@string(((object) (isStatue) ))), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"isStatue", "evtedor.modules.statues.StatueMapListener", "StatuesModule.hx"}, new int[]{1981972957}, new double[]{((double) (26) )}));
				#line 43 "src/evtedor/modules/statues/StatuesModule.hx"
				if (!(isStatue)) {
					#line 43 "src/evtedor/modules/statues/StatuesModule.hx"
					return;
				}
				
				#line 44 "src/evtedor/modules/statues/StatuesModule.hx"
				this.statuesManager.removeStatue(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true)));
			}
			#line default
		}
		
		
		/// <summary>
		/// Dispatches on the new state: expired removes the entry and idle creates it. Every other
		/// state, and `oldState`, is ignored.
		/// </summary>
		public virtual void itemStateChanged(object item, object oldState) {
			unchecked {
				#line 48 "src/evtedor/modules/statues/StatuesModule.hx"
				bool isStatue = !(global::haxe.lang.Runtime.toString(this.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true)), "statue"}))) == null);
				#line 49 "src/evtedor/modules/statues/StatuesModule.hx"
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat("Ex ", global::haxe.root.Std.@string(((object) (isStatue) ))), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"isStatue", "evtedor.modules.statues.StatueMapListener", "StatuesModule.hx"}, new int[]{1981972957}, new double[]{((double) (26) )}));
				#line 50 "src/evtedor/modules/statues/StatuesModule.hx"
				if (!(isStatue)) {
					#line 50 "src/evtedor/modules/statues/StatuesModule.hx"
					return;
				}
				
				#line 52 "src/evtedor/modules/statues/StatuesModule.hx"
				switch (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true))) {
					case "expired":
					{
						#line 56 "src/evtedor/modules/statues/StatuesModule.hx"
						this.statuesManager.removeStatue(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true)));
						#line 57 "src/evtedor/modules/statues/StatuesModule.hx"
						break;
					}
					
					
					// Reaching idle again calls `createStatue`, which replaces any existing entry
					// for the same defId.
					case "idle":
					{
						#line 54 "src/evtedor/modules/statues/StatuesModule.hx"
						this.statuesManager.createStatue(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true)), global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "endTime", 790726024, true));
						#line 55 "src/evtedor/modules/statues/StatuesModule.hx"
						break;
					}
					
					
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Part of the listener interface; level changes do not affect statues.
		/// </summary>
		public virtual void itemLevelChanged(object item, int oldLevel) {
			unchecked {
				#line 60 "src/evtedor/modules/statues/StatuesModule.hx"
				{
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Dynamic write path: sets `defs` or `statuesManager` by field hash and passes any other
		/// hash to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
				switch (hash) {
					case 1114002190:
					{
						this.defs = ((global::evtedor.core.DefStorage) (value) );
						return value;
					}
					
					
					case 191474014:
					{
						this.statuesManager = ((global::evtedor.modules.statues.StatuesManager) (value) );
						return value;
					}
					
				}
				
				#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
				return base.__hx_setField(field, hash, value, handleProperties);
			}
			#line default
		}
		
		
		/// <summary>
		/// Dynamic read path: returns the two fields directly and wraps each callback in a Closure
		/// bound to this instance; unknown hashes go to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
				switch (hash) {
					case 1114002190:
					{
						#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
						return this.defs;
					}
					
					
					case 698948995:
					{
						#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
						return new global::haxe.lang.Closure(this, "itemLevelChanged", 698948995);
					}
					
					
					case 144021654:
					{
						#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
						return new global::haxe.lang.Closure(this, "itemStateChanged", 144021654);
					}
					
					
					case 1359125197:
					{
						#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
						return new global::haxe.lang.Closure(this, "itemRemoved", 1359125197);
					}
					
					
					case 472857261:
					{
						#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
						return new global::haxe.lang.Closure(this, "itemAdded", 472857261);
					}
					
					
					case 191474014:
					{
						#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
						return this.statuesManager;
					}
					
				}
				
				#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
				return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
			}
			#line default
		}
		
		
		/// <summary>
		/// Dynamic call path: unpacks `dynargs` by position for the four callbacks, converting the
		/// level with `Runtime.toInt`. It returns null afterwards because the callbacks return
		/// nothing; unknown hashes go to the base class.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
				switch (hash) {
					case 698948995:
					{
						#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
						this.itemLevelChanged(((object) (dynargs[0]) ), global::haxe.lang.Runtime.toInt(dynargs[1]));
						#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
						break;
					}
					
					
					case 144021654:
					{
						#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
						this.itemStateChanged(((object) (dynargs[0]) ), ((object) (dynargs[1]) ));
						#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
						break;
					}
					
					
					case 1359125197:
					{
						#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
						this.itemRemoved(((object) (dynargs[0]) ));
						#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
						break;
					}
					
					
					case 472857261:
					{
						#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
						this.itemAdded(((object) (dynargs[0]) ));
						#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
						break;
					}
					
					
					default:
					{
						#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				
				#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
				return default(object);
			}
			#line default
		}
		
		
		/// <summary>
		/// Lists the two data fields for reflection before appending the base class's fields;
		/// methods are not listed.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked {
				#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
				baseArr.push("defs");
				#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
				baseArr.push("statuesManager");
				#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
				base.__hx_getFields(baseArr);
			}
			#line default
		}
		
		
	}
}
