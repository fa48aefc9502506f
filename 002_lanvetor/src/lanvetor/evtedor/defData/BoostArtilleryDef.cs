namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Hero ability part that strengthens artillery; percent is a fraction (0.2 is +20%).
	/// </summary>
	public class BoostArtilleryDef {
		public BoostArtilleryDef(object value) {
			this._percent = ((double) (global::haxe.lang.Runtime.getField_f(value, "percent", 2027596485, true)) );
		}

		public double percent { get { return this._get_percent(); } }

		protected double _percent;

		protected double _get_percent() {
			return this._percent;
		}
	}
}
