/*
 * Reports a game reload to the DeltaDNA event as two parameters: the free-form ReasonType string
 * and the ClientVersion inherited from the base request.
 */
using DeltaDNA;
using Evtedor.SharedLogic;

namespace Assets.Scripts.Evtedor.Statistic.Events
{
    [global::Evtedor.Statistic.StatisticsEventType(global::Evtedor.Statistic.StatisticsEventType.GameReload)]
	public class GameReloadEvent : global::Evtedor.Statistic.TrackEventRequest
    {
        public string ReasonType { get; set; }

        public override void AddDDnaParams(GameEvent gameEvent, ISharedLogic logic)
        {
            gameEvent.AddParam("reasonType", ReasonType);
            gameEvent.AddParam("clientVersion", ClientVersion);
        }
    }
}
