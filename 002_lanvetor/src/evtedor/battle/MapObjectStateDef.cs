/*
 * Holds a pair of prefab names for one object state, set by the two-string constructor. Hash
 * switches let the runtime get and set both fields by name.
 */
using haxe.lang;
namespace evtedor.battle{
	/**
	* <code>MapObjectStateDef</code>
	*/
	public class MapObjectStateDef : haxe.lang.HxObject {
		/// <summary>
		/// Leaves both prefab and extraPrefab null, since the initialising constructor helper is
		/// not called.
		/// </summary>
		public    MapObjectStateDef(haxe.lang.EmptyObject empty) {
		}
		
		
		public    MapObjectStateDef(string p, string e) {
			evtedor.battle.MapObjectStateDef.__hx_ctor_evtedor_battle_MapObjectStateDef(this, p, e);
		}
		
		
		/// <summary>
		/// Stores p and e as given, with no check, so either may be null.
		/// </summary>
		protected static   void __hx_ctor_evtedor_battle_MapObjectStateDef(evtedor.battle.MapObjectStateDef __hx_this, string p, string e) {
			{
				__hx_this.prefab = p;
				__hx_this.extraPrefab = e;
			}
			
		}
		
		
		public  string prefab;
		
		public  string extraPrefab;
		
		/// <summary>
		/// Both fields are converted with Runtime.toString, and any other hash is handed to the
		/// base.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 762326324:
				{
					this.extraPrefab = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				case 783733380:
				{
					this.prefab = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 762326324:
				{
					return this.extraPrefab;
				}
				
				
				case 783733380:
				{
					return this.prefab;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Adds extraPrefab, then prefab, ahead of the base class's names.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("extraPrefab");
			baseArr.push("prefab");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
		
	}
}
