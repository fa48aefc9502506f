namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Hero ability part that adds damage to the freeze action, as a fraction.
	/// </summary>
	public class BoostFreezeDef {
		public BoostFreezeDef(object value) {
			this._damageAddPercent = ((double) (global::haxe.lang.Runtime.getField_f(value, "damageAddPercent", 918481907, true)) );
		}

		public double damageAddPercent { get { return this._get_damageAddPercent(); } }

		protected double _damageAddPercent;

		protected double _get_damageAddPercent() {
			return this._damageAddPercent;
		}
	}
}
