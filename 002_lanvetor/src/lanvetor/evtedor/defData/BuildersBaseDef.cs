namespace lanvetor.evtedor.defData {
	/// <summary>
	/// The builders base map item; its levels are BuildersBaseLevelDef.
	/// </summary>
	public class BuildersBaseDef : MapItemDef {
		public BuildersBaseDef(object value) : base(value) {
		}
		
		
		protected override MapItemLevelDef[] _init_levels(object value) {
			global::haxe.root.Array levels = ((global::haxe.root.Array) (value) );
			int count = levels.length;
			BuildersBaseLevelDef[] result = new BuildersBaseLevelDef[count];
			while (count-- > 0) result[count] = ((BuildersBaseLevelDef) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.BuildersBaseLevelDef", levels.__get(count))) );
			return result;
		}
	}
}
