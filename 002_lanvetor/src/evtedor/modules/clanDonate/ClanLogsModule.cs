/*
 * Holds three collaborators for clan logs: a DataStorage, a TransactionManager kept in the field
 * named services, and a PlayerModule, all set once by the constructor. Apart from the
 * constructors, it defines only the hash-keyed accessors that let the Haxe dynamic runtime read,
 * write and list those three fields.
 */
using haxe.lang;
using haxe.root;
using evtedor.core;
using evtedor.modules;
using evtedor.core;
using evtedor.modules.perks;
using evtedor.modules;
using evtedor.modules.perks;

namespace evtedor.modules.clanDonate{
	public class ClanLogsModule : HxObject {
		/// <summary>
		/// Takes no collaborators and sets nothing, so all three fields stay null until they are
		/// assigned, for example through __hx_setField.
		/// </summary>
		public    ClanLogsModule(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public    ClanLogsModule(global::evtedor.core.DataStorage storage, global::evtedor.core.TransactionManager services, global::evtedor.modules.PlayerModule player) {
			global::evtedor.modules.clanDonate.ClanLogsModule.__hx_ctor_evtedor_modules_clanDonate_ClanLogsModule(this, storage, services, player);
		}
		
		
		protected static   void __hx_ctor_evtedor_modules_clanDonate_ClanLogsModule(global::evtedor.modules.clanDonate.ClanLogsModule __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.TransactionManager services, global::evtedor.modules.PlayerModule player) {
			__hx_this.storage = storage;
			__hx_this.services = services;
			__hx_this.player = player;
		}
		
		
		/// <summary>
		/// Each case casts the incoming value to the field's declared type, so a value of another
		/// type throws on the cast. Unknown hashes go to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1151917883:
				{
					this.storage = ((global::evtedor.core.DataStorage) (value) );
					return value;
				}
				
				
				case 934865761:
				{
					this.player = ((global::evtedor.modules.PlayerModule) (value) );
					return value;
				}
				
				
				case 1699451550:
				{
					this.services = ((global::evtedor.core.TransactionManager) (value) );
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
				case 1151917883:
				{
					return this.storage;
				}
				
				
				case 934865761:
				{
					return this.player;
				}
				
				
				case 1699451550:
				{
					return this.services;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Lists this class's field names for reflection before appending those of the base class.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("storage");
			baseArr.push("player");
			baseArr.push("services");
			base.__hx_getFields(baseArr);
		}
		
		
		public global::evtedor.modules.PlayerModule player;
		
		public global::evtedor.core.TransactionManager services;
		
		public global::evtedor.core.DataStorage storage;
		
	}
	
}
