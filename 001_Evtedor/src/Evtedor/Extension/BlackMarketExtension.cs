using System.Linq;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Extension
{
    /// <summary>
    /// What the black market dialog reads off the saved state and the lot defs.
    /// </summary>
    public static class BlackMarketExtension
    {
        /// <summary>
        /// The lots go stale once time passes autoRefreshTime; exactly autoRefreshTime still holds.
        /// </summary>
        public static bool IsOutdated(this BlackMarketState state, double time)
        {
            return time > state.autoRefreshTime;
        }

        /// <summary>
        /// A saved lot whose definition is gone from the defs.
        /// </summary>
        public static bool IsObsolete(this BlackMarketState state, DefData defs)
        {
            return state.items != null && state.items.Keys.Any(id => !defs.blackMarketLots.ContainsKey(id));
        }

        /// <summary>
        /// The locale key of the lot's name: its consumable, hero or chest, in that order.
        /// </summary>
        public static string GetBlackMarketLotName(this BlackMarketLotDef lot, DefData defs)
        {
            var id = lot.id;
            if (id.consumable != null)
                return defs.heroBoostConsumables[id.consumable].name;
            if (id.heroPart != null)
                return defs.heroes[id.heroPart].name;
            return defs.chests[id.chest].name;
        }
    }
}
