/*
 * Holds the building name, market type, total build time and time left for an aborted building,
 * serialized under the snake-case JSON names shown.
 */
using JsonFx.Json;
using Evtedor.Models;
using Evtedor.Statistic;
using Evtedor.Utils;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.BuildingAbort)]
    public class BuildingAbortEvent : TrackEventRequest
    {
        [JsonName("building_name")] public string BuildingName { get; set; }
        [JsonName("building_type")] public string MarketType { get; set; }
        [JsonName("build_time")] public int BuildTime { get; set; }
        [JsonName("built_time_left")] public int RemainingBuildTime { get; set; }
    }
}
