/*
 * Tracking event for the AppsFlyerAttributionFB statistics type, carrying the attribution source
 * and campaign.
 */
using System.Collections.Generic;
using DeltaDNA;
using Evtedor.SharedLogic;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.AppsFlyerAttributionFB)]
    public class AppsFlyerAttributionFB : TrackEventRequest
    {
        public AppsFlyerAttributionFB() {}

        public string Source { get; set; }
        public string Compaign { get; set; }

        /// <summary>
        /// Source is sent under both acquisitionChannel and afAttrMediaSource, and Compaign under
        /// afAttrCampaign, beside the parameters that AddAllParameters adds.
        /// </summary>
        public override void AddDDnaParams(GameEvent gameEvent, ISharedLogic logic)
        {
            AddAllParameters(gameEvent, new HashSet<string>() { "source", "compaign" });
            gameEvent.AddParam("acquisitionChannel", Source);
            gameEvent.AddParam("afAttrMediaSource", Source);
            gameEvent.AddParam("afAttrCampaign", Compaign);
        }
    }
}
