namespace lanvetor.evtedor.defData {
	/// <summary>
	/// One budget setting of local offers; its fields are read by the offer rules from the raw data.
	/// </summary>
	public class BudgetSettingDef {
		public BudgetSettingDef(object value) {
		}
	}
}
