/*
 * Stores a map inside a GenericDataStorage under its "map" key, with definitions passed in
 * directly instead of taken from a game context. Reads, writes and deletes on the map go through
 * that document. Market type limits are fixed at 666 for every market type. No listeners or other
 * modules are involved.
 */
using System;

namespace evtedor {
	public class TestMapStorage : global::evtedor.MapStorage {
		public TestMapStorage(global::haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY) {}
		

		/// <summary>
		/// Only storage is set here; definitions go to the MapStorage setup.
		/// </summary>
		public TestMapStorage(global::evtedor.core.GenericDataStorage storage, global::evtedor.core.DefStorage defs) : base(haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.TestMapStorage.__hx_ctor_evtedor_TestMapStorage(this, storage, defs);
		}
		

		protected static void __hx_ctor_evtedor_TestMapStorage(global::evtedor.TestMapStorage __hx_this, global::evtedor.core.GenericDataStorage storage, global::evtedor.core.DefStorage defs) {
			global::evtedor.MapStorage.__hx_ctor_evtedor_MapStorage(__hx_this, defs);
			__hx_this.storage = storage;
		}
		

		public global::evtedor.core.GenericDataStorage storage;
		

		public override object getRoot() {
			return haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
		}
		

		/// <summary>
		/// Prepends "map" to the caller's path array in place before writing to the document.
		/// </summary>
		public override void _set(global::haxe.root.Array<object> path, object value) {
			path.unshift(((object) ("map") ));
			this.storage._set(path, value);
		}
		

		public override void _delete(global::haxe.root.Array<object> path) {
			path.unshift(((object) ("map") ));
			this.storage._delete(path);
		}
		

		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			int fieldHash = hash;
			if (fieldHash == 1151917883) {
				{
					this.storage = ((global::evtedor.core.GenericDataStorage) (value) );
					return value;
				}
				
			}
			
			return base.__hx_setField(field, hash, value, handleProperties);
		}
		

		/// <summary>
		/// Name hashes give bound Closures for the overridden methods and the storage value; other
		/// hashes go to MapStorage.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1165683919:
				{
					return new global::haxe.lang.Closure(this, "getMarketTypeLimit", 1165683919);
				}
				
				
				case 1498403274:
				{
					return new global::haxe.lang.Closure(this, "_delete", 1498403274);
				}
				
				
				case 1059250339:
				{
					return new global::haxe.lang.Closure(this, "_set", 1059250339);
				}
				
				
				case 506568152:
				{
					return new global::haxe.lang.Closure(this, "getRoot", 506568152);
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
		

		public override void __hx_getFields(global::haxe.root.Array<string> baseArr) {
			baseArr.push("storage");
			base.__hx_getFields(baseArr);
		}
		

		/// <summary>
		/// Returns 666 whatever marketType is given, with no lookup in definitions or storage.
		/// </summary>
		public override int getMarketTypeLimit(string marketType) {
			return 666;
		}
		

	}
}
