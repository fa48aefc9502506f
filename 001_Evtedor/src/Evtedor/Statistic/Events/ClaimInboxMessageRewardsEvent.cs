/*
 * Records that the rewards from an inbox message were claimed, identified by message_id. The class
 * has no access modifier, so it is internal.
 */
using JsonFx.Json;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.ClaimInboxMessageRewards)]
    class ClaimInboxMessageRewardsEvent : TrackEventRequest
    {
        [JsonName("message_id")]
        public string MessageId { get; set; }
    }
}
