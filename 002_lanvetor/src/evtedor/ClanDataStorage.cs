/*
 * Holds a clan's data object together with a log of edits made to it. Each set or delete
 * notification from ReadWriteStorage becomes an entry appended to changes. setData installs new
 * data and empties both changes and clanJoins, so the log covers only edits made since the latest
 * setData. The __hx_ field methods expose clanJoins, changes and the three methods to the
 * runtime's reflective access, and pass unknown names to the base class.
 */
using haxe.lang;
using haxe.root;

namespace evtedor {
	public class ClanDataStorage : global::evtedor.core.ReadWriteStorage {
		
		/// <summary>
		/// Runs no setup of its own, so changes and clanJoins stay null until setData is called.
		/// </summary>
		public    ClanDataStorage(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		public    ClanDataStorage(object data) : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.ClanDataStorage.__hx_ctor_evtedor_ClanDataStorage(this, data);
		}
		
		
		/// <summary>
		/// Runs the base ReadWriteStorage setup first and then setData, so a new instance starts
		/// with the given data and empty change and join lists.
		/// </summary>
		protected static   void __hx_ctor_evtedor_ClanDataStorage(global::evtedor.ClanDataStorage __hx_this, object data){
			global::evtedor.core.ReadWriteStorage.__hx_ctor_evtedor_core_ReadWriteStorage(__hx_this);
			__hx_this.setData(data);
		}
		
		
		public   global::haxe.root.Array<object> clanJoins;
		
		public   global::haxe.root.Array<object> changes;
		
		
		/// <summary>
		/// Replacing the data discards any recorded changes and joins, because both lists are
		/// swapped for new empty arrays rather than cleared.
		/// </summary>
		public override   void setData(object data){
			this.data = data;
			this.changes = new global::haxe.root.Array<object>(new object[]{});
			this.clanJoins = new global::haxe.root.Array<object>(new object[]{});
		}
		
		
		/// <summary>
		/// Stores the new value and the path. oldValue is accepted to match the override but is not
		/// kept, so an entry cannot be used to restore the previous value.
		/// </summary>
		public override   void addSetChange(global::haxe.root.Array path, object newValue, object oldValue){
			global::haxe.root.Array<object> changes = ((global::haxe.root.Array<object>) (this.changes) );
			changes.push(new global::haxe.lang.DynamicObject(new int[]{834174833, 1246881189}, new object[]{newValue, path}, new int[]{}, new double[]{}));
		}
		
		
		/// <summary>
		/// A delete entry holds only the path, which tells it apart from a set entry that also
		/// carries a value.
		/// </summary>
		public override   void addDeleteChange(global::haxe.root.Array path, object oldValue){
			global::haxe.root.Array<object> changes = ((global::haxe.root.Array<object>) (this.changes) );
			changes.push(new global::haxe.lang.DynamicObject(new int[]{1246881189}, new object[]{path}, new int[]{}, new double[]{}));
		}
		
		
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties){
			switch (hash) {
				case 1457330579:
				{
					this.clanJoins = ((global::haxe.root.Array<object>) (value) );
					return value;
				}
				
				
				case 1288483075:
				{
					this.changes = ((global::haxe.root.Array<object>) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties){
			switch (hash) {
				case 609887164:
				{
					return new global::haxe.lang.Closure(this, "addDeleteChange", 609887164);
				}
				
				
				case 376318033:
				{
					return new global::haxe.lang.Closure(this, "addSetChange", 376318033);
				}
				
				
				case 132617964:
				{
					return new global::haxe.lang.Closure(this, "setData", 132617964);
				}
				
				
				case 1457330579:
				{
					return this.clanJoins;
				}
				
				
				case 1288483075:
				{
					return this.changes;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Adds this class's two field names ahead of those the base class appends.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array<object> baseArr){
			baseArr.push("clanJoins");
			baseArr.push("changes");
			base.__hx_getFields(baseArr);
		}
		
	}
}
