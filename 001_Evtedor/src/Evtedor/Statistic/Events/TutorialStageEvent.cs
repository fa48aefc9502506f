/*
 * Defines tutorial stage start and done events on a shared abstract base that stores a stage id, a
 * stage and a substage. The base filters events against a configurable stage list before sending
 * and keeps the stage id out of the DeltaDNA parameters. Create<T> is the factory that builds the
 * event through StatisticSystem and fills all three fields.
 */
using System.Collections.Generic;
using System.Linq;
using DeltaDNA;
using JsonNameAttribute = JsonFx.Json.JsonNameAttribute;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;

namespace Evtedor.Statistic.Events
{
    public abstract class TutorialStageEvent : TrackEventRequest
    {
        protected TutorialStageEvent()
        {
        }

        public string StageId { get; set; }
        public string TutorialStage { get; set; }
        public string TutorialSubStage { get; set; }

        /// <summary>
        /// An event without a StageId is always sent. Otherwise stages in the filter list are
        /// blocked, and invert flips this so only listed stages are sent. For example, with the
        /// list ["a"] and invert false, stage "a" is dropped and "b" is sent.
        /// </summary>
        public override bool MaySend(ISharedLogic logic)
        {
            if (StageId == null)
            {
                return true;
            }
            
            TutorialStageStatisticsFilterDef filterDef = logic.Defs.statisticsFilter.tutorialStage;
            bool sendEvent = !filterDef.stages.Contains(StageId);
            return filterDef.invert ? !sendEvent : sendEvent;
        }

        public override void AddDDnaParams(GameEvent gameEvent, ISharedLogic logic)
        {
            // The stage id is excluded from the automatic parameters, so only the stage and
            // substage fields go to DeltaDNA.
            AddAllParameters(gameEvent, new HashSet<string> { "stageid" });
        }
        
        public static T Create<T>(string id, string stage, string subStage) where T : TutorialStageEvent, new()
        {
            T tutorialEvent = StatisticSystem.CreateEvent<T>();
            tutorialEvent.StageId = id;
            tutorialEvent.TutorialStage = stage;
            tutorialEvent.TutorialSubStage = subStage;
            return tutorialEvent;
        }
    }

    [StatisticsEventType(StatisticsEventType.TutorialStageDone)]
    public class TutorialStageDoneEvent : TutorialStageEvent
    {
        public TutorialStageDoneEvent()
        {
        }
    }

    [StatisticsEventType(StatisticsEventType.TutorialStageStart)]
    public class TutorialStageStartEvent : TutorialStageEvent
    {
        public TutorialStageStartEvent()
        {
        }
    }
}
