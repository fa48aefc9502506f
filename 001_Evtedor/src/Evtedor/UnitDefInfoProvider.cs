/*
 * Combines a unit def, one of its level defs and the unit mutators active now for that unit into
 * read-only display values. The mutator list is fixed in the constructor from the time provider,
 * so an instance shows the mutators that were active when it was created. Most values take the
 * last mutator that sets a field and fall back to the def, while ability effects add up. DPS and
 * HPS are left to the def, with this provider passed in.
 */
using System.Collections.Generic;
using System.Linq;
using Evtedor.Models;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;

namespace Evtedor
{
    /// <summary>
    /// What the interface shows of a unit at a level: the def's values with the player's active
    /// mutators applied the way the battle converter applies them (in order, each present field
    /// replaces the one before it).
    /// </summary>
    public class UnitDefInfoProvider
    {
        private readonly UnitDef _def;
        private readonly UnitLevelDef _levelDef;
        private readonly List<UnitMutatorDef> _mutators;

        public UnitDefInfoProvider(string unitDefId, int level, ISharedLogic logic)
        {
            _def = logic.Defs.units[unitDefId];
            _levelDef = _def.levels[level];
            Level = level;
            // Mutator ids are turned into defs in the order the query returns them, and that order
            // decides which mutator wins in Mutated and MutatedLevel.
            _mutators = logic.Queries.GetActiveUnitMutator(logic.TimeProvider.GetTime(), unitDefId)
                .Select(mutatorId => logic.Defs.unitMutators[mutatorId]).ToList();
        }

        public int Level { get; private set; }
        public string Name { get { return _def.name; } }
        public bool IsMutated { get { return _mutators.Count > 0; } }
        public bool IsMutatedAbilities { get { return _mutators.Any(m => m.abilityEffects != null); } }
        public string Icon { get { return Mutated(m => m.icon, _def.icon); } }
        public string SmallIcon { get { return Mutated(m => m.smallIcon, _def.smallIcon); } }
        public string PrefabId { get { return Mutated(m => m.prefabId, _def.prefabId); } }
        public string PlacementPrefabId { get { return _def.placementPrefabId; } }

        public IEnumerable<string> AbilityEffects
        {
            get
            {
                // A def without effects counts as an empty list, and the mutators' effects follow
                // the def's in mutator order.
                var effects = (_def.abilityEffects ?? new string[0])
                    .Concat(_mutators.Where(m => m.abilityEffects != null).SelectMany(m => m.abilityEffects));
                // No effects at all gives null instead of an empty list.
                return effects.Any() ? effects.ToList() : null;
            }
        }

        /// <summary>
        /// For example, mutators giving health null and then 120 make 120. If every mutator gives
        /// null, the level def's health is used.
        /// </summary>
        public int Health { get { return MutatedLevel(l => l.health) ?? _levelDef.health; } }
        public int Damage { get { return MutatedLevel(l => l.damage) ?? _levelDef.damage; } }
        public int? Heal { get { return MutatedLevel(l => l.heal) ?? _levelDef.heal; } }
        public int? HitHeal { get { return MutatedLevel(l => l.hitHeal) ?? _levelDef.hitHeal; } }

        public int? ExplodeDamage
        {
            get
            {
                var explode = MutatedLevel(l => l.explodeOnDeath) ?? _levelDef.explodeOnDeath;
                // Only the damage of the explode setting is shown; no setting gives null.
                return explode != null ? explode.damage : null;
            }
        }

        public int DPS { get { return _def.CalculateDPS(Level, this); } }
        public int HPS { get { return _def.CalculateHPS(Level, this); } }
        public PlayerResources BuyCost { get { return PlayerResources.Create(_levelDef.buyCost); } }
        public int TrainDuration { get { return (int)_levelDef.trainDuration; } }
        /// <summary>
        /// A level without upgrade data gives 0.
        /// </summary>
        public int UpgradeExp { get { return _levelDef.upgrade != null ? _levelDef.upgrade.exp : 0; } }

        private string Mutated(System.Func<UnitMutatorDef, string> field, string value)
        {
            // Takes the last non-null value over all mutators, so a later mutator overrides an
            // earlier one, and a field that no mutator sets keeps the def's value.
            return _mutators.Select(field).LastOrDefault(v => v != null) ?? value;
        }

        private T MutatedLevel<T>(System.Func<UnitMutatorLevelDef, T> field)
        {
            // Mutators with no levels, or too few to reach Level, are skipped; e.g. one with
            // levels 0..2 has no effect at level 3. A field left unset gives null, so the caller's
            // ?? falls back to the level def.
            return _mutators.Where(m => m.levels != null && Level < m.levels.Length)
                .Select(m => field(m.levels[Level])).LastOrDefault(v => v != null);
        }
    }
}
