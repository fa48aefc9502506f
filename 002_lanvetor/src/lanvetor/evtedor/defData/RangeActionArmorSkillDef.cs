namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Skill part that gives armor against an action in range; its numbers are the multiplier tables of the base.
	/// </summary>
	public class RangeActionArmorSkillDef : MultiplierSkillDef {
		public RangeActionArmorSkillDef(object value) : base(value) {
		}
	}
}
