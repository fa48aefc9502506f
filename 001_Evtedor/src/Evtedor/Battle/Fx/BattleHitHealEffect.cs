/*
 * Supplies BattleSizeEffect with the HitHeal handler of a given unit or map item.
 */
using Evtedor.Battle.View;

namespace Evtedor.Battle.Fx
{
	public class BattleHitHealEffect : BattleSizeEffect
	{
		protected override EffectHandler GetUnitHandler(UnitView unit)
		{
			return unit.HitHeal;
		}

		protected override EffectHandler GetMapItemHandler(MapItem mapItem)
		{
			return mapItem.HitHeal;
		}
	}
}
