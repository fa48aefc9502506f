/*
 * Supplies BattleSizeEffect with the Heal handler of a given unit or map item.
 */
using Evtedor.Battle.View;
using Evtedor.Battle.Fx;

namespace Battle.Fx
{
	public class BattleHealEffect : BattleSizeEffect
	{
		protected override EffectHandler GetUnitHandler(UnitView unit)
		{
			return unit.Heal;
		}

		protected override EffectHandler GetMapItemHandler(MapItem mapItem)
		{
			return mapItem.Heal;
		}
	}
}
