namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Hero ability part for paratroops: a health bonus (a fraction) and the attack slow they deal.
	/// </summary>
	public class BoostParatroopsDef {
		public BoostParatroopsDef(object value) {
			this._healthBonusPercent = ((double) (global::haxe.lang.Runtime.getField_f(value, "healthBonusPercent", 1457716386, true)) );
			this._damageAttackSlow = new DamageAttackSlowDef(global::haxe.lang.Runtime.getField(value, "damageAttackSlow", 1557569336, true));
		}

		public double healthBonusPercent { get { return this._get_healthBonusPercent(); } }

		protected double _healthBonusPercent;

		protected double _get_healthBonusPercent() {
			return this._healthBonusPercent;
		}

		public DamageAttackSlowDef damageAttackSlow { get { return this._get_damageAttackSlow(); } }

		protected DamageAttackSlowDef _damageAttackSlow;

		protected DamageAttackSlowDef _get_damageAttackSlow() {
			return this._damageAttackSlow;
		}
	}
}
