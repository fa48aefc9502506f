/*
 * Records an explicit share from a given interface, with a sub-reason. The static Send turns
 * ExplicitData into the event and sends it.
 */
using JsonFx.Json;
using static Evtedor.Social.FacebookOpenGraph;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.ExplicitShared)]
    public class ExplicitSharedEvent : TrackEventRequest
    {
        [JsonName("interface")]
        public string UI { get; set; }

        [JsonName("reason_subtype")]
        public string Reason { get; set; }

        public static void Send(ExplicitData data)
        {
            // A null argument, or one flagged SkipEvent, sends nothing, so callers can pass either
            // without checking first.
            if (data == null || data.SkipEvent)
            {
                return;
            }

            var explicitSharedEvent = StatisticSystem.CreateEvent<ExplicitSharedEvent>(false);
            explicitSharedEvent.UI = data.UI.ToString();
            explicitSharedEvent.Reason = data.Reason;

            StatisticSystem.SendEvent(explicitSharedEvent, null);
        }
    }
}
