/*
 * Records chests gained, with the chest id, count, reason and sub-reason, source id and cohort
 * group. Its properties carry no JSON name attributes.
 */
namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.ChestGained)]
    public class ChestGainedEvent : TrackEventRequest
    {
        public string ChestId { get; set; } 
        public int Count { get; set; }

        public string ReasonType { get; set; }
        public string ReasonSubType { get; set; }

        public string SourceId { get; set; }

        public string CohortGroup { get; set; }
    }
}
