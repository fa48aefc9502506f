/*
 * Records leaving a clan; all of its data comes from BaseClanEvent.
 */
using Evtedor.SharedLogic;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.ClanLeft)]
    public class ClanLeftEvent : BaseClanEvent
    {
    }
}
