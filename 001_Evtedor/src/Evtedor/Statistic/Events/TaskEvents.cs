/*
 * Builds statistics event payloads for task (quest) progress. TaskEventBase holds the mission and
 * quest fields, and its SetData fills them from the player's current mission state.
 * TaskQuestCompletedEvent and TaskStartedEvent reuse those fields as they are and differ only in
 * the event type their attribute assigns. TaskSkippedEvent stands apart: its fields carry JSON
 * names and are set directly by the caller.
 */
using DeltaDNA;
using Elravan.Log;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;
using JsonNameAttribute = JsonFx.Json.JsonNameAttribute;

namespace Evtedor.Statistic.Events
{
    public class TaskEventBase : TrackEventRequest
    {
        public TaskEventBase()
        {
        }

        public string ReasonType { get; set; }

        public string ReasonSubType { get; set; }

        public int Count { get; set; }

        public string QuestId { get; set; }

        public string Difficulty { get; set; }

        public string RewardId { get; set; }

        public int RewardAmount { get; set; }

        /// <summary>
        /// Reads the entry in currentMissions keyed by missionType. If that mission has no current
        /// reputation type, it returns early and leaves every field unset. Otherwise it finds the
        /// quest by stage index and then by that reputation type.
        /// </summary>
        public void SetData(ISharedLogic logic, string missionType)
        {
            var questType = logic.Data.self.missions.currentMissions[missionType].currentStageReputationType;
            if (string.IsNullOrEmpty(questType))
            {
                return;
            }
            var mission = logic.Data.self.missions.currentMissions[missionType];
            var quest = mission.questStates[mission.currentStageIndex][mission.currentStageReputationType];

            ReasonType = missionType;
            ReasonSubType = mission.defId;
            // Stage index is zero-based while Count is one-based, so stage index 2 is reported as
            // Count 3.
            Count = mission.currentStageIndex + 1;
            QuestId = quest.defId;
            Difficulty = quest.difficulty;
            // Reward kinds are checked in order (resource, chest, hero part) and the first
            // non-null one wins. A chest always counts as one. If none matches, only an error is
            // logged and RewardId and RewardAmount keep whatever values they had before.
            if (quest.reward.resource != null)
            {
                RewardId = quest.reward.resource.type;
                RewardAmount = quest.reward.resource.amount;
            }
            else if (quest.reward.chest != null)
            {
                RewardId = quest.reward.chest;
                RewardAmount = 1;
            }
            else if (quest.reward.heroPart != null)
            {
                // A hero part reward with defId "x" is reported as "heroPart_x".
                RewardId = "heroPart_" + quest.reward.heroPart.defId;
                RewardAmount = quest.reward.heroPart.amount;
            }
            else
            {
                Tracer.LogError("Unknown quest reward type for statistics questId=" + quest.defId);
            }
        }
    }

    [StatisticsEventType(StatisticsEventType.TaskQuestCompleted)]
    public class TaskQuestCompletedEvent : TaskEventBase
    {
        public TaskQuestCompletedEvent()
        {
        }
    }

    [StatisticsEventType(StatisticsEventType.TaskStarted)]
    public class TaskStartedEvent : TaskEventBase
    {
        public TaskStartedEvent()
        {
        }
    }

    [StatisticsEventType(StatisticsEventType.TaskSkipped)]
    public class TaskSkippedEvent : TrackEventRequest
    {
        public TaskSkippedEvent()
        {
        }

        [JsonName("task_name")]
        public string QuestId { get; set; }

        [JsonName("task_level")]
        public string Difficulty { get; set; }
        
        [JsonName("resource_name")]
        public string RewardId { get; set; }

        [JsonName("resource_amt")]
        public int RewardAmount { get; set; }
    }
}
