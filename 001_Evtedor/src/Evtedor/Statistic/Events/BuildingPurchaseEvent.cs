/*
 * Records a building purchase. Name, market type, build time and building counts are set directly,
 * while the six cost fields have private setters and are filled only through SetCost.
 */
using Evtedor.Models;
using JsonFx.Json;
using Evtedor.Utils;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.BuildingPurchase)]
    public class BuildingPurchaseEvent : TrackEventRequest
    {
        [JsonName("building_name")]
        public string BuildingName { get; set; }

        [JsonName("building_type")]
        public string MarketType { get; set; }

        [JsonName("product_amt")]
        public int CostProduct { get; private set; }

        [JsonName("bucks_amt")]
        public int CostBucks { get; private set; }

        [JsonName("wood_amt")]
        public int CostWood { get; private set; }

        [JsonName("iron_amt")]
        public int CostIron { get; private set; }

        [JsonName("stone_amt")]
        public int CostStone { get; private set; }

        [JsonName("real_amt")]
        public int CostReal { get; private set; }

        [JsonName("build_time")]
        public int BuildTime { get; set; }

        /// <summary>
        /// The current count and the maximum count for this building are reported together, as
        /// building_amt and building_max_amt.
        /// </summary>
        [JsonName("building_amt")]
        public int CurrentBuildingCount { get; set; }

        [JsonName("building_max_amt")]
        public int MaxBuildingCount { get; set; }

        [JsonIgnore]
        public void SetCost(PlayerResources buildCost)
        {
            // Each cost is read by resource name from the PlayerResources object. Changing a name
            // string here changes which resource feeds the matching JSON field; for example,
            // "real" feeds real_amt.
            CostProduct = buildCost.GetResource("product");
            CostBucks = buildCost.GetResource("bucks");
            CostWood = buildCost.GetResource("wood");
            CostIron = buildCost.GetResource("iron");
            CostStone = buildCost.GetResource("stone");
            CostReal = buildCost.GetResource("real");
        }

    }
}
