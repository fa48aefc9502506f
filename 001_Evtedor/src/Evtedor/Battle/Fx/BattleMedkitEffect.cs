/*
 * Shows a heal material on attacking units inside the medkit's range. Once started, a coroutine
 * re-checks every Def.period milliseconds which attackers are in range. Each covering medkit is
 * recorded in a static unit-to-effects map shared by all medkits, so a unit stays tinted while any
 * medkit still covers it. Stopping cancels the pending coroutine, removes this medkit from every
 * entry and refreshes its units' materials. OnDestroy does the same cleanup, except for the
 * coroutine.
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
    public class BattleMedkitEffect : BattleTimeEffect
    {
        [SerializeField]
        Material _healMaterial;

        /// <summary>
        /// Only attackers are kept, as a private copy built in SetUnits; Init and the checks depend
        /// on it being set before start.
        /// </summary>
        Dictionary<int, UnitView> _units;

        private float _healPeriod;
        private float _sqrSize;
        /// <summary>
        /// Always points to the newest pending pass, so StopCoroutine cancels the chain.
        /// </summary>
        private Coroutine _healingRoutine;
        /// <summary>
        /// Static and shared by all medkits; the value lists every medkit currently covering the
        /// unit.
        /// </summary>
        private static Dictionary<UnitView, List<BattleMedkitEffect>> _affectedUnits = new Dictionary<UnitView, List<BattleMedkitEffect>>();

        protected override string DefId
        {
            get { return "medkit"; }
        }

        public override void SetUnits(Dictionary<int, UnitView> units)
        {
            _units = new Dictionary<int, UnitView>();
            foreach (var unit in units)
            {
                if (unit.Value.IsAttacker)
                {
                    _units.Add(unit.Key, unit.Value);
                }
            }
        }

        public override void Init(State state, Array args, Action def)
        {
            base.Init(state, args, def);
            // For example, a range of 400 gives 4 world units, and _sqrSize becomes 16.
            float range = (float)Def.getRealRange() / 100.0f;//cm
            // Milliseconds to seconds, so a period of 2000 gives a check every 2 s.
            _healPeriod = Def.period / 1000.0f;
            _sqrSize = range*range;
        }

        protected override void OnEffectStarted()
        {
            base.OnEffectStarted();
            // The first check happens one full period after start.
            _healingRoutine = StartCoroutine(OnHealing());
        }

        protected override void OnEffectStopped()
        {
            if (_healingRoutine != null)
            {
                // Stopping the newest handle is enough, because each pass ends right after
                // starting its successor.
                StopCoroutine(_healingRoutine);
                _healingRoutine = null;
            }
            RemoveFromAffectedKeys();
            UpdateUnits();
        }

        private IEnumerator OnHealing()
        {
            yield return new WaitForSeconds(_healPeriod);
            CheckHealEffect();
            // The handle is reassigned so OnEffectStopped always targets the pass that is still
            // waiting.
            _healingRoutine = StartCoroutine(OnHealing());
        }

        private void CheckHealEffect()
        {
            foreach (var unit in _units.Values)
            {
                if (unit == null || unit.gameObject == null)
                {
                    continue;
                }
                // Inclusive boundary compared in squared units; a unit exactly at the range is
                // healed.
                bool isInHealRange = (unit.transform.position - transform.position).sqrMagnitude <= _sqrSize;
                // On entering range this medkit is added to the unit's list, creating the list if
                // needed. On leaving, it is removed, which may leave an empty list.
                if (_affectedUnits.ContainsKey(unit))
                {
                    if(_affectedUnits[unit].Contains(this))
                    {
                        if (!isInHealRange)
                        {
                            _affectedUnits[unit].Remove(this);
                        }
                    }
                    else
                    {
                        if(isInHealRange)
                        {
                            _affectedUnits[unit].Add(this);
                        }
                    }
                }
                else
                {
                    if (isInHealRange)
                    {
                        _affectedUnits.Add(unit, new List<BattleMedkitEffect>{ this });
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
                // Count is checked, since an empty list can remain for a unit that left every
                // medkit.
                unit.UseExtraMaterial(_healMaterial, _affectedUnits.ContainsKey(unit) && _affectedUnits[unit].Count > 0);
            }
        }

        private void RemoveFromAffectedKeys()
        {
            // A snapshot of the keys is taken because entries are removed in the loop, and
            // changing a Dictionary during enumeration throws.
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
                // Empty entries are dropped so destroyed units are not kept in the static map.
                if (currentUnitKeys.Count == 0)
                {
                    _affectedUnits.Remove(key);
                }
            }
        }

        /// <summary>
        /// Runs even without a prior stop, so no destroyed medkit remains listed for any unit.
        /// </summary>
        private void OnDestroy()
        {
            RemoveFromAffectedKeys();
            _units = null;
        }
    }
}
