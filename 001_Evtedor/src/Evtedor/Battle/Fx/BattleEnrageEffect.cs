/*
 * Highlights attacking units that stand inside the enrage range. After start, a coroutine
 * re-checks every Def.period milliseconds which attackers are within range. It records each effect
 * that covers a unit in a static map shared by all enrage effects. A unit keeps the enrage
 * material while at least one effect still covers it, so overlapping effects don't switch off each
 * other's highlight. On stop or destroy the effect removes itself from every entry and refreshes
 * the materials of its own units.
 */
using evtedor.battle;
using evtedor.battle.actions;
using Evtedor.Battle.View;
using System.Collections;
using System.Collections.Generic;
using haxe.root;
using UnityEngine;

namespace Evtedor.Battle.Fx
{
    public class BattleEnrageEffect : BattleTimeEffect
    {
        [SerializeField]
        Material _enrageMaterial;
        [SerializeField]
        GameObject _particlesObject;

        /// <summary>
        /// Only attackers are kept, as a private copy of the dictionary passed to SetUnits.
        /// </summary>
        private Dictionary<int, UnitView> _units;

        private float _enragePeriod;
        /// <summary>
        /// Squared range, compared with sqrMagnitude to avoid a square root.
        /// </summary>
        private float _sqrSize;
        /// <summary>
        /// Static, so every enrage instance sees which others already cover a unit.
        /// </summary>
        private static Dictionary<UnitView, List<BattleEnrageEffect>> _affectedUnits = new Dictionary<UnitView, List<BattleEnrageEffect>>();

        protected override string DefId
        {
            get { return "enrage"; }
        }

        public override void SetUnits(Dictionary<int, UnitView> units)
        {
            _units = new Dictionary<int, UnitView>();
            foreach (var unit in units)
            {
                // A null value in the dictionary would throw here, since IsAttacker is read
                // without a check.
                if (unit.Value.IsAttacker)
                {
                    _units.Add(unit.Key, unit.Value);
                }
            }
        }

        public override void StartEffect()
        {
            base.StartEffect();
            transform.rotation = Quaternion.LookRotation(Vector3.left);
        }

        public override void Init(State state, Array args, Action def)
        {
            base.Init(state, args, def);
            // For example, a range of 350 gives 3.5 world units, and _sqrSize becomes 12.25.
            float range = (float)Def.getRealRange() / 100.0f;//cm
            // Milliseconds to seconds, so a period of 1000 gives 1 s between checks.
            _enragePeriod = Def.period / 1000.0f;
            _sqrSize = range * range;
        }

        protected override void OnEffectStarted()
        {
            base.OnEffectStarted();
            _particlesObject.SetActive(true);
            // The first check runs one full period after start, not immediately.
            StartCoroutine(OnEnraging());
        }

        protected override void OnEffectStopped()
        {
            _particlesObject.SetActive(false);
            RemoveFromAffectedKeys();
            UpdateUnits();
        }

        /// <summary>
        /// Each pass starts a new copy of itself, so checks repeat until Unity stops this object's
        /// coroutines.
        /// </summary>
        private IEnumerator OnEnraging()
        {
            yield return new WaitForSeconds(_enragePeriod);
            CheckEffect();
            StartCoroutine(OnEnraging());
        }

        private void CheckEffect()
        {
            foreach (var unit in _units.Values)
            {
                if (unit == null || unit.gameObject == null)
                {
                    continue;
                }
                // The boundary is inclusive, so a unit at exactly the range counts as inside.
                bool isInEnrageRange = (unit.transform.position - transform.position).sqrMagnitude <= _sqrSize;
                // Adds this effect to a unit's list on entering range and removes it on leaving,
                // creating the list the first time.
                if (_affectedUnits.ContainsKey(unit))
                {
                    if (_affectedUnits[unit].Contains(this))
                    {
                        if (!isInEnrageRange)
                        {
                            _affectedUnits[unit].Remove(this);
                        }
                    }
                    else
                    {
                        if (isInEnrageRange)
                        {
                            _affectedUnits[unit].Add(this);
                        }
                    }
                }
                else
                {
                    if (isInEnrageRange)
                    {
                        _affectedUnits.Add(unit, new List<BattleEnrageEffect> { this });
                    }
                }
            }
            UpdateUnits();
        }

        private void UpdateUnits()
        {
            foreach(var unit in _units.Values)
            {
                if (unit == null || unit.gameObject == null)
                {
                    continue;
                }
                // Checks Count, because CheckEffect can leave an empty list behind for a unit that
                // left every effect.
                unit.UseExtraMaterial(_enrageMaterial, _affectedUnits.ContainsKey(unit) && _affectedUnits[unit].Count > 0);
            }
        }

        private void RemoveFromAffectedKeys()
        {
            // Keys are copied first, because removing from a Dictionary while enumerating its keys
            // throws.
            var localKeys = new UnitView[_affectedUnits.Keys.Count];
            _affectedUnits.Keys.CopyTo(localKeys, 0);
            foreach (var key in localKeys)
            {
                if (!_affectedUnits.ContainsKey(key))
                    continue;
                var currentUnitKeys = _affectedUnits[key];
                if (currentUnitKeys.Contains(this))
                {
                    currentUnitKeys.Remove(this);
                }
                // Removes empty entries so the static map does not keep destroyed units.
                if (currentUnitKeys.Count == 0)
                {
                    _affectedUnits.Remove(key);
                }
            }
        }

        /// <summary>
        /// Also runs when the effect is destroyed without being stopped, so no stale reference to
        /// this instance stays in the shared map.
        /// </summary>
        private void OnDestroy()
        {
            RemoveFromAffectedKeys();
            _units = null;
        }
    }
}
