/*
 * Records a building upgrade with its cost per resource, upgrade time, building counts and level.
 * Unlike the purchase event, every cost has a public setter, so callers fill each one themselves
 * rather than through a helper that takes PlayerResources.
 */
using Evtedor.Models;
using JsonFx.Json;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.BuildingUpgrade)]
    public class BuildingUpgradeEvent : TrackEventRequest
    {
        [JsonName("building_name")]
        public string BuildingName { get; set; }

        [JsonName("building_type")]
        public string MarketType { get; set; }

        [JsonName("product_amt")]
        public int CostProduct { get; set; }

        [JsonName("bucks_amt")]
        public int CostBucks { get; set; }

        [JsonName("wood_amt")]
        public int CostWood { get; set; }

        [JsonName("iron_amt")]
        public int CostIron { get; set; }

        [JsonName("stone_amt")]
        public int CostStone { get; set; }

        [JsonName("real_amt")]
        public int CostReal { get; set; }

        /// <summary>
        /// The upgrade time is written under build_time, the same JSON name the other building
        /// events use for build duration.
        /// </summary>
        [JsonName("build_time")]
        public int UpgradeTime { get; set; }

        [JsonName("building_amt")]
        public int CurrentBuildingCount { get; set; }

        [JsonName("building_max_amt")]
        public int MaxBuildingCount { get; set; }

        [JsonName("building_level")]
        public int BuildingLevel { get; set; }
    }
}
