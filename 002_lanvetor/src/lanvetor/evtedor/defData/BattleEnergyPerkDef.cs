/*
 * Accepts a source object but reads nothing from it and holds no state.
 */
namespace lanvetor.evtedor.defData
{
	public class BattleEnergyPerkDef
	{
			public BattleEnergyPerkDef( object value )
			{
			}
		}
}
