/*
 * Records a hero reveal, noting whether it came from parts, plus its source id and cohort group.
 */
using lanvetor.evtedor.gameData;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.HeroReveal)]
    public class HeroRevealEvent : HeroEventBase
    {
        public bool FromParts { get; set; }

        public string SourceId { get; set; }

        public string CohortGroup { get; set; }
    }
}
