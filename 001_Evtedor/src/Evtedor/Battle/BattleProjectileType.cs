/*
 * Projectile kinds a visualizer reports through ProjectileType; None is zero and the rest count up
 * in the order listed.
 */
namespace Evtedor.Battle
{
    public enum BattleProjectileType
    {
        None, SimpleBullet, SimpleRocket, ArtilleryRocket, CannonBullet, HeroRocket, Shotgun, BazookaRocket,
        MortarProjectile, Missile, Lightning, Molotov, Arrow, Grenade, IceInstallation, HealZone, Neuroparalize,
        Machinegun, Volcano, BigCannonBullet, SniperBullet, ArtilleryHalloweenRocket
    }
}
