/*
 * Defines two building upgrade statistics payloads, one for an aborted upgrade and one for a
 * sped-up upgrade. Each is a plain set of properties with JSON names, and the speed-up event also
 * carries its cost.
 */
using DeltaDNA;
using JsonNameAttribute = JsonFx.Json.JsonNameAttribute;
using Evtedor.SharedLogic;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.UpgradeAbort)]
    public class UpgradeAbortEvent : TrackEventRequest
    {
        public UpgradeAbortEvent()
        {
        }

        [JsonName("building_name")]
        public string BuildingName { get; set; }

        /// <summary>
        /// The property is named MarketType but is serialized as "building_type".
        /// </summary>
        [JsonName("building_type")]
        public string MarketType { get; set; }

        [JsonName("upgrade_time")]
        public int UpgradeTime { get; set; }

        [JsonName("upgrade_time_left")]
        public int RemainingUpgradeTime { get; set; }
    }

    [StatisticsEventType(StatisticsEventType.UpgradeSpeedUp)]
    public class UpgradeSpeedUpEvent : TrackEventRequest
    {
        public UpgradeSpeedUpEvent()
        {
        }

        [JsonName("building_name")]
        public string BuildingName { get; set; }

        [JsonName("building_type")]
        public string MarketType { get; set; }

        [JsonName("upgrade_time")]
        public int UpgradeTime { get; set; }

        [JsonName("upgrade_time_left")]
        public int RemainingUpgradeTime { get; set; }

        /// <summary>
        /// The cost of the speed-up is sent as "boost_cost".
        /// </summary>
        [JsonName("boost_cost")]
        public int SpeedUpCost { get; set; }
    }
}
