/*
 * Supplies BattleSizeEffect with the Stun handler of a given unit or map item.
 */
using Evtedor.Battle.View;

namespace Evtedor.Battle.Fx
{
	public class BattleDamageStunEffect : BattleSizeEffect
	{
		protected override EffectHandler GetUnitHandler(UnitView unit)
		{
			return unit.Stun;
		}

		protected override EffectHandler GetMapItemHandler(MapItem mapItem)
		{
			return mapItem.Stun;
		}
	}
}
