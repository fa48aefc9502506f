/*
 * Reports a paid speed-up of a building. The static SendEvent builds and sends the event in one
 * call, using the map item model and the cost.
 */
using Evtedor.Models;
using JsonFx.Json;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.BuildingSpeedUp)]
    public class BuildingSpeedUpEvent : TrackEventRequest
    {
        [JsonName("building_name")]
        public string BuildingName { get; set; }

        [JsonName("building_type")]
        public string MarketType { get; set; }

        [JsonName("build_time")]
        public int BuildTime { get; set; }

        [JsonName("built_time_left")]
        public int RemainingBuildTime { get; set; }

        [JsonName("boost_cost")]
        public int SpeedUpCost { get; set; }

        public static void SendEvent(IMapItemModel model, PlayerResources speedUpCost, int duration, int remainingSeconds)
        {
            // The fields are filled after CreateEvent returns, and SendEvent runs last, so the
            // event leaves with all of them set.
            var gameEvent = StatisticSystem.CreateEvent<BuildingSpeedUpEvent>(false);
            gameEvent.BuildingName = model.DefId;
            gameEvent.MarketType = model.MapItemDef.marketType;
            gameEvent.BuildTime = duration;
            gameEvent.RemainingBuildTime = remainingSeconds;
            // Only the "real" resource of the speed-up cost is kept; any other resource in that
            // cost is not reported.
            gameEvent.SpeedUpCost = speedUpCost.GetResource("real");
            StatisticSystem.SendEvent(gameEvent, null);
        }
    }
}
