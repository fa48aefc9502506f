/*
 * Adds no fields to MapItemLevelDef; the base constructor reads every value.
 */
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MercenaryCenterLevelDef : global::lanvetor.evtedor.defData.MapItemLevelDef 
	{
		public MercenaryCenterLevelDef(object value) : base(value)
		{
		}
		
		
	}
}
