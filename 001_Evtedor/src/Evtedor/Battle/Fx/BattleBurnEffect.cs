/*
 * Supplies BattleSizeEffect with the Burn handler of a given unit or map item.
 */
using Evtedor.Battle.View;

namespace Evtedor.Battle.Fx
{
	public class BattleBurnEffect : BattleSizeEffect
	{
		protected override EffectHandler GetUnitHandler(UnitView unit)
		{
			return unit.Burn;
		}

		protected override EffectHandler GetMapItemHandler(MapItem mapItem)
		{
			return mapItem.Burn;
		}
	}
}
