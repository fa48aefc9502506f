/*
 * Wraps a single TransactionManager reference held in the services field, with no behaviour beyond
 * construction and the Haxe reflection hooks that read, write and list that field by its hash or
 * name.
 */
using System;

namespace evtedor.modules {
	public class ChatModule : haxe.lang.HxObject {
		/// <summary>
		/// Builds an instance without assigning services, which stays null until it is set.
		/// </summary>
		public ChatModule(haxe.lang.EmptyObject empty) {
		}
		
		public ChatModule(global::evtedor.core.TransactionManager services) {
			unchecked {
				#line 16 "src/evtedor/modules/ChatModule.hx"
				global::evtedor.modules.ChatModule.__hx_ctor_evtedor_modules_ChatModule(this, services);
			}
		}
		
		
		/// <summary>
		/// Stores the manager unchecked; a null argument is kept as it is.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_ChatModule(global::evtedor.modules.ChatModule __hx_this, global::evtedor.core.TransactionManager services) {
			unchecked {
				#line 18 "src/evtedor/modules/ChatModule.hx"
				__hx_this.services = services;
			}
		}
		
		
		/// <summary>
		/// Only the services hash is handled here; any other hash goes to the base object.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				#line 16 "src/evtedor/modules/ChatModule.hx"
				switch (hash) {
					case 1699451550:
					{
						#line 16 "src/evtedor/modules/ChatModule.hx"
						this.services = ((global::evtedor.core.TransactionManager) (value) );
						#line 16 "src/evtedor/modules/ChatModule.hx"
						return value;
					}
					
					
					default:
					{
						#line 16 "src/evtedor/modules/ChatModule.hx"
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				#line 16 "src/evtedor/modules/ChatModule.hx"
				switch (hash) {
					case 1699451550:
					{
						#line 16 "src/evtedor/modules/ChatModule.hx"
						return this.services;
					}
					
					
					default:
					{
						#line 16 "src/evtedor/modules/ChatModule.hx"
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Reports services before the base class's field names.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				#line 16 "src/evtedor/modules/ChatModule.hx"
				baseArr.push("services");
				#line 16 "src/evtedor/modules/ChatModule.hx"
				base.__hx_getFields(baseArr);
			}
		}
		
		
		public global::evtedor.core.TransactionManager services;
	}
}
