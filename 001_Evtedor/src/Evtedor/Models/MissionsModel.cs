/*
 * Keeps a model per current and per processed mission in step with the player's mission data.
 * Start builds models from the existing entries and attaches ItemChanged handlers, and after that
 * each change disposes the old model and stores a new one. Events from the nested models are
 * passed on through the outer events unchanged. There is one tick event per timer; it is
 * rescheduled whenever the next regular or temporary time changes, and it calls UpdateMissions
 * when it fires. The public methods open mission dialogs, start or skip stages while sending
 * statistics events, and answer queries about story cells and the active event mission.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;

namespace Evtedor.Models
{
    /// <summary>
    /// Mirrors the player's mission data into per-mission models, relays their events, and
    /// schedules mission refreshes from the regular and temporary timers. Start must run before
    /// Dispose, which unsubscribes without null checks except for currentMissions.
    /// </summary>
    public class MissionsModel : IDisposable
    {
        private readonly ISharedLogic _logic;
        /// <summary>
        /// Pending timer handles. Each is null when nothing is scheduled, and DisposeTickEvent
        /// nulls it, so a fired or replaced timer is not disposed a second time.
        /// </summary>
        private ITickEvent _regularTickEvent;
        private ITickEvent _temporaryTickEvent;

		/// <summary>
		/// Keyed by mission type, matching the keys of currentMissions in the player data.
		/// </summary>
		private readonly Dictionary<string, CurrentMissionModel> _currentMissions = new Dictionary<string, CurrentMissionModel>();
		/// <summary>
		/// Keyed by mission id, matching the keys of processedMissions in the player data.
		/// </summary>
		private readonly Dictionary<string, ProcessedMissionModel> _processedMissions = new Dictionary<string, ProcessedMissionModel>();

		public MissionsModel(ISharedLogic logic)
		{
			_logic = logic;
		}

		public event Action<string> MissionComplete;
		public event Action<string> MissionProgress;
		public event Action<string> QuestComplete;
		public event Action MissionContinued;
		public event Action<string> ProcessedMissionComplete;

		public void Start()
		{
			if(_logic.Data.self.missions != null)
			{
				_logic.Data.self.missions.nextRegularMissionTimeChanged += OnNextRegularMissionTimeChanged;
				_logic.Data.self.missions.nextTemporaryMissionTimeChanged += OnNextTemporaryMissionTimeChanged;
				// Calling the handlers once with the current values schedules the first timers.
				// The subscription alone would only react to later changes.
				OnNextRegularMissionTimeChanged(_logic.Data.self.missions.nextRegularMissionTime);
				OnNextTemporaryMissionTimeChanged(_logic.Data.self.missions.nextTemporaryMissionTime);

                // currentMissions can be null, and then no current-mission models are built and no
                // ItemChanged handler is attached to it.
                if(_logic.Data.self.missions.currentMissions != null)
                {

                    _logic.Data.self.missions.currentMissions.ItemChanged += OnCurrentMissionsChanged;
				    foreach(var item in _logic.Data.self.missions.currentMissions)
				    {
					    var missionModel = new CurrentMissionModel(_logic, item.Key, item.Value);
					    missionModel.QuestComplete += OnQuestComplete;
                        missionModel.MissionComplete += OnMissionComplete;
					    missionModel.MissionProgress += OnMissionProgress;
					    _currentMissions[item.Key] = missionModel;
				    }
                }

				_logic.Data.self.missions.processedMissions.ItemChanged += OnProcessedMissionsChanged;
				foreach(var item in _logic.Data.self.missions.processedMissions)
				{
					var missionModel = new ProcessedMissionModel(item.Key, item.Value);
					missionModel.ProcessedMissionComplete += OnProcessedMissionComplete;
					_processedMissions[item.Key] = missionModel;
				}
			}
			else
			{
				Elravan.Log.Tracer.LogError("No missions?!  o_O", Elravan.Log.TagType.Logics);
			}	
		}

		void OnProcessedMissionComplete (string missionId)
		{
			if(ProcessedMissionComplete != null)
			{
				ProcessedMissionComplete(missionId);
			}
		}

		private void OnQuestComplete(string questId)
		{
			if(QuestComplete != null)
			{
				QuestComplete(questId);
			}
		}

		private void OnMissionProgress(string missionType)
		{
			if(MissionProgress != null)
			{
				MissionProgress(missionType);
			}
		}

		void OnMissionComplete(string missionType)
		{
			if(MissionComplete != null)
			{
				MissionComplete(missionType);
			}
		}

		/// <summary>
		/// A null missionState removes the entry: the old model, already disposed above, is
		/// unhooked and dropped. Any other state rebuilds the model over the new state and replaces
		/// the previous one under the same type.
		/// </summary>
		private void OnCurrentMissionsChanged(string missionType, MissionState missionState)
		{
			if(_currentMissions.ContainsKey(missionType))
			{
				_currentMissions[missionType].Dispose();
			}

			if(missionState == null)
			{
				_currentMissions[missionType].QuestComplete -= OnQuestComplete;
				_currentMissions[missionType].MissionComplete -= OnMissionComplete;
				_currentMissions[missionType].MissionProgress -= OnMissionProgress;
				_currentMissions.Remove(missionType);
			}
			else
			{
				var missionModel = new CurrentMissionModel(_logic, missionType, missionState);
				missionModel.QuestComplete += OnQuestComplete;
				missionModel.MissionComplete += OnMissionComplete;
				missionModel.MissionProgress += OnMissionProgress;
				_currentMissions[missionType] = missionModel;
			}
		}

		/// <summary>
		/// Each change disposes any existing model for the id and stores a fresh one wrapping the
		/// new state.
		/// </summary>
		private void OnProcessedMissionsChanged(string missionId, ProcessedMissionState missionState)
		{
			if(_processedMissions.ContainsKey(missionId))
			{
				_processedMissions[missionId].Dispose();
			}

			var missionModel = new ProcessedMissionModel(missionId, missionState);
			missionModel.ProcessedMissionComplete += OnProcessedMissionComplete;
			_processedMissions[missionId] = missionModel;
		}

		/// <summary>
		/// Replaces the pending regular timer with one due at nextTime, so only the latest
		/// scheduled time fires.
		/// </summary>
		private void OnNextRegularMissionTimeChanged(Double nextTime)
		{
			DisposeTickEvent(ref _regularTickEvent);
			_regularTickEvent = _logic.GlobalTicks.AddAt(nextTime, OnRegularTickComplete);
		}

		/// <summary>
		/// The handle is cleared before the update. If UpdateMissions reschedules synchronously,
		/// the new timer is then stored in a null slot; clearing afterwards would dispose that new
		/// timer.
		/// </summary>
		private void OnRegularTickComplete()
		{
			DisposeTickEvent(ref _regularTickEvent);
			_logic.Commands.UpdateMissions();
		}

		private void OnNextTemporaryMissionTimeChanged(Double nextTime)
		{
			DisposeTickEvent(ref _temporaryTickEvent);
			_temporaryTickEvent = _logic.GlobalTicks.AddAt(nextTime, OnTemporaryTickComplete);
		}

		private void OnTemporaryTickComplete()
		{
			DisposeTickEvent(ref _temporaryTickEvent);
			_logic.Commands.UpdateMissions();
		}

		/// <summary>
		/// Takes the field by ref so that the caller's field itself is set to null.
		/// </summary>
		private void DisposeTickEvent(ref ITickEvent _tickEvent)
		{
			if(_tickEvent != null)
			{
				_tickEvent.Dispose();
				_tickEvent = null;
			}
		}

		/// <summary>
		/// Raises MissionContinued on every call. If the player's current mission of this def's
		/// type is this same def and is unfinished, the current stage's dialog is shown and the
		/// stage starts with the reputation chosen in it; a stage with no dialog starts directly.
		/// Otherwise, if the def has end dialogs, the one keyed by prevReputationType is shown with
		/// no mission state and no follow-up action.
		/// </summary>
		public void TryContinueMission(string missionDefId, string prevReputationType = "force")
		{
			if(MissionContinued != null)
			{
				MissionContinued();
			}

			MissionDef missionDef = _logic.Defs.missions[missionDefId];
			
			MissionState missionState = null;
			// The lookup goes through _currentMissions, so a type with no model gives a null state
			// and falls through to the end-dialog branch.
			if(_currentMissions.ContainsKey(missionDef.type))
			{
				missionState = _logic.Data.self.missions.currentMissions[missionDef.type];
			}

			if(missionState != null && missionState.defId == missionDefId && missionState.finished == false)
			{
				// A stage index of -1 maps to queue[0]; an index of 2 reads queue[2].
				string dialogId = missionDef.queue[0].dialogId;
				if(missionState.currentStageIndex != -1)
				{
					dialogId = missionDef.queue[missionState.currentStageIndex].dialogId;
				}

				if(!string.IsNullOrEmpty(dialogId))
				{
					MissionDialogDef missionDialogDef = _logic.Defs.missionDialogs[dialogId];
					var queue = new Assets.Scripts.Evtedor.Gui.QuestNpcDialogQueue(_logic.Defs, missionDialogDef, missionState);
					queue.ReputationChosen += (string reputationType) =>
					{
						StartMissionStage(missionDef.type, reputationType);
					};
					queue.Show();

					// Missions are marked as seen only on the dialog path.
					TryMarkMissionsAsSeen();
				}
				else
				{
					StartMissionStage(missionDef.type);
				}
			}
			else if(missionDef.endDialog != null)
			{
				MissionDialogDef missionDialogDef = _logic.Defs.missionDialogs[missionDef.endDialog[prevReputationType]];
				var queue = new Assets.Scripts.Evtedor.Gui.QuestNpcDialogQueue(_logic.Defs, missionDialogDef, null);
				queue.Show();
			}
		}

		/// <summary>
		/// Sends MarkMissionAsSeen at most once, as soon as any unseen current mission is found.
		/// The command is given no mission id.
		/// </summary>
		public void TryMarkMissionsAsSeen()
		{
			if(_logic.Data.self.missions == null || _logic.Data.self.missions.currentMissions == null)
			{
				return;
			}

			foreach (var mission in _logic.Data.self.missions.currentMissions)
			{
				if(mission.Value.seen)
				{
					continue;
				}
				
				_logic.Commands.MarkMissionAsSeen();
                break;
			}
		}

		/// <summary>
		/// Only story cells are checked. The cell's coords form a key such as "3x7", which looks up
		/// the cell id. The first story mission with a captureCell start condition on that cell
		/// decides the result: true when that mission has no completeMission condition, and
		/// otherwise true only when that processed mission exists and isCompleted. Other cells give
		/// false.
		/// </summary>
		public bool CheckCompleteMissionConditionForStoryCell(GlobalMapCellDef cellDef)
		{
			bool result = false;

			// Проверим для квестов всего одну ячейку
			var storyDef = cellDef as GlobalMapCellStoryDef;
			if (storyDef != null)
			{
				string key = cellDef.coords.x + "x" + cellDef.coords.y;
				string checkCellId = _logic.Defs.globalMapCellIndex[key];

				var storyMissions = _logic.Defs.missions.Where(x => x.Value.type == "story");

				foreach (var story in storyMissions)
				{
					var mis = story.Value;
					if (mis.startConditions != null)
					{
						foreach (var condition in mis.startConditions)
						{
							if (condition.captureCell != null && condition.captureCell.id == checkCellId)
							{
								// Takes the first completeMission condition of the same mission,
								// which need not be the condition that matched the cell.
								var completeMisCondition = mis.startConditions.ToList().Find(x => !string.IsNullOrEmpty(x.completeMission));
								if (completeMisCondition != null)
								{
									var processMissions = _logic.Data.self.missions.processedMissions;
									result = processMissions.ContainsKey(completeMisCondition.completeMission) && processMissions[completeMisCondition.completeMission].isCompleted;
								}
								else
								{
									// Не заданы моссии для проверки, все квесты выполнены
									result = true;
								}

								return result;
							}
						}
					}
				}
			}
			
			return result;
		}

		/// <summary>
		/// When no reputation is given, uses the first reputation key of the current stage's quest
		/// states, with index -1 read as stage 0.
		/// </summary>
		private void StartMissionStage(string missionType, string reputationType = null)
		{
			MissionState missionState = _logic.Data.self.missions.currentMissions[missionType];
			if(string.IsNullOrEmpty(reputationType))
			{
				reputationType = missionState.questStates[missionState.currentStageIndex == -1 ? 0 : missionState.currentStageIndex].Keys.First();
			}

			// The index is captured before the command runs, so the callback sees the stage as it
			// was when the request was made. Only a stage of -1 sends TaskStartedEvent.
			var stage = missionState.currentStageIndex;

            _logic.Commands.StartMissionStageQuest(missionType, reputationType, ()=>{
                if(stage == -1)
                {
                    var missionStartedEvent = StatisticSystem.CreateEvent<TaskStartedEvent>();
                    missionStartedEvent.SetData(_logic, missionType);
                    StatisticSystem.SendEvent(missionStartedEvent);
                }
            });
		}

		/// <summary>
		/// Sends TaskSkippedEvent before the skip command, using 1-based levels. The player level
		/// is GetLevel of exp (0 when exp has no value) plus 1. A missing headquarters entry stays
		/// 0 and is reported as 1.
		/// </summary>
		public void SkipMissionStage(string missionType)
		{
			MissionState missionState = _logic.Data.self.missions.currentMissions[missionType];

			var taskSkippEvent = StatisticSystem.CreateEvent<TaskSkippedEvent>();

			int userLevel = 0;
			if (_logic.Data.self.player.exp.HasValue)
				userLevel = _logic.Data.self.player.exp.Value;
			taskSkippEvent.UserLevel = _logic.Queries.GetLevel(userLevel) + 1;

			int hqLevel = 0;
			_logic.Data.self.levels.TryGetValue("headquarters", out hqLevel);
			taskSkippEvent.HqLevel = hqLevel + 1;
			taskSkippEvent.QuestId = missionState.defId;
			StatisticSystem.SendEvent(taskSkippEvent);

            _logic.Commands.SkipMissionStageQuest(missionType, ()=>{});
		}

		/// <summary>
		/// Cancels both timers, detaches the data handlers, disposes every nested model and empties
		/// both dictionaries.
		/// </summary>
		public void Dispose()
		{
			DisposeTickEvent(ref _regularTickEvent);
			DisposeTickEvent(ref _temporaryTickEvent);

			if(_logic.Data.self.missions.currentMissions != null)
			{
				_logic.Data.self.missions.currentMissions.ItemChanged -= OnCurrentMissionsChanged;
			}
			_logic.Data.self.missions.processedMissions.ItemChanged -= OnProcessedMissionsChanged;
			_logic.Data.self.missions.nextRegularMissionTimeChanged -= OnNextRegularMissionTimeChanged;
			_logic.Data.self.missions.nextTemporaryMissionTimeChanged -= OnNextTemporaryMissionTimeChanged;
			
			foreach(var item in _currentMissions.Values)
			{
				item.Dispose();
			}
			_currentMissions.Clear();

			foreach(var item in _processedMissions.Values)
			{
				item.Dispose();
			}
			_processedMissions.Clear();
		}

		/// <summary>
		/// Returns the current mission under the "event" key unless its endTime is earlier than the
		/// TimeProvider time. An event with no endTime is returned whatever the time.
		/// </summary>
		public MissionState GetActiveEventMission()
		{
			MissionState eventMission = null;
			if(_logic.Data.self.missions.currentMissions != null && _logic.Data.self.missions.currentMissions.ContainsKey("event"))
			{
				eventMission = _logic.Data.self.missions.currentMissions["event"];
			}

            if(eventMission != null && 
                (eventMission.endTime != null && eventMission.endTime < _logic.TimeProvider.GetTime()))
            {
                return null;
            }

			return eventMission;
		}

		/// <summary>
		/// Watches one MissionState and turns count changes of its current stage into
		/// MissionProgress, QuestComplete or MissionComplete, sending statistics while the reward
		/// is unclaimed.
		/// </summary>
		private class CurrentMissionModel : IDisposable
		{	
			private readonly string _missionType;
			private readonly MissionState _missionState;
			private readonly ISharedLogic _logic;

			public CurrentMissionModel(ISharedLogic logic, string missionType, MissionState missionState)
			{
				_logic = logic;
				_missionType = missionType;
				_missionState = missionState;

				_missionState.currentStageReputationTypeChanged += OnCurrentStageReputationTypeChanged;
				_missionState.questStatesChanged += OnQuestStatesChanged;

				// The initial reputation type is handled like any later change, so a stage already
				// under way gets its counter subscription.
				OnCurrentStageReputationTypeChanged(_missionState.currentStageReputationType);
			}

			public event Action<string> MissionComplete;
			public event Action<string> QuestComplete;
			public event Action<string> MissionProgress;

			/// <summary>
			/// Any replacement of the quest states re-evaluates progress; OnCountChanged ignores
			/// the count argument.
			/// </summary>
			void OnQuestStatesChanged (DispatchingDictionary<string, MissionQuestState, MissionQuestState>[] states)
			{
				OnCountChanged(0);
			}

			void OnCurrentStageReputationTypeChanged (string currentReputationType)
			{
				if(!string.IsNullOrEmpty(currentReputationType))
				{
					// Подписались на обновление прогресса текущей стадии квеста
					var dataSegment = _missionState.questStates[_missionState.currentStageIndex][currentReputationType];
					dataSegment.countChanged += OnCountChanged;
				}
			}

			/// <summary>
			/// Reads the current stage entry rather than the count it is passed. Example: count 5
			/// with requiredCount 5 on the last stage (index 2 of 3 states), reward not received,
			/// sends TaskQuestCompletedEvent and TaskCompletedEvent and then raises
			/// MissionComplete. At index 0 it would raise QuestComplete instead. Below the required
			/// count only MissionProgress is raised.
			/// </summary>
			void OnCountChanged (int count)
			{
				var currentQuestState = _missionState.questStates[_missionState.currentStageIndex][_missionState.currentStageReputationType];
				if(currentQuestState.count >= currentQuestState.requiredCount)
				{
					// Statistics are sent only while rewardReceived is not true, so count changes
					// after the reward is claimed do not send them again.
					bool isFirstTime = (currentQuestState.rewardReceived != true);
					if (isFirstTime)
					{
						// Посылаем событие о завершении подзадания
						var missionQuestStartedEvent = StatisticSystem.CreateEvent<TaskQuestCompletedEvent>();
						missionQuestStartedEvent.SetData(_logic, _missionType);
						StatisticSystem.SendEvent(missionQuestStartedEvent);
					}

					if(_missionState.currentStageIndex == _missionState.questStates.Length-1)
					{
						if (isFirstTime)
						{
							// Посылаем событие о завершении квеста
							var missionStartedEvent = StatisticSystem.CreateEvent<TaskCompletedEvent>();
							missionStartedEvent.SetData(_logic, _missionType);
							StatisticSystem.SendEvent(missionStartedEvent);
						}

						if(MissionComplete != null)
						{
							MissionComplete(_missionType);
						}
					}
					else if(QuestComplete != null)
					{
						QuestComplete(_missionType);
					}
				}
				else
				{
					if(MissionProgress != null)
					{
						MissionProgress(_missionType);
					}
				}
            }

			/// <summary>
			/// Detaches from the counter of the stage that is current at disposal and from
			/// reputation changes, and clears the completion handlers.
			/// </summary>
			public void Dispose()
			{
				if(!string.IsNullOrEmpty(_missionState.currentStageReputationType))
				{
					var dataSegment = _missionState.questStates[_missionState.currentStageIndex][_missionState.currentStageReputationType];
					dataSegment.countChanged -= OnCountChanged;
				}

				MissionComplete = null;
				_missionState.currentStageReputationTypeChanged -= OnCurrentStageReputationTypeChanged;
				QuestComplete = null;
			}
		}

		/// <summary>
		/// Raises ProcessedMissionComplete with its id whenever isCompleted changes to true; a
		/// change to false raises nothing.
		/// </summary>
		private class ProcessedMissionModel : IDisposable
		{
			private readonly string _missionId;
			private readonly ProcessedMissionState _missionState;

			public ProcessedMissionModel(string missionId, ProcessedMissionState missionState)
			{
				_missionId = missionId;
				_missionState = missionState;

				_missionState.isCompletedChanged += OnIsCompletedChanged;
			}

			public event Action<string> ProcessedMissionComplete;

			void OnIsCompletedChanged (bool isCompleted)
			{
				if(isCompleted && ProcessedMissionComplete != null)
				{
					ProcessedMissionComplete(_missionId);
				}
			}

			public void Dispose()
			{
				_missionState.isCompletedChanged -= OnIsCompletedChanged;
			}
		}
    }
}
