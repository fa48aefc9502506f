using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Data;
using lanvetor.evtedor.defData;

namespace Evtedor.Extension
{
    /// <summary>
    /// Which map items a building's next level brings.
    /// </summary>
    public static class NextLevelItemsExtension
    {
        /// <summary>
        /// The items of the given market types that a headquarters-like building allows none of at
        /// level and some of at level + 1 (its levels' mapItemsAmount).
        /// </summary>
        public static List<NextLevelItemEntry> GetNewLevelItems(this MapItemDef def, MarketType[] marketTypes, int level, DefData defs)
        {
            var current = ((HeadquartersLevelDef)def.levels[level]).mapItemsAmount;
            var next = ((HeadquartersLevelDef)def.levels[level + 1]).mapItemsAmount;
            return defs.mapItems
                .Where(item => marketTypes.Allows(item.Value) && AmountOf(next, item.Key) > 0 && AmountOf(current, item.Key) == 0)
                .Select(item => (NextLevelItemEntry)new NextLevelTransientItemEntry(item.Value.icon, 0.5f, Locale.TryGet("new"),
                    NextLevelItemEntry.StateType.New, item.Value.name, item.Value.shortDesc) { Rank = item.Value.rank })
                .ToList();
        }

        /// <summary>
        /// An item is new at a building level when its restriction asks some building for exactly
        /// that level.
        /// </summary>
        public static bool IsEntryNew(this MapItemDef def, int level)
        {
            return def.restriction != null && def.restriction.mapItems != null && def.restriction.mapItems.ContainsValue(level);
        }

        private static int AmountOf(Dictionary<string, int> amounts, string defId)
        {
            int amount;
            return amounts != null && amounts.TryGetValue(defId, out amount) ? amount : 0;
        }
    }
}
