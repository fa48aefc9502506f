/*
 * Describes one item in a next-level preview list: its icon, scale, texts and state. CompareTo
 * puts New entries ahead of the rest, and PrefabType tells the view which prefab to build.
 * Subclasses override both.
 */
using System;
using Evtedor.Gui.Controllers.Upgrade;

namespace Evtedor.Gui.Data
{
    public class NextLevelItemEntry : IComparable<NextLevelItemEntry>
    {
        public string IconId { get; private set; }

        public string Label { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public StateType State { get; private set; }

        public float IconScale { get; private set; }

        public enum StateType
        {
            Available,
            New,
            Unavailable
        }

        public NextLevelItemEntry(string iconId, float iconScale, string label, StateType state, string name, string description)
        {
            Label = label;
            IconId = iconId;
            Name = name;
            State = state;
            Description = description;
            IconScale = iconScale;
        }

        /// <summary>
        /// Only the New state affects order. A New entry sorts before any non-New one, while two
        /// New entries, or Available against Unavailable, compare equal.
        /// </summary>
        public virtual int CompareTo(NextLevelItemEntry entry)
        {
            if (State == StateType.New && entry.State != StateType.New)
            {
                return -1;
            }

            if (State != StateType.New && entry.State == StateType.New)
            {
                return 1;
            }

            return 0;
        }

        public virtual Type PrefabType
        {
            get { return typeof(UpgradeNewElement); }
        }
    }
}
