/*
 * Lists every kind of visual battle effect, with None at zero, and declares a hook for effects
 * that take their damage arguments as a haxe.root.Array.
 */
using UnityEngine;

namespace Evtedor.Battle.Fx
{
    public enum BattleEffectType
    {
        None,
        Touch,
        MapItemExplosion,
        Retreat,
        StartRetreat,
        Deploy,
        DeployMark,
        Flare,
        Artillery,
        Medkit,
        Napalm,
        NapalmExplosion,
        Freeze,
        FreezeStun,
        Enrage,
        Smoke,
        Paratroops,
        Burn,
        Healing,
        Shock,
        TankDestroyed,
        HitHeal,
        BuildingShield,
        ArmorIncrease,
        ArmorDecrease,
        AttackIncrease,
        AttackDecrease,
        ActionArmorIncrease,
        Crit,
        DamageStun,
        ReflectDamage,
        MissChance,
        Miss,
        Evade,
        Splash,
        BuildingShieldActive,
        ResurrectActive,
        Resurrect,
        ResurrectHeal
    }

    /// <summary>
    /// Internal, so only types in this assembly can implement it.
    /// </summary>
    internal interface IDamageBattleEffect
    {
        void InitDamageEffect(haxe.root.Array args);
    }
}
