/*
 * Supplies BattleSizeEffect with the Freeze handler of a given unit or map item.
 */
using Evtedor.Battle.View;

namespace Evtedor.Battle.Fx
{
	public class BattleFreezeStunEffect : BattleSizeEffect
	{
		protected override EffectHandler GetUnitHandler(UnitView unit)
		{
			return unit.Freeze;
		}

		protected override EffectHandler GetMapItemHandler(MapItem mapItem)
		{
			return mapItem.Freeze;
		}
	}
}
