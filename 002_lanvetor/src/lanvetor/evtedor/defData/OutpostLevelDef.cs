namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// Outpost level with no fields beyond MapItemLevelDef.
	/// </summary>
	public class OutpostLevelDef : global::lanvetor.evtedor.defData.MapItemLevelDef
	{
		public OutpostLevelDef(object value) : base(value)
		{
		}
		
		
	} // end OutpostLevelDef
	
} // end namespace lanvetor.evtedor.defData
