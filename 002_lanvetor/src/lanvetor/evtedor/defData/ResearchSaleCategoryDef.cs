namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Sale category for research; it has only the upgrade sale fields (discount, maxCount) of its base.
	/// </summary>
	public class ResearchSaleCategoryDef : UpgradeSaleCategoryDef {
		public ResearchSaleCategoryDef(object value) : base(value) {
		}
	}
}
