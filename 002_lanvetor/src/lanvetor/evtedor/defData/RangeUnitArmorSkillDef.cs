namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Skill part that gives armor to units in range; its numbers are the multiplier tables of the base.
	/// </summary>
	public class RangeUnitArmorSkillDef : MultiplierSkillDef {
		public RangeUnitArmorSkillDef(object value) : base(value) {
		}
	}
}
