/*
 * Records an informer mission stage, plus the user level. At send time it reads the lucky unit,
 * option id and start headquarters level from the player's informers data.
 */
using Elravan.SharedLogic;
using Evtedor.Statistic;
using Evtedor.SharedLogic;
using DeltaDNA;
using Evtedor.Utils;

namespace Evtedor.Statistic
{
    [StatisticsEventType(StatisticsEventType.InformantMission)]
    class InformerMissionEvent : TrackEventRequest
    {
        public InformerEventStage Stage { get; set; }

        public override void AddDDnaParams(GameEvent gameEvent, ISharedLogic logic)
        {
            gameEvent.AddParam("stage", Stage.ToString());
            // When informers is null, the strings fall back to empty and hqLevel falls back to -1,
            // so the event is still built.
            gameEvent.AddParam("squad1UnitId", logic.Data.self.informers == null ? string.Empty : logic.Data.self.informers.luckyUnit);
            gameEvent.AddParam("missionName", logic.Data.self.informers == null ? string.Empty : logic.Data.self.informers.optionId);
            gameEvent.AddParam("hqLevel", logic.Data.self.informers == null ? -1 : logic.Data.self.informers.startHeadQuarterLevel);
            gameEvent.AddParam("userLevel", GetUserLevel(logic));

        }
    }
}
