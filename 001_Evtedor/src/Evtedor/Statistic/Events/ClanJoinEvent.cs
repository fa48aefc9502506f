/*
 * Records joining a clan, using only what BaseClanEvent provides.
 */
namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.ClanJoin)]
    public class ClanJoinEvent : BaseClanEvent
    {
    }
}
