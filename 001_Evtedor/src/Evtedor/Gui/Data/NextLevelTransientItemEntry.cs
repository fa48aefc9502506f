/*
 * Next-level entry for transient items, shown with its own prefab and carrying an optional rank.
 * It sorts by state first, then by name.
 */
using System;
using UnityEngine;
using Evtedor.Gui.Controllers.Upgrade;

namespace Evtedor.Gui.Data
{
    public class NextLevelTransientItemEntry : NextLevelItemEntry
    {
        public int? Rank { get; set; }

        public NextLevelTransientItemEntry(string iconId, float iconScale, string label, StateType state, string name, string description) 
            : base(iconId, iconScale, label, state, name, description)
        {
        }

        public override Type PrefabType
        {
            get { return typeof(UpgradeNewTransientElement); }
        }

        public override int CompareTo(NextLevelItemEntry entry)
        {
            int state = base.CompareTo(entry);

            // On a state tie, names are compared only over the shorter name's length, so "Axe" and
            // "Axes" compare equal.
            if (state == 0)
                return String.Compare(Name, 
                                      0, 
                                      entry.Name, 
                                      0, 
                                      Mathf.Min(Name.Length, entry.Name.Length)
                                     );

            return state;
        }
    }
}
