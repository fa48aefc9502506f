using evtedor.battle;
using Evtedor.Models;
using lanvetor.evtedor.defData;

namespace Evtedor.Extension
{
    public static class DefenseDefExtension
    {
        /// <summary>
        /// The ranges and damage of a tower about to be built (its first level), or null for an item
        /// that does not shoot.
        /// </summary>
        public static IDefenseModel GetDefenseModel(this MapItemDef def)
        {
            var towerDef = def as TowerDef;
            return towerDef != null ? new NewTowerDefense(towerDef) : null;
        }

        private class NewTowerDefense : IDefenseModel
        {
            private readonly TowerDef _def;

            public NewTowerDefense(TowerDef def)
            {
                _def = def;
            }

            public int MinRange { get { return _def.minRange; } }
            public int MaxRange { get { return _def.maxRange; } }

            public float CalculateDPS(MapObjectStatsBoost skillModifiers = null)
            {
                return DefTools.CalculateDPS(((TowerLevelDef)_def.levels[0]).damage, _def.attackTime, skillModifiers);
            }
        }
    }
}
