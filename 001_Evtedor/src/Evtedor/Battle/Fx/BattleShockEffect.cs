/*
 * Supplies BattleSizeEffect with the Shock handler of units; map items get null.
 */
using Evtedor.Battle.View;

namespace Evtedor.Battle.Fx
{
	public class BattleShockEffect : BattleSizeEffect
	{
		protected override EffectHandler GetUnitHandler(UnitView unit)
		{
			return unit.Shock;
		}

		protected override EffectHandler GetMapItemHandler(MapItem mapItem)
		{
			return null;
		}
	}
}
