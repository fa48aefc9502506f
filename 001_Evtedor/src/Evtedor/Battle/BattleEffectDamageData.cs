/*
 * Serializable pairing of a damage type with the effect shown for it.
 */
using System;
using UnityEngine;
using Evtedor.Battle.Fx;

namespace Evtedor.Battle
{
    [Serializable]
    public class BattleEffectDamageData
    {
        public BattleEffectDamageType _damageType;
        public BattleEffect _damagEffect;
    }
}
