/*
 * Keeps a set of statue entries in the data storage at self, statues, keyed by the statue map
 * item's defId. `createStatue` writes an empty object at that key and `removeStatue` deletes it,
 * so the presence of the key is all that is stored. `StatueMapListener` calls these two methods as
 * statue items become idle, expire or leave the map. The remaining overrides expose the storage
 * field and both methods to the Haxe runtime's dynamic access by hash.
 */
using System;
using haxe.lang;
using haxe.root;
using evtedor.core;
namespace evtedor.modules.statues{
	public class StatuesManager : global::haxe.lang.HxObject {
		public  StatuesManager(global::haxe.lang.EmptyObject __hx_empty) {
			unchecked {
				#line 15 "src/evtedor/modules/statues/StatuesManager.hx"
				{
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Keeps the storage it is given; both methods write through it.
		/// </summary>
		public  StatuesManager(global::evtedor.core.DataStorage storage) {
			unchecked {
				#line 15 "src/evtedor/modules/statues/StatuesManager.hx"
				global::evtedor.modules.statues.StatuesManager.__hx_ctor_evtedor_modules_statues_StatuesManager(this, storage);
			}
			#line default
		}
		
		
		protected static void __hx_ctor_evtedor_modules_statues_StatuesManager(global::evtedor.modules.statues.StatuesManager __hx_this, global::evtedor.core.DataStorage storage) {
			unchecked {
				#line 17 "src/evtedor/modules/statues/StatuesManager.hx"
				__hx_this.storage = storage;
			}
			#line default
		}
		
		
		public global::evtedor.core.DataStorage storage;
		
		/// <summary>
		/// Stores a fresh empty object each time, so calling it twice for the same defId leaves one
		/// entry, and statues sharing a defId share that entry.
		/// </summary>
		public virtual void createStatue(string statueMapItemDefId, double expireTime) {
			unchecked {
				#line 20 "src/evtedor/modules/statues/StatuesManager.hx"
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "statues", statueMapItemDefId}), ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) ));
			}
			#line default
		}
		
		
		/// <summary>
		/// Deletes the same path; removing one of several items that share a defId removes the
		/// shared entry.
		/// </summary>
		public virtual void removeStatue(string statueMapItemDefId) {
			unchecked {
				#line 23 "src/evtedor/modules/statues/StatuesManager.hx"
				this.storage._delete(new global::haxe.root.Array(new object[]{"self", "statues", statueMapItemDefId}));
			}
			#line default
		}
		
		
		/// <summary>
		/// Dynamic write of `storage` by hash; other hashes go to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				#line 12 "src/evtedor/modules/statues/StatuesManager.hx"
				switch (hash) {
					case 1151917883:
					{
						this.storage = ((global::evtedor.core.DataStorage) (value) );
						return value;
					}
					
				}
				
				#line 12 "src/evtedor/modules/statues/StatuesManager.hx"
				return base.__hx_setField(field, hash, value, handleProperties);
			}
			#line default
		}
		
		
		/// <summary>
		/// Dynamic read: returns the `storage` field, or a Closure bound to this instance for
		/// either method.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				#line 12 "src/evtedor/modules/statues/StatuesManager.hx"
				switch (hash) {
					case 1965654664:
					{
						#line 12 "src/evtedor/modules/statues/StatuesManager.hx"
						return new global::haxe.lang.Closure(this, "removeStatue", 1965654664);
					}
					
					
					case 676407104:
					{
						#line 12 "src/evtedor/modules/statues/StatuesManager.hx"
						return new global::haxe.lang.Closure(this, "createStatue", 676407104);
					}
					
					
					case 1151917883:
					{
						#line 12 "src/evtedor/modules/statues/StatuesManager.hx"
						return this.storage;
					}
					
				}
				
				#line 12 "src/evtedor/modules/statues/StatuesManager.hx"
				return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
			}
			#line default
		}
		
		
		/// <summary>
		/// Dynamic call: converts `dynargs` to the string and double the methods expect, runs the
		/// method, then returns null.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				#line 12 "src/evtedor/modules/statues/StatuesManager.hx"
				switch (hash) {
					case 1965654664:
					{
						#line 12 "src/evtedor/modules/statues/StatuesManager.hx"
						this.removeStatue(global::haxe.lang.Runtime.toString(dynargs[0]));
						#line 12 "src/evtedor/modules/statues/StatuesManager.hx"
						break;
					}
					
					
					case 676407104:
					{
						#line 12 "src/evtedor/modules/statues/StatuesManager.hx"
						this.createStatue(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
						#line 12 "src/evtedor/modules/statues/StatuesManager.hx"
						break;
					}
					
					
					default:
					{
						#line 12 "src/evtedor/modules/statues/StatuesManager.hx"
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				
				#line 12 "src/evtedor/modules/statues/StatuesManager.hx"
				return default(object);
			}
			#line default
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked {
				#line 12 "src/evtedor/modules/statues/StatuesManager.hx"
				baseArr.push("storage");
				#line 12 "src/evtedor/modules/statues/StatuesManager.hx"
				base.__hx_getFields(baseArr);
			}
			#line default
		}
		
		
	}
}
