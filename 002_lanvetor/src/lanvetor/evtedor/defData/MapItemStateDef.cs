/*
 * Wraps one entry of a map item level's states object. prefabId is always read, and extraPrefabId
 * is read only when the field exists.
 */
using haxe.lang;
namespace lanvetor.evtedor.defData{
	public class MapItemStateDef
	{
		public MapItemStateDef(object value)
		{
			if (global::haxe.root.Reflect.hasField(value, "extraPrefabId"))
			{
				// Stays null when absent, so callers can test whether an extra prefab is given.
				this._extraPrefabId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "extraPrefabId", 196944431, true));
			}
			
			this._prefabId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "prefabId", 1744026495, true));
		}
		
		
		public string prefabId
		{
			get
			{
				return this._get_prefabId();
			}
		}
		
		public string extraPrefabId
		{
			get
			{
				return this._get_extraPrefabId();
			}
		}
		
		
		protected string _extraPrefabId;
		
		protected string _prefabId;
		
		protected string _get_extraPrefabId()
		{
			return this._extraPrefabId;
		}
		
		
		protected string _get_prefabId()
		{
			return this._prefabId;
		}
		
	}
}
