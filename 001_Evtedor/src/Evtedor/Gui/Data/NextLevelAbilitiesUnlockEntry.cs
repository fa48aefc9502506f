/*
 * Upgrade preview entry for abilities unlocked at a level, shown with the UpgradeNewAbilitiesLevel
 * prefab. LevelUnlocked is not set by the constructor and stays 0 until assigned.
 */
using System;
using Evtedor.Gui.Controllers.Upgrade;

namespace Evtedor.Gui.Data
{
    public class NextLevelAbilitiesUnlockEntry : NextLevelItemEntry
    {
        public int LevelUnlocked { get; set; }

        public NextLevelAbilitiesUnlockEntry(string iconId, float iconScale, string label, StateType state, string name, string description) :
            base(iconId, iconScale, label, state, name, description)
        {
        }

        public override Type PrefabType
        {
            get { return typeof(UpgradeNewAbilitiesLevel); }
        }
    }
}
