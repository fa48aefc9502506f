namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Map item that generates resources; its levels are ResGeneratorLevelDef unless a subclass builds its own kind.
	/// </summary>
	public class ResGeneratorDef : MapItemDef {
		public ResGeneratorDef(object value) : base(value) {
		}
		
		
		protected override MapItemLevelDef[] _init_levels(object value) {
			global::haxe.root.Array levels = ((global::haxe.root.Array) (value) );
			int count = levels.length;
			ResGeneratorLevelDef[] result = new ResGeneratorLevelDef[count];
			while (count-- > 0) result[count] = ((ResGeneratorLevelDef) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.ResGeneratorLevelDef", levels.__get(count))) );
			return result;
		}
	}
}
