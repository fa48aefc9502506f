namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Hero ability part that adds armor to the medkit action, as a fraction.
	/// </summary>
	public class BoostMedkitDef {
		public BoostMedkitDef(object value) {
			this._armorPercent = ((double) (global::haxe.lang.Runtime.getField_f(value, "armorPercent", 1637384710, true)) );
		}

		public double armorPercent { get { return this._get_armorPercent(); } }

		protected double _armorPercent;

		protected double _get_armorPercent() {
			return this._armorPercent;
		}
	}
}
