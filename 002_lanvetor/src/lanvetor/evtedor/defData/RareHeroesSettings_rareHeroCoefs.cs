/*
 * Reads two required coefficients from a raw object and keeps them as doubles, with no range
 * check.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Coefficients applied to the boost and fuse costs of rare heroes.
	/// </summary>
	public class RareHeroesSettings_rareHeroCoefs {
		public RareHeroesSettings_rareHeroCoefs(object value) {
			// Both values come through getField_f and stay fractional, so 1.5 in the data is
			// stored as 1.5.
			this._boostCoef = ((double) (global::haxe.lang.Runtime.getField_f(value, "boostCoef", 121361104, true)) );
			this._fuseCoef = ((double) (global::haxe.lang.Runtime.getField_f(value, "fuseCoef", 445231694, true)) );
		}

		public double boostCoef { get { return this._get_boostCoef(); } }

		protected double _boostCoef;

		protected double _get_boostCoef() {
			return this._boostCoef;
		}

		public double fuseCoef { get { return this._get_fuseCoef(); } }

		protected double _fuseCoef;

		protected double _get_fuseCoef() {
			return this._fuseCoef;
		}
	}
}
