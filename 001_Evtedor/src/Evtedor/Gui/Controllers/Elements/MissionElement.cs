/*
 * Drives one mission row in the UI from a MissionState. Init subscribes to the state's change
 * events, and almost every handler ends in UpdateState. UpdateState sorts the row into an
 * ElementState, switches child widgets on or off, rebuilds the progress bar and raises
 * StateUpdated. For missions with an end time, a tick scheduled on the shared logic's global ticks
 * calls OnTimeElapsed, which sends a finish command and raises Toggled. TakeReward sends a collect
 * command and routes the result to listeners or a resource effect. Init must run before any other
 * member, and OnDestroy removes the same subscriptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Elravan.Common;
using Elravan.Locale;
using Elravan.SharedLogic;
using Evtedor.Common;
using Evtedor.Fx;
using Evtedor.Gui.Canvases;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class MissionElement : MonoBehaviour
    {
        [SerializeField] private Text _descriptionText;
        [SerializeField] private Text _stageNameCounterText;

        [SerializeField] private GameObject _infoPosition;
        [SerializeField] private GameObject _arrow;

        [SerializeField] private Text _timerNoCurrentQuestText;
        [SerializeField] private Text _timerText;

        [SerializeField] private DailyQuestRewardElement _reward;
        [SerializeField] private GameObject _takeRewardContainer;
        [SerializeField] private DailyQuestRewardElement _takeReward;

        [SerializeField] private Image _background;
        [SerializeField] private Material _newQuestMaterial;
        [SerializeField] private float _newQuestMaterialTime;
        [SerializeField] private MissionProgressBar _progressBar;

        [SerializeField] private GameObject _grabResourceEffectPrefab;

        [SerializeField] private Image _titleImage;
        [SerializeField] private SpritesMap _spriteMap;

        private Evtedor.Services.ModelServices.IDataCenter _dataCenter;
        private ISharedLogic _logic;

        /// <summary>
        /// The one pending tick at the mission end time. SetTimeListener replaces it, and it is
        /// disposed when the end time is cleared or the row is destroyed.
        /// </summary>
        private ITickEvent _temporaryTickEvent;

        /// <summary>
        /// Format string fetched once in Init. UpdataTime fills it with the formatted remaining
        /// time.
        /// </summary>
        private string _endInLocaleText;

        /// <summary>
        /// Raised at the end of every UpdateState call.
        /// </summary>
        public event Action<MissionElement> StateUpdated;
        /// <summary>
        /// Raised with false when the end time passes, and with the toggle value from
        /// ToggleHandler.
        /// </summary>
        public event Action<MissionElement, bool> Toggled;
        /// <summary>
        /// Arguments are the chest, the mission def id and the reputation type that was current
        /// when the reward was requested.
        /// </summary>
        public event Action<string, string, string> ChestRewardCollected;
        public event Action<AddHeroPartsClientResult, string, string> HeroPartRewardCollected;
        /// <summary>
        /// Raised after each seen change has been handled.
        /// </summary>
        public event Action SeenChanged;

        /// <summary>
        /// UpdateState sets every value except TimeElapsed, which only OnMissionFinished sets for
        /// time missions. Once set, UpdateState no longer reclassifies, so TimeElapsed stays.
        /// </summary>
        public enum ElementState
        {
            HasReward,
            NewMission,
            NewQuest,
            InProgress,
            TimeElapsed,
            Finished
        }

        public string QuestId { get; private set; }
        public string MissionType { get; private set; }
        public MissionState MissionState { get; private set; }
        public ElementState State { get; private set; }

        /// <summary>
        /// A "regular" mission counts as timed even with no end time, because its timer uses the
        /// next regular mission time instead.
        /// </summary>
        public bool IsTimeMission
        {
            get { return MissionState.endTime != null || MissionType == "regular"; }
        }

        /// <summary>
        /// Set from outside. Update refreshes the timer text each frame only while this and
        /// IsTimeMission are both true.
        /// </summary>
        public bool NeedUpdateTime { get; set; }

        /// <summary>
        /// Example: InProgress but unseen gives true. TimeElapsed gives false whether seen or not.
        /// </summary>
        public bool NeedsAttention
        {
            get
            {
                return (State == ElementState.HasReward || State == ElementState.NewQuest ||
                        State == ElementState.NewMission || !MissionState.seen) && State != ElementState.TimeElapsed;
            }
        }

        public string Description
        {
            get { return _descriptionText.text; }
        }

        /// <summary>
        /// Clears QuestId, stores dependencies, then runs the reputation-type and seen handlers
        /// right away so the widgets show the current state without waiting for a change event.
        /// </summary>
        public void Init(Evtedor.Services.ModelServices.IDataCenter dataCenter, ISharedLogic logic, string missionType, MissionState questState)
        {
            _dataCenter = dataCenter;
            _logic = logic;

            _endInLocaleText = Locale.TryGet("end_in");

            MissionType = missionType;
            MissionState = questState;
            QuestId = null;

            // These subscriptions are removed in OnDestroy, so MissionState must still be the same
            // object then.
            MissionState.currentStageReputationTypeChanged += OnCurrentStageReputationTypeChanged;
            MissionState.finishedChanged += OnMissionFinished;
            MissionState.questStatesChanged += OnQuestStatesChanged;

            OnCurrentStageReputationTypeChanged(MissionState.currentStageReputationType);

            MissionState.seenChanged += OnSeenChanged;
            OnSeenChanged(MissionState.seen);

            // Only event missions swap the title sprite. Other types keep the sprite from the
            // prefab.
            if (missionType == "event")
            {
                _titleImage.sprite = _spriteMap.GetSprite("event_title");
            }
        }

        /// <summary>
        /// Runs from Init and on every change of the stage reputation type. It reschedules or drops
        /// the end-time tick, recomputes State, then rebuilds the title text. A non-empty type
        /// means an active quest. An empty type with stage -1 means the mission has not started.
        /// Any other empty type means a new stage waits to be chosen.
        /// </summary>
        private void OnCurrentStageReputationTypeChanged(string currentReputationType)
        {
            if (MissionState.endTime != null)
            {
                SetTimeListener(MissionState.endTime.Value);
            }
            else
            {
                DisposeTickEvent(ref _temporaryTickEvent);
            }

            // State is recomputed before the title is built because the stage counter suffix below
            // depends on it.
            UpdateState();

            var questDef = _logic.Defs.missions[MissionState.defId];

            _stageNameCounterText.text = Locale.TryGet(questDef.name);

            if (!string.IsNullOrEmpty(currentReputationType))
            {
                if (MissionType == "event")
                {
                    int prevCount, currCount;
                    // The return value is the number of completed end-block segments, so adding
                    // one numbers the current segment. Zero finished segments gives I.
                    int totalStageCount = GetQuestCounters(out prevCount, out currCount);
                    
                    _stageNameCounterText.text += " " + Formatter.ToRoman(totalStageCount + 1);
                }

                // questStates is indexed by stage, then by reputation type. The active quest's def
                // id becomes QuestId.
                var missionQuestState = MissionState.questStates[MissionState.currentStageIndex][currentReputationType];
                QuestId = missionQuestState.defId;

                missionQuestState.rewardReceivedChanged += OnRewardReceived;
                missionQuestState.countChanged += OnCountChanged;

                _reward.Init(_logic.Defs, missionQuestState);
                _takeReward.Init(_logic.Defs, missionQuestState);

	            // Example: currentStageIndex 1 with 5 stages appends " (2/5)". The total is the
	            // whole array length, not the event segment.
	            if (State != ElementState.TimeElapsed && State != ElementState.Finished)
	            {
		            _stageNameCounterText.text += " (" + (MissionState.currentStageIndex + 1) + "/" + (MissionState.questStates.Length) + ")";
	            }
			}
            else if (MissionState.currentStageIndex == -1)
            {
                // Before the mission starts, the reward preview comes from the last stage's
                // "force" entry, so that key must exist there.
                _reward.Init(_logic.Defs, MissionState.questStates[MissionState.questStates.Length - 1]["force"]);
                _descriptionText.text = Locale.TryGet("tap_to_start");
            }
            else
            {
                _descriptionText.text = Locale.TryGet("new_mission_stage");
            }
        }

        /// <summary>
        /// Old parts are cleared on every call. The bar is rebuilt only for InProgress, sized to
        /// the current segment.
        /// </summary>
        private void UpdateProgressBar()
        {
            _progressBar.Clear();
            _progressBar.gameObject.SetActive(State == ElementState.InProgress);
            if (State != ElementState.InProgress) { return;}

            int totalStageCount, currCount;
            GetQuestCounters(out totalStageCount, out currCount);

            _progressBar.Init(totalStageCount, currCount);
        }

        /// <summary>
        /// For event missions, stages split into segments that end at a stage whose first quest
        /// state has endBlock set, or at the last stage. The loop finds the segment holding
        /// currentStageIndex. Example: 6 stages, endBlock on stage 2, current stage 4. At i=2 it
        /// counts one segment and sets prev to 2. At i=5 it sets total to 3 and current to 4-3=1,
        /// and returns 1. Other mission types return 0, with the full array length as total.
        /// </summary>
        public int GetQuestCounters(out int totalCount, out int currentCount)
        {
            int stageCount = 0;
            int prevStageIndex = -1;
            int totalStageCount = MissionState.questStates.Length;

            if (MissionType == "event")
            {
                for (int i = 0; i < MissionState.questStates.Length; i++)
                {
                    // Only the first dictionary entry of a stage is checked, so every stage needs
                    // at least one entry for First to succeed.
                    if (!MissionState.questStates[i].First().Value.endBlock.GetValueOrDefault() && i != MissionState.questStates.Length - 1) { continue; }

                    if (MissionState.currentStageIndex <= i)
                    {
                        totalStageCount = i - prevStageIndex;
                        break;
                    }

                    prevStageIndex = i;
                    stageCount++;
                }
            }

            totalCount = totalStageCount;
            // This is a zero-based index inside the segment. For a non-event mission with
            // currentStageIndex -1, it is -1.
            currentCount = MissionState.currentStageIndex - (prevStageIndex + 1);
            
            return stageCount;
        }

        /// <summary>
        /// Disposing first keeps at most one pending tick. nextTime must have a value, because
        /// Value throws otherwise. The only caller checks endTime first.
        /// </summary>
        private void SetTimeListener(double? nextTime)
        {
            DisposeTickEvent(ref _temporaryTickEvent);
            _temporaryTickEvent = _logic.GlobalTicks.AddAt(nextTime.Value, OnTimeElapsed);
        }

        /// <summary>
        /// Passed by ref so the field itself is set to null. Calling it again with null does
        /// nothing.
        /// </summary>
        private void DisposeTickEvent([CanBeNull] ref ITickEvent _tickEvent)
        {
            if (_tickEvent != null)
            {
                _tickEvent.Dispose();
                _tickEvent = null;
            }
        }

        /// <summary>
        /// The glow coroutine starts only while the row is active in the hierarchy, since Unity
        /// cannot run coroutines on inactive objects.
        /// </summary>
        private void OnSeenChanged(bool seen)
        {
            if (NeedsAttention && gameObject.activeInHierarchy)
            {
                Highlight();
            }
            else
            {
                StopHighlight();
            }
            
            UpdateState();

            if (SeenChanged != null)
            {
                SeenChanged();
            }
        }

        /// <summary>
        /// With force set, the glow keeps running after NeedsAttention turns false, until
        /// StopHighlight. Each call starts another coroutine.
        /// </summary>
        public void Highlight(bool force = false)
        {
            StartCoroutine(GlowUnseen(force));
        }

        /// <summary>
        /// StopAllCoroutines stops every coroutine on this behaviour, including all running
        /// GlowUnseen loops.
        /// </summary>
        public void StopHighlight()
        {
            _background.gameObject.Reset(this);

            StopAllCoroutines();
        }

        /// <summary>
        /// Puts the glow material on the background, checks NeedsAttention every
        /// _newQuestMaterialTime seconds, and restores the material once it is false and force is
        /// off.
        /// </summary>
        private IEnumerator GlowUnseen(bool force = false)
        {
            _background.gameObject.SetCustomMaterial(this, _newQuestMaterial, false);

            while (NeedsAttention || force)
            {
                yield return new WaitForSeconds(_newQuestMaterialTime);
            }

            _background.gameObject.Reset(this);
        }

        /// <summary>
        /// The changed value is ignored. State is always recomputed from MissionState.
        /// </summary>
        private void OnRewardReceived(bool? a)
        {
            UpdateState();
        }

        private void OnQuestStatesChanged(DispatchingDictionary<string, MissionQuestState, MissionQuestState>[] _states)
        {
            UpdateState();
        }

        private void OnCountChanged(int a)
        {
            UpdateState();
        }

        /// <summary>
        /// Used for Finished and TimeElapsed. UpdataTime(true) empties the no-quest timer text and
        /// leaves _timerText untouched.
        /// </summary>
        private void SetWaitingState()
        {
            _takeRewardContainer.SetActive(false);
            _descriptionText.text = Locale.TryGet("wait_for_new_mission");

            StopHighlight();
            UpdataTime(true);
        }

        /// <summary>
        /// With an active quest: reward received gives Finished, count at or above the requirement
        /// gives HasReward, anything else gives InProgress. Without one: finished gives Finished,
        /// stage -1 gives NewMission, otherwise NewQuest. Example: count 7 of 10 gives InProgress,
        /// and the description shows 7, 10 and a remaining 3.
        /// </summary>
        private void UpdateState()
        {
            var _needShowTimer = false;

            if (State != ElementState.TimeElapsed)
            {
                if (!string.IsNullOrEmpty(MissionState.currentStageReputationType))
                {
                    var questState = MissionState.questStates[MissionState.currentStageIndex][MissionState.currentStageReputationType];

                    int requiredCount = questState.requiredCount;

                    if (questState.rewardReceived.GetValueOrDefault())
                    {
                        State = ElementState.Finished;
                    }
                    else if (questState.count >= requiredCount)
                    {
                        State = ElementState.HasReward;
                    }
                    else
                    {
                        State = ElementState.InProgress;

                    }

                    if (State == ElementState.InProgress)
                    {
                        _descriptionText.text = Locale.TryGet(_logic.Defs.missionQuests[questState.defId].shortDesc, questState.count, requiredCount,
                            Formatter.SplitNumber(requiredCount - questState.count));
                    }
                }
                else if (MissionState.finished)
                {
                    State = ElementState.Finished;
                }
                else if (MissionState.currentStageIndex == -1)
                {
                    State = ElementState.NewMission;
                }
                else
                {
                    State = ElementState.NewQuest;
                }
            }

            // Widget toggles below still run first, then SetWaitingState overrides the description
            // and take-reward container.
            if (State == ElementState.Finished || State == ElementState.TimeElapsed)
            {
                _needShowTimer = true;
            }

            _infoPosition.SetActive(State != ElementState.HasReward);
            _takeRewardContainer.SetActive(State == ElementState.HasReward);
            _reward.gameObject.SetActive(State == ElementState.NewMission || State == ElementState.InProgress);
            _arrow.SetActive(State == ElementState.InProgress);
            _timerText.gameObject.SetActive(IsTimeMission && State == ElementState.InProgress);
            // Reads activeInHierarchy, so the result depends on the line above and on whether this
            // row's parents are active.
            _timerNoCurrentQuestText.gameObject.SetActive(!_timerText.gameObject.activeInHierarchy && IsTimeMission);

            // Runs after State is final, because the bar is shown only for InProgress.
            UpdateProgressBar();

            if (_needShowTimer)
            {
                SetWaitingState();
            }

            if (StateUpdated != null)
            {
                StateUpdated(this);
            }
        }

        /// <summary>
        /// The quest-level handlers are removed only from the quest that is current at destroy
        /// time. The outgoing events are cleared so listeners are not kept alive through this row.
        /// </summary>
        private void OnDestroy()
        {
            MissionState.currentStageReputationTypeChanged -= OnCurrentStageReputationTypeChanged;
            if (!string.IsNullOrEmpty(MissionState.currentStageReputationType))
            {
                var currentQuestState = MissionState.questStates[MissionState.currentStageIndex][MissionState.currentStageReputationType];

                currentQuestState.countChanged -= OnCountChanged;
                currentQuestState.rewardReceivedChanged -= OnRewardReceived;
            }
            MissionState.finishedChanged -= OnMissionFinished;
            MissionState.questStatesChanged -= OnQuestStatesChanged;

            DisposeTickEvent(ref _temporaryTickEvent);

            MissionState.seenChanged -= OnSeenChanged;

            StateUpdated = null;
            Toggled = null;
            ChestRewardCollected = null;
            HeroPartRewardCollected = null;

            StopHighlight();
        }

        /// <summary>
        /// Does nothing without an active quest or when its reward was already received. The def id
        /// and reputation type are captured before the command, so the callback reports the values
        /// the reward was requested for.
        /// </summary>
        public void TakeReward()
        {
            if (string.IsNullOrEmpty(MissionState.currentStageReputationType) ||
                MissionState.questStates[MissionState.currentStageIndex][MissionState.currentStageReputationType].rewardReceived.GetValueOrDefault())
            {
                return;
            }

            string missionDefId = MissionState.defId;
            string prevReputationType = MissionState.currentStageReputationType;

            _logic.Commands.CollectMissionQuestReward(MissionType, false, result =>
                                                                                    {
                                                                                        if (ChestRewardCollected != null && result.chest != null)
                                                                                        {
                                                                                            ChestRewardCollected(result.chest, missionDefId, prevReputationType);
                                                                                        }

                                                                                        if (HeroPartRewardCollected != null && result.heroPart != null)
                                                                                        {
                                                                                            HeroPartRewardCollected(result.heroPart, missionDefId, prevReputationType);
                                                                                        }

                                                                                        // The resource effect is spawned under the TopCanvas
                                                                                        // at the reward widget's position.
                                                                                        if (result.resource != null && _grabResourceEffectPrefab != null)
                                                                                        {
                                                                                            var topCanvas = GameObject.FindObjectOfType<TopCanvas>();

                                                                                            var grabEffect = _grabResourceEffectPrefab.InstantiateInParent<GrabResourceGuiEffect>(topCanvas.transform, false);
                                                                                            grabEffect.Init(result.resource.type, "+" + result.resource.amount);


                                                                                            // GetWorldCorners returns the bottom-left corner
                                                                                            // first. Its viewport point (0 to 1) scaled by the
                                                                                            // canvas size gives canvas units. Example: (0.25,
                                                                                            // 0.5) on a 1080x1920 canvas gives (270, 960).
                                                                                            var worldCorners = new Vector3[4];
                                                                                            ((_reward.transform as RectTransform)).GetWorldCorners(worldCorners);
                                                                                            var effectPosition = (Vector2)CameraManager.Instance.UiCamera.WorldToViewportPoint(worldCorners[0]);

                                                                                            effectPosition.Scale(topCanvas.CanvasRect.size);

                                                                                            (grabEffect.transform as RectTransform).anchoredPosition = effectPosition;
                                                                                        }

                                                                                        // Chest and hero-part rewards continue the mission once their own handlers complete.
                                                                                        if (result.chest == null && result.heroPart == null)
                                                                                            _dataCenter.Missions.TryContinueMission(missionDefId, prevReputationType);
                                                                                    });
        }

        /// <summary>
        /// Tick callback. It checks the time again and returns if the end time was cleared or has
        /// not yet been reached.
        /// </summary>
        private void OnTimeElapsed()
        {
            if (MissionState.endTime == null ||
                _logic.TimeProvider.GetTime() < MissionState.endTime.Value) { return; }

            _logic.Commands.FinishMissionByTime(MissionType);

            if (Toggled != null)
            {
                Toggled(this, false);
            }
        }

        /// <summary>
        /// Time missions are set to TimeElapsed before UpdateState so that state sticks. A non-time
        /// mission that finishes on its last stage with an active quest and Finished state is
        /// removed.
        /// </summary>
        private void OnMissionFinished(bool finished)
        {
            if (IsTimeMission)
            {
                State = ElementState.TimeElapsed;
            }

            UpdateState();

            if (!IsTimeMission && finished && State == ElementState.Finished &&
                MissionState.currentStageIndex == MissionState.questStates.Length - 1 &&
                !string.IsNullOrEmpty(MissionState.currentStageReputationType))
            {
                _logic.Commands.RemoveFinishedMission(MissionType);
            }
        }

        /// <summary>
        /// Toggles are ignored while the row is TimeElapsed, Finished or HasReward.
        /// </summary>
        public void ToggleHandler(bool on)
        {
            if (State == ElementState.TimeElapsed || State == ElementState.Finished || State == ElementState.HasReward) { return; }

            if (Toggled != null)
            {
                Toggled(this, on);
            }
        }

        /// <summary>
        /// The target time is the next regular mission time for "regular", the next temporary
        /// mission time once TimeElapsed, and otherwise the row's own end time (0 if none).
        /// Example: target 90000 and now 30000 formats 60000.
        /// </summary>
        private void UpdataTime(bool force = false)
        {
            var missionFinishTime = MissionType == "regular"
                ? (long)_logic.Data.self.missions.nextRegularMissionTime
                : (State == ElementState.TimeElapsed
                    ? (long)_logic.Data.self.missions.nextTemporaryMissionTime
                    : (long)MissionState.endTime.GetValueOrDefault());


            var leftTimeSpan = missionFinishTime - _logic.TimeProvider.GetTime();
            // Without force, the nested assignment puts the same formatted string into both texts.
            _timerNoCurrentQuestText.text = force ? string.Empty : _timerText.text =
            string.Format(_endInLocaleText, Converter.MsToFormatedString(leftTimeSpan));

        }

        /// <summary>
        /// Runs every frame, but exits at once unless both conditions hold.
        /// </summary>
        private void Update()
        {
            if (!IsTimeMission || !NeedUpdateTime) { return; }

            UpdataTime();
        }
    }
}
