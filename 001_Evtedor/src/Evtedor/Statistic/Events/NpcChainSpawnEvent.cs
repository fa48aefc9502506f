/*
 * Plain NpcChainSpawn event with quest and definition ids and an optional NavalHq that stays null
 * when not set.
 */
using DeltaDNA;
using Evtedor.SharedLogic;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.NpcChainSpawn)]
    public class NpcChainSpawnEvent : TrackEventRequest
    {
        public string QuestId { get; set; }
        public string DefId { get; set; }
        public int? NavalHq { get; set; }
    }
}
