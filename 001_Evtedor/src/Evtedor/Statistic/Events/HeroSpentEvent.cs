/*
 * Records a hero being spent, using only the HeroEventBase fields.
 */
namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.HeroSpent)]
    public class HeroSpentEvent : HeroEventBase
    {
    }
}
