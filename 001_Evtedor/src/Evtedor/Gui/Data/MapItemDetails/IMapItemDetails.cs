/*
 * Builds detail rows for a map item: info rows at a level given hero and clan stat boosts, or
 * upgrade rows for the next level.
 */
using System.Collections.Generic;
using haxe.root;
using evtedor.battle;

namespace Evtedor.Gui.Data.MapItemDetails
{
    public interface IMapItemDetails
    {
        List<ItemDetailsEntry> GetInfoDetails(int level, List<KeyValuePair<string, MapObjectStatsBoost>> affectingHeroStats, MapObjectStatsBoost clanStats);
        List<ItemDetailsEntry> GetUpgradeDetails(int nextLevel);
    }
}
