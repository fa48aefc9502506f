/*
 * What a shot hits: the ground, a building or a unit.
 */
namespace Evtedor.Battle
{
    public enum BattleEffectDamageType
    {
        Ground,
        Building,
        Unit
    }
}
