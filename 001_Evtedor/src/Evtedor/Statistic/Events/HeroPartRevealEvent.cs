/*
 * Defines HeroEventBase, which holds the shared hero id, level, optional rank and reason fields.
 * Also defines the part reveal event, which adds a part count, a source id and a cohort group.
 */
using DeltaDNA;
using Evtedor.SharedLogic;

namespace Evtedor.Statistic.Events
{
    public abstract class HeroEventBase : TrackEventRequest
    {
        protected HeroEventBase()
        {
        }

        public string HeroId { get; set; }

        public int HeroLevel { get; set; }

        /// <summary>
        /// The rank is nullable, so an event can leave it unset.
        /// </summary>
        public int? HeroRank { get; set; }

        public string ReasonType { get; set; }

        public string ReasonSubType { get; set; }

    }

    [StatisticsEventType(StatisticsEventType.HeroPartReveal)]
    public class HeroPartRevealEvent : HeroEventBase
    {
        public int Count { get; set; }

        public string SourceId { get; set; }

        public string CohortGroup { get; set; }
    }
}
