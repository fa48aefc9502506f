/*
 * Serializable inspector entry linking a battle effect type to its effect, exposed through
 * read-only properties.
 */
using System;
using UnityEngine;
using Evtedor.Battle.Fx;

namespace Evtedor.Battle
{
    [Serializable]
    public class BattleEffectLink
    {
        [SerializeField]
        private BattleEffectType _type;
        [SerializeField]
        private BattleEffect _effect;

        public BattleEffectType Type { get { return _type; } }
        public BattleEffect Effect { get { return _effect; } }
    }
}
