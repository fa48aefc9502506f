/*
 * Forwards attack visualization to one of several AttackVisualizer instances, picked by matching
 * the ProjectileType property against each visualizer's own type. Init initializes all of them
 * together, so changing the type later only re-selects. When no visualizer matches, shots are only
 * logged as errors and EffectPos falls back to the first visualizer.
 */
using Elravan.Log;
using System.Linq;
using UnityEngine;

namespace Evtedor.Battle
{
    public class MultitypeAttackVisualizer : IAttackVisualizer
    {
        private AttackVisualizer[] _attackVisualizers;
        private BattleProjectileType _attackType;
        private AttackVisualizer _currentVisualizer;

        public BattleProjectileType ProjectileType
        {
            get { return _attackType; }
            set
            {
                _attackType = value;
                // FirstOrDefault gives null when no visualizer has this type, and later calls
                // treat that as undefined.
                _currentVisualizer = _attackVisualizers.FirstOrDefault(vis => vis.ProjectileType == _attackType);
            }
        }

        public Vector3 EffectPos
        {
            get
            {
                if (_currentVisualizer != null)
                {
                    return _currentVisualizer.EffectPos;
                }
                Tracer.LogError("Concrete visualizer isn't defined", TagType.Evtedor);
                // Requires a non-empty array, since First throws on an empty sequence.
                return _attackVisualizers.First().EffectPos;
            }
        }

        public MultitypeAttackVisualizer(AttackVisualizer[] visualizers)
        {
            // The array reference is stored as given, so later changes to that array are seen
            // here.
            _attackVisualizers = visualizers;
        }

        public void Init(BattleEffectManager effectManager)
        {
            foreach (var visualizer in _attackVisualizers)
            {
                visualizer.Init(effectManager);
            }
        }

        public void VisualizeShot(GameObject target, int hitDelay, BattleEffectDamageType damageType)
        {
            if (_currentVisualizer != null)
            {
                _currentVisualizer.VisualizeShot(target, hitDelay, damageType);
            }
            else
            {
                Tracer.LogError("Concrete visualizer isn't defined", TagType.Evtedor);
            }
        }

        public void VisualizeShot(Vector3 targetPoint, int hitDelay, BattleEffectDamageType damageType)
        {
            if (_currentVisualizer != null)
            {
                _currentVisualizer.VisualizeShot(targetPoint, hitDelay, damageType);
            }
            else
            {
                Tracer.LogError("Concrete visualizer isn't defined", TagType.Evtedor);
            }
        }
    }
}
