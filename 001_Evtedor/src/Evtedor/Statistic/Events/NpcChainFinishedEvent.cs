/*
 * Plain NpcChainFinished event that carries quest and definition ids, difficulty, stage, position,
 * score, win count and count. It adds no behaviour to TrackEventRequest.
 */
using DeltaDNA;
using Evtedor.SharedLogic;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.NpcChainFinished)]
    public class NpcChainFinishedEvent : TrackEventRequest
    {
        public string QuestId { get; set; }
        public string Difficulty { get; set; }
        public string Stage { get; set; }
        public string DefId { get; set; }
        public int Position { get; set; }
        public int UserScore { get; set; }
        public int WinsCount { get; set; }
        public int Count { get; set; }
    }
}
