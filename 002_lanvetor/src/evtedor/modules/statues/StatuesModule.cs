/*
 * Wires the statues feature together. The constructor stores its dependencies, builds a
 * `StatueMapListener` that shares the same `StatuesManager` and definitions, and registers it with
 * the map storage's change handler. From then on, map item events flow from the map storage to the
 * listener and into `StatuesManager`, which updates the data storage. The module holds these
 * references and does nothing else; the remaining overrides expose its four fields to the Haxe
 * runtime's dynamic field access.
 */
using System;
using haxe.lang;
using haxe.root;
using evtedor.core;
using haxe.ds;
namespace evtedor.modules.statues{
	public class StatuesModule : global::haxe.lang.HxObject {
		/// <summary>
		/// Skips the constructor helper, so no listener is created or registered and statue
		/// tracking stays off for this instance.
		/// </summary>
		public  StatuesModule(global::haxe.lang.EmptyObject __hx_empty) {
			unchecked {
				#line 13 "src/evtedor/modules/statues/StatuesModule.hx"
				{
				}
				
			}
			#line default
		}
		
		
		public  StatuesModule(global::evtedor.MapStorage mapStorage, global::evtedor.modules.statues.StatuesManager statuesManager, global::evtedor.core.DefStorage defs) {
			unchecked {
				#line 13 "src/evtedor/modules/statues/StatuesModule.hx"
				global::evtedor.modules.statues.StatuesModule.__hx_ctor_evtedor_modules_statues_StatuesModule(this, mapStorage, statuesManager, defs);
			}
			#line default
		}
		
		
		/// <summary>
		/// The listener is built from the same manager and definitions before `addListener` is
		/// called. Registration happens here, so constructing a module is what starts statue
		/// tracking.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_statues_StatuesModule(global::evtedor.modules.statues.StatuesModule __hx_this, global::evtedor.MapStorage mapStorage, global::evtedor.modules.statues.StatuesManager statuesManager, global::evtedor.core.DefStorage defs) {
			unchecked {
				#line 15 "src/evtedor/modules/statues/StatuesModule.hx"
				__hx_this.mapStorage = mapStorage;
				#line 17 "src/evtedor/modules/statues/StatuesModule.hx"
				__hx_this.statuesManager = statuesManager;
				#line 19 "src/evtedor/modules/statues/StatuesModule.hx"
				__hx_this.defs = defs;
				#line 20 "src/evtedor/modules/statues/StatuesModule.hx"
				__hx_this.statueMapListener = new global::evtedor.modules.statues.StatueMapListener(statuesManager, defs);
				#line 21 "src/evtedor/modules/statues/StatuesModule.hx"
				mapStorage.changeHandler.addListener(__hx_this.statueMapListener);
			}
			#line default
		}
		
		
		public global::evtedor.MapStorage mapStorage;
		
		/// <summary>
		/// Keeps the registered listener reachable from the module; replacing it through
		/// `__hx_setField` does not change what is registered with the change handler.
		/// </summary>
		public global::evtedor.modules.statues.StatueMapListener statueMapListener;
		
		public global::evtedor.modules.statues.StatuesManager statuesManager;
		
		public global::evtedor.core.DefStorage defs;
		
		/// <summary>
		/// Dynamic write of any of the four fields by hash; other hashes go to the base class.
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
					
					
					case 190463596:
					{
						this.statueMapListener = ((global::evtedor.modules.statues.StatueMapListener) (value) );
						return value;
					}
					
					
					case 1698285567:
					{
						this.mapStorage = ((global::evtedor.MapStorage) (value) );
						return value;
					}
					
				}
				
				#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
				return base.__hx_setField(field, hash, value, handleProperties);
			}
			#line default
		}
		
		
		/// <summary>
		/// Dynamic read of the same four fields, falling back to the base class.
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
					
					
					case 191474014:
					{
						#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
						return this.statuesManager;
					}
					
					
					case 190463596:
					{
						#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
						return this.statueMapListener;
					}
					
					
					case 1698285567:
					{
						#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
						return this.mapStorage;
					}
					
				}
				
				#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
				return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
			}
			#line default
		}
		
		
		/// <summary>
		/// Lists the four fields for reflection, then the base class's fields.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked {
				#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
				baseArr.push("defs");
				#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
				baseArr.push("statuesManager");
				#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
				baseArr.push("statueMapListener");
				#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
				baseArr.push("mapStorage");
				#line 9 "src/evtedor/modules/statues/StatuesModule.hx"
				base.__hx_getFields(baseArr);
			}
			#line default
		}
		
		
	}
}
