/*
 * Records an emerald gain, adding only a cohort group string.
 */
namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.EmeraldGain)]
    public class EmeraldGainEvent : TrackEventRequest
    {
        public string CohortGroup { get; set; }
    }
}
