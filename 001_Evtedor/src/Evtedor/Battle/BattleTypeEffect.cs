/*
 * Maps a battle type name to the effect types that go with it. Matching is exact and
 * case-sensitive on the constants' string values. An unknown or null name falls through to an
 * empty array. Every call builds a new array.
 */
using Evtedor.Battle.Fx;

namespace Evtedor.Battle
{
    public abstract class BattleTypeEffect
    {
        private const string FlameGun = "FlameGun";
        private const string FlameThrower = "FlameThrower";
        private const string FireBuggy = "FireBuggy";
        /// <summary>
        /// The case matches the string "HiddenFlamethrower", not the constant's name, so that is
        /// the type that gets Burn.
        /// </summary>
        private const string HiddenFlameGun = "HiddenFlamethrower";
        private const string Medic = "Medic";
        private const string TeslaGun = "TeslaGun";
        private const string NeuroMachinegun = "NeuroMachinegun";
        private const string Tank = "Tank";

        public static BattleEffectType[] GetEffects(string battleType)
        {
            switch (battleType)
            {
                case FlameThrower:
                    // FlameThrower adds HitHeal on top of the Burn shared with FlameGun.
                    return new [] { BattleEffectType.Burn, BattleEffectType.HitHeal };

                case FlameGun:
                case HiddenFlameGun:
                    return new[] { BattleEffectType.Burn };

                case FireBuggy:
                    return new[]
                    {
                        BattleEffectType.Burn,
                        BattleEffectType.TankDestroyed,
                    };

                case Medic:
                    return new [] { BattleEffectType.Healing };

                case TeslaGun:
                case NeuroMachinegun:
                    return new [] { BattleEffectType.Shock,  BattleEffectType.DamageStun };

                case Tank:
                    return new[]
                    {
                        BattleEffectType.TankDestroyed
                    };
            }

            // Returning an empty array instead of null lets callers iterate without a null check.
            return new BattleEffectType[] {};
        }
    }
}
