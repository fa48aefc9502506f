/*
 * Kinds of map and GUI effects, numbered from DamageZone at zero.
 */
namespace Evtedor.Fx
{
    public enum EffectType
    {
        DamageZone,
        Resource,
        Move,
        Healthbar,
        GrabResource,
        Explosion,
        Arrow,
        GrabResourceGui,
        UpgradeDone,
        BuildingDone,
        Fireworks,
        Mutator
    }
}
