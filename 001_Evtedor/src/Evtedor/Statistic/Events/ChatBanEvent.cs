/*
 * Records a chat ban as the banned user's id and a duration, serialized as user_id and duration.
 */
using JsonFx.Json;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.ChatBan)]
    public class ChatBanEvent : TrackEventRequest
    {
        [JsonName("user_id")]
        public string UserId { get; set; }

        [JsonName("duration")]
        public int Duration { get; set; }
    }
}
