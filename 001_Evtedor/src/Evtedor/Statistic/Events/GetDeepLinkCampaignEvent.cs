/*
 * Records a deep link campaign: the deep link URL and campaign, the device id, and the campaign,
 * publisher and creative strings, each under the JSON name shown.
 */
using JsonFx.Json;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.GetDeepLinkCampaign)]
    class GetDeepLinkCampaignEvent : TrackEventRequest
    {
        [JsonName("dp_url")]
        public string DPUrl { get; set; }

        [JsonName("dp_campagin")]
        public string DPCampaign { get; set; }

        [JsonName("device_id")]
        public string DeviceId { get; set; }

        [JsonName("remerge_campaign")]
        public string RemergeCampaign { get; set; }
        [JsonName("publisher")]
        public string RemergePublisher { get; set; }
        [JsonName("creative")]
        public string RemergeCreative { get; set; }
    }
}
