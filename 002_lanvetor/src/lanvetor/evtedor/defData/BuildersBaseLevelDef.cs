namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Builders base level: how many builders the player has at that level.
	/// </summary>
	public class BuildersBaseLevelDef : MapItemLevelDef {
		public BuildersBaseLevelDef(object value) : base(value) {
			this._maxBuilders = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxBuilders", 1233840060, true)) );
		}

		public int maxBuilders { get { return this._get_maxBuilders(); } }

		protected int _maxBuilders;

		protected int _get_maxBuilders() {
			return this._maxBuilders;
		}
	}
}
