namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Base of the map items that store resources; its levels are ResourceStorageLevelDef unless a subclass builds its own kind.
	/// </summary>
	public class ResourceStorageBaseDef : MapItemDef {
		public ResourceStorageBaseDef(object value) : base(value) {
		}
		
		
		protected override MapItemLevelDef[] _init_levels(object value) {
			global::haxe.root.Array levels = ((global::haxe.root.Array) (value) );
			int count = levels.length;
			ResourceStorageLevelDef[] result = new ResourceStorageLevelDef[count];
			while (count-- > 0) result[count] = ((ResourceStorageLevelDef) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.ResourceStorageLevelDef", levels.__get(count))) );
			return result;
		}
	}
}
