/*
 * Adds an ownership check on writes under map to the generic transactional storage. The
 * constructor turns validateStorageModification on and then points the inherited
 * validateModification hook at _validateModification. That method receives each written path as an
 * array of keys. Setting validateStorageModification to false, for example through __hx_setField,
 * turns the check off.
 */
using System;
using haxe.root;
using haxe.lang;

namespace evtedor.core {
	
	///<summary>
	/// Хранение состояния.
	///</summary>
	public class DataStorage : global::evtedor.core.GenericDataStorage {
		
		public DataStorage(EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public DataStorage(global::evtedor.core.TransactionManager transaction) : base(global::haxe.lang.EmptyObject.EMPTY) {
			unchecked {
			#line 8 "src/evtedor/core/DataStorage.hx"
			global::evtedor.core.DataStorage.__hx_ctor_evtedor_core_DataStorage(this, transaction);
			}
		}
		
		
		protected static void __hx_ctor_evtedor_core_DataStorage(global::evtedor.core.DataStorage __hx_this, global::evtedor.core.TransactionManager transaction) {
			unchecked {
			#line 11 "src/evtedor/core/DataStorage.hx"
			__hx_this.validateStorageModification = true;
			#line 14 "src/evtedor/core/DataStorage.hx"
			global::evtedor.core.GenericDataStorage.__hx_ctor_evtedor_core_GenericDataStorage(__hx_this, transaction);
			#line 16 "src/evtedor/core/DataStorage.hx"
			// Bound closure stored in the inherited field; it is assigned after the base
			// constructor has run, so it replaces any value the base set there.
			__hx_this.validateModification = new global::haxe.lang.Closure(__hx_this, "_validateModification", 1584839409);
			}
		}
		
		
		public bool validateStorageModification;
		
		///<summary>
		/// Валидация изменений состояния: проверяет доступ разрешает изменения только своих данных,
		/// чтобы не нарушать целостность состояния других клиентов.
		///</summary>
		public virtual void _validateModification(global::haxe.root.Array<object> path) {
			unchecked {
			#line 22 "src/evtedor/core/DataStorage.hx"
			if (( ! (this.validateStorageModification) )) {
				#line 23 "src/evtedor/core/DataStorage.hx"
				return;
			}
			
			#line 26 "src/evtedor/core/DataStorage.hx"
			// Only paths of two or more keys that start with map are checked. ["map"] alone, and
			// paths under self or any other top-level key, pass unchecked.
			if (( ( path.length >= 2 ) && global::haxe.lang.Runtime.eq(((object) (path[0]) ), ((object) ("map") )) )) {
				#line 27 "src/evtedor/core/DataStorage.hx"
				// Writing map.owner is always allowed, so the owner can be set before any other
				// map key is written.
				if (global::haxe.lang.Runtime.eq(((object) (path[1]) ), ((object) ("owner") ))) {
					#line 27 "src/evtedor/core/DataStorage.hx"
					return;
				}
				
				#line 28 "src/evtedor/core/DataStorage.hx"
				object map = global::haxe.lang.Runtime.getField(this.data, "map", 5442204, true);
				#line 28 "src/evtedor/core/DataStorage.hx"
				// Owner and user ID are read from the current data each time. If map is missing,
				// owner is null and the write is refused below.
				string owner = ( (map != null) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(map, "owner", 947296307, true))) : (null) );
				#line 28 "src/evtedor/core/DataStorage.hx"
				bool allowed = false;
				#line 28 "src/evtedor/core/DataStorage.hx"
				if (( owner != null )) {
					#line 28 "src/evtedor/core/DataStorage.hx"
					object self = global::haxe.lang.Runtime.getField(this.data, "self", 1280347020, true);
					#line 28 "src/evtedor/core/DataStorage.hx"
					string userId = ( (self != null) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "userId", 1106197254, true))) : (null) );
					#line 28 "src/evtedor/core/DataStorage.hx"
					// When the map has an owner but self.userId is missing, a null-value error is
					// thrown instead of the ownership error.
					if (( userId == null )) {
						#line 28 "src/evtedor/core/DataStorage.hx"
						throw ((global::haxe.lang.HaxeException) (global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/core/DataStorage.hx:28: characters 30-53)")) );
					}
					
					#line 28 "src/evtedor/core/DataStorage.hx"
					// Ordinal string equality. Example: owner "u1" with userId "u1" permits
					// ["map","units","3"]; owner "u2" refuses it with "map.units.3" in the
					// message.
					allowed = ( owner == userId );
				}
				
				#line 30 "src/evtedor/core/DataStorage.hx"
				if (( ! (allowed) )) {
					#line 31 "src/evtedor/core/DataStorage.hx"
					throw ((global::haxe.lang.HaxeException) (global::haxe.lang.HaxeException.wrap(("Попытка изменить несвою карту. Путь: " + ((global::haxe.root.Array<object>) (path) ).join(".")))) );
				}
				
			}
			
			}
		}
		
		
		/// <summary>
		/// Dynamic access adds only the validation flag and method; every other hash goes to
		/// GenericDataStorage.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			unchecked {
			switch (hash) {
				case 1461895233:
				{
					#line 11 "src/evtedor/core/DataStorage.hx"
					this.validateStorageModification = global::haxe.lang.Runtime.toBool(value);
					#line 11 "src/evtedor/core/DataStorage.hx"
					return value;
				}
				
				
				default:
				{
					#line 8 "src/evtedor/core/DataStorage.hx"
					return base.__hx_setField(@field, hash, value, handleProperties);
				}
				
			}
			}
		}
		
		
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
			switch (hash) {
				case 1584839409:
				{
					#line 38 "src/evtedor/core/DataStorage.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "_validateModification", 1584839409)) );
				}
				
				
				case 1461895233:
				{
					#line 11 "src/evtedor/core/DataStorage.hx"
					return this.validateStorageModification;
				}
				
				
				default:
				{
					#line 8 "src/evtedor/core/DataStorage.hx"
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			}
		}
		
		
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			unchecked {
			switch (hash) {
				case 1584839409:
				{
					#line 21 "src/evtedor/core/DataStorage.hx"
					this._validateModification(((global::haxe.root.Array<object>) (dynargs[0]) ));
					#line 21 "src/evtedor/core/DataStorage.hx"
					break;
				}
				
				
				default:
				{
					#line 8 "src/evtedor/core/DataStorage.hx"
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			
			#line 21 "src/evtedor/core/DataStorage.hx"
			return default(object);
			}
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array<string> baseArr) {
			unchecked {
			#line 8 "src/evtedor/core/DataStorage.hx"
			baseArr.push("validateStorageModification");
			#line 8 "src/evtedor/core/DataStorage.hx"
			base.__hx_getFields(baseArr);
			}
		}
		
	}
}
