/*
 * Describes one map slot by its type string, the prefab ids for its available and unavailable
 * looks, and an optional restriction. Only restriction is guarded by a presence check; the three
 * strings are read unconditionally. Values are fixed at construction and exposed through read-only
 * properties that forward to protected getters.
 */
namespace lanvetor.evtedor.defData{
	public class MapSlotDef
	{
		public MapSlotDef(object value)
		{
			this._availablePrefabId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "availablePrefabId", 20267624, true));
			// When the field is missing, _restriction stays null, so readers of restriction must
			// handle null.
			if (global::haxe.root.Reflect.hasField(value, "restriction"))
			{
				this._restriction = new global::lanvetor.evtedor.defData.RestrictionsDef(global::haxe.lang.Runtime.getField(value, "restriction", 996864012, true));
			}
			
			this._type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true));
			this._unavailablePrefabId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "unavailablePrefabId", 924854255, true));
		}
		
		
		public string unavailablePrefabId
		{
			get
			{
				return this._get_unavailablePrefabId();
			}
		}
		
		public string type
		{
			get
			{
				return this._get_type();
			}
		}
		
		/// <summary>
		/// The name here is singular, while MapLayoutLeveldef uses restrictions for the same
		/// RestrictionsDef type.
		/// </summary>
		public global::lanvetor.evtedor.defData.RestrictionsDef restriction
		{
			get
			{
				return this._get_restriction();
			}
		}
		
		public string availablePrefabId
		{
			get
			{
				return this._get_availablePrefabId();
			}
		}
		
		
		protected string _availablePrefabId;
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _restriction;
		
		protected string _type;
		
		protected string _unavailablePrefabId;
		
		protected string _get_availablePrefabId()
		{
			return this._availablePrefabId;
		}
		
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _get_restriction()
		{
			return this._restriction;
		}
		
		
		protected string _get_type()
		{
			return this._type;
		}
		
		
		protected string _get_unavailablePrefabId()
		{
			return this._unavailablePrefabId;
		}
		
	}
}
