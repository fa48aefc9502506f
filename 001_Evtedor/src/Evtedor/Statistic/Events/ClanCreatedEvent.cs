/*
 * Records clan creation from BaseClanEvent data. AddDDnaParams passes only warscount and winscount
 * as the name set to AddAllParameters and adds nothing else.
 */
using System.Collections.Generic;
using DeltaDNA;
using Evtedor.SharedLogic;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.ClanCreated)]
    public class ClanCreatedEvent : BaseClanEvent
    {
        public override void AddDDnaParams(GameEvent gameEvent, ISharedLogic logic)
        {
            AddAllParameters(gameEvent, new HashSet<string> { "warscount", "winscount" });
        }
    }
}
