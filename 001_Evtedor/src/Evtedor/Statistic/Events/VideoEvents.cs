/*
 * Defines statistics payloads for rewarded video offers: availability, watch begin, watch cancel,
 * watch end and offer spawn. The first four share the ad provider, content id and placement
 * fields. The availability, begin and end events resend the provider under "videoAdProvider" and
 * exclude the automatic "adprovider" key. The cancel event has no override, so it sends its
 * default parameters. The spawn event carries no fields.
 */
using System.Collections.Generic;
using DeltaDNA;
using JsonNameAttribute = JsonFx.Json.JsonNameAttribute;
using Evtedor.SharedLogic;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.VideoOfferAvailible)]
    public class VideoOfferAvailibleEvent : TrackEventRequest
    {
        public VideoOfferAvailibleEvent()
        {
        }

        [JsonName("ad_provider")]
        public string AdProvider { get; set; }

        [JsonName("content_id")]
        public string ContentId { get; set; }

        [JsonName("placement_type")]
        public string PlacementType { get; set; }

        public override void AddDDnaParams(GameEvent gameEvent, ISharedLogic logic)
        {
            gameEvent.AddParam("videoAdProvider", AdProvider);
            AddAllParameters(gameEvent, new HashSet<string> { "adprovider" });
        }
    }

    [StatisticsEventType(StatisticsEventType.VideoOfferWatchBegin)]
    public class VideoOfferWatchBeginEvent : TrackEventRequest
    {
        public VideoOfferWatchBeginEvent()
        {
        }

        [JsonName("ad_provider")]
        public string AdProvider { get; set; }

        [JsonName("content_id")]
        public string ContentId { get; set; }

        [JsonName("placement_type")]
        public string PlacementType { get; set; }

        /// <summary>
        /// Uses the same provider renaming as the availability event.
        /// </summary>
        public override void AddDDnaParams(GameEvent gameEvent, ISharedLogic logic)
        {
            gameEvent.AddParam("videoAdProvider", AdProvider);
            AddAllParameters(gameEvent, new HashSet<string> { "adprovider" });
        }
    }

    [StatisticsEventType(StatisticsEventType.VideoOfferWatchCancel)]
    public class VideoOfferWatchCancelEvent : TrackEventRequest
    {
        public VideoOfferWatchCancelEvent()
        {
        }

        [JsonName("ad_provider")]
        public string AdProvider { get; set; }

        [JsonName("content_id")]
        public string ContentId { get; set; }

        [JsonName("placement_type")]
        public string PlacementType { get; set; }
    }

    [StatisticsEventType(StatisticsEventType.VideoOfferWatchEnd)]
    public class VideoOfferWatchEndEvent : TrackEventRequest
    {
        public VideoOfferWatchEndEvent()
        {
        }

        [JsonName("ad_provider")]
        public string AdProvider { get; set; }

        [JsonName("content_id")]
        public string ContentId { get; set; }

        [JsonName("placement_type")]
        public string PlacementType { get; set; }

        [JsonName("revenue")]
        public double Revenue { get; set; }

        /// <summary>
        /// Revenue is sent to DeltaDNA as an integer in hundredths, truncated toward zero. For
        /// example, 0.0137 becomes 1.37 and is sent as 1. The raw double is excluded from the
        /// automatic parameters.
        /// </summary>
        public override void AddDDnaParams(GameEvent gameEvent, ISharedLogic logic)
        {
            gameEvent.AddParam("revenue", (int) (Revenue * 100));
            gameEvent.AddParam("videoAdProvider", AdProvider);
            AddAllParameters(gameEvent, new HashSet<string> { "revenue", "adprovider" });
        }
    }

    [StatisticsEventType(StatisticsEventType.VideoOffersSpawn)]
    public class VideoOffersSpawnEvent : TrackEventRequest
    {
        public VideoOffersSpawnEvent()
        {
        }
    }
}
