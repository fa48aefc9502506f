/*
 * Draws shots: Init receives the effect manager, and VisualizeShot targets an object or a world
 * point with a hit delay.
 */
using UnityEngine;

namespace Evtedor.Battle
{
    public interface IAttackVisualizer
    {
        Vector3 EffectPos { get; }
        BattleProjectileType ProjectileType { get; }
        void Init(BattleEffectManager effectManager);
        void VisualizeShot(GameObject target, int hitDelay, BattleEffectDamageType damageType);
        void VisualizeShot(Vector3 targetPoint, int hitDelay, BattleEffectDamageType damageType);
    }
}
