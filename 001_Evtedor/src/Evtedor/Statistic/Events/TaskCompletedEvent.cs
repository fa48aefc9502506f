/*
 * TaskCompleted event with no members of its own. Its data and behaviour come entirely from
 * TaskEventBase.
 */
using DeltaDNA;
using Evtedor.SharedLogic;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.TaskCompleted)]
    public class TaskCompletedEvent : TaskEventBase
    {
    }
}
