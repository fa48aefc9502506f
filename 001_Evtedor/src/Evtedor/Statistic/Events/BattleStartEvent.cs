/*
 * Records a battle start with only the base battle data. AddAllParameters receives a set naming
 * just warpoints and destroyprogress, then AddCommonParameters adds the shared fields; no skill or
 * reward data is included.
 */
using System.Collections.Generic;
using DeltaDNA;
using Evtedor.SharedLogic;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.BattleStart)]
    public class BattleStartEvent : BattleEventBase
    {
        public override void AddDDnaParams(GameEvent gameEvent, ISharedLogic logic)
        {
            AddAllParameters(gameEvent, new HashSet<string>(
                new[]
                {
                    "warpoints", 
                    "destroyprogress", 
                }
                ));

            AddCommonParameters(gameEvent, logic);
        }
    }
}
