/*
 * Plain NpcChainStarted event with quest, difficulty, stage and definition ids, a count, and an
 * optional NavalHq that stays null when not set.
 */
using DeltaDNA;
using Evtedor.SharedLogic;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.NpcChainStarted)]
    public class NpcChainStartedEvent : TrackEventRequest
    {
        public string QuestId { get; set; }
        public string Difficulty { get; set; }
        public string Stage { get; set; }
        public string DefId { get; set; }
        public int? NavalHq { get; set; }
        public int Count { get; set; }
    }
}
