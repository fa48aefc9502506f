/*
 * Records that the global map was opened; it has no fields of its own.
 */
using Evtedor.Social;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.GlobalMapOpened)]
    public class GlobalMapOpenedEvent : TrackEventRequest
    {
    }
}
