/*
 * Records a Facebook account merge; it has no fields of its own.
 */
using DeltaDNA;
using Evtedor.SharedLogic;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.FacebookMerge)]
    public class FacebookMergeEvent : TrackEventRequest
    {
    }
}
