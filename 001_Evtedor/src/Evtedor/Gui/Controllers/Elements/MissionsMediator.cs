/*
 * Keeps one MissionElement per current mission under a container, in step with the player's
 * missions dictionary, and routes element events to the shared MissionTooltip, the task list
 * counter and reward flows. Init runs once: it builds elements from the current missions and
 * subscribes to whole-dictionary replacement, per-item changes and mission continuation, and
 * OnDestroy removes these subscriptions. InitMissions rebuilds everything, while
 * OnMissionsItemChanged replaces a single element. Toggling an element either continues a new
 * mission or quest or shows the tooltip; collected rewards open a chest or hero-parts flow that
 * continues the mission when it completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Log;
using Evtedor.Fx.Chest;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Tutorial;
using lanvetor;
using lanvetor.evtedor.gameData;
using UnityEngine;
using DisplayMode = Elravan.Gui.DisplayMode;

namespace Evtedor.Gui.Controllers.Elements
{
    public class MissionsMediator : MonoBehaviour
    {
        [SerializeField]
        private GameObject _elementPrefab;
        [SerializeField]
        private Transform _container;
        [SerializeField]
        private MissionTooltip _tooltip;
        [SerializeField]
        private EndBattleMissionElement _missionMarker;

        private SharedLogic.ISharedLogic _logic;
        /// <summary>
        /// Keyed by mission type, so each type has at most one element; the "event" key gets
        /// special handling in several places.
        /// </summary>
        private readonly Dictionary<string, MissionElement> _elements = new Dictionary<string, MissionElement>();

        /// <summary>
        /// Set when any created element's state is unseen; cleared by MarkSeen, which then
        /// refreshes the task count.
        /// </summary>
        private bool _hasUnseen;

        private TaskListMediator _taskList;

        private IGuiManager _guiManager;
        private IDataCenter _dataCenter;

        public void Init(
            IDataCenter dataCenter,
            SharedLogic.ISharedLogic logic,
            IGuiManager guiManager,
            TaskListMediator taskList)
        {
            // Repeat calls return early, so no handler is subscribed twice.
            if (_logic != null)
                return;

            _taskList = taskList;
            _logic = logic;
            _guiManager = guiManager;
            _dataCenter = dataCenter;

            // With null currentMissions the list stays empty until currentMissionsChanged supplies
            // a dictionary.
            if (_logic.Data.self.missions.currentMissions != null)
            {
                InitMissions(_logic.Data.self.missions.currentMissions);
            }
            _logic.Data.self.missions.currentMissionsChanged += InitMissions;

            _tooltip.Init(dataCenter, logic, guiManager);
            _tooltip.HeroInMissionElementClicked += OnGoToHeroPresentationClicked;

            _dataCenter.Missions.MissionContinued += OnMissionContinued;
        }

        private void OnGoToHeroPresentationClicked(string heroDefId, string questId)
        {
            var screenHeroPresentation = _guiManager.TryGetOrCreate<ScreenHeroPresentation>(DisplayMode.Screen, true);
            screenHeroPresentation.Init(heroDefId);
            // After the presentation screen closes, the tasks panel is opened if closed and the
            // tooltip for the quest the hero came from is shown again.
            screenHeroPresentation.CloseCallback += () =>
            {
                var screenMain = _guiManager.TryGet<ScreenMain>();
                if (!screenMain.IsTasksPanelOpen())
                {
                    screenMain.OnTasksButtonClick();
                }

                screenMain.TryShowMissionTooltipByQuestId(questId);
            };
        }

        public void TryShowMissionTooltipByQuestId(string questId)
        {
            // Returns silently when no element has this quest id; otherwise the first match's
            // SpecialToggle is switched on.
            if (_elements.All(z => z.Value.QuestId != questId)) return;

            _elements.First(z => z.Value.QuestId == questId).Value
                .gameObject
                .GetComponent<SpecialToggle>()
                .isOn = true;
        }

        public void MarkSeen()
        {
            if (_hasUnseen)
            {
                _hasUnseen = false;
                _taskList.UpdateCount();
            }
        }

        public void HighlightEventMission()
        {
            MissionElement elem;
            if (!_elements.TryGetValue("event", out elem))
                return;

            elem.Highlight(true);
            // The toggle is turned on only while the event element is neither Finished nor
            // HasReward.
            elem.GetComponent<global::UnityEngine.UI.Toggle>().isOn =
                elem.State != MissionElement.ElementState.Finished && !(elem.State == MissionElement.ElementState.HasReward);
        }

        private void OnMissionContinued()
        {
            _guiManager.TryGet<ScreenMain>(mainScreen =>
            {
                mainScreen.CloseInfoPanels();
            });

            // A full rebuild follows continuation, so every element reflects the new stage.
            InitMissions(_logic.Data.self.missions.currentMissions);
        }

        public int GetCount()
        {
            var count = 0;
            // Counts the elements whose NeedsAttention is true.
            foreach (var elem in _elements.Values)
            {
                if (elem.NeedsAttention)
                    ++count;
            }

            return count;
        }

        private void OnDestroy()
        {
            if (_logic == null)
                Tracer.LogError("DailyQuestMediator destroyed before Init is called. WTF?");
            else
            {
                _logic.Data.self.missions.currentMissionsChanged -= InitMissions;
                if (_logic.Data.self.missions.currentMissions != null)
                {
                    _logic.Data.self.missions.currentMissions.ItemChanged -= OnMissionsItemChanged;
                }
            }

            if (_dataCenter != null && _dataCenter.Missions != null)
            {
                _dataCenter.Missions.MissionContinued -= OnMissionContinued;
            }
        }

        private void InitMissions(DispatchingDictionary<string, MissionState, MissionState> missions)
        {
            _tooltip.Hide();

            foreach (var key in _elements.Keys)
            {
                var elem = _elements[key];
                // Detaching first removes the element from the container at once, since Unity's
                // Destroy only takes effect at the end of the frame.
                elem.transform.SetParent(null);
                Destroy(elem.gameObject);
            }

            _elements.Clear();

            if (missions == null)
                return;

            // Removed before being added again at the end, so rebuilding from the same dictionary
            // keeps a single subscription.
            missions.ItemChanged -= OnMissionsItemChanged;

            foreach (var m in missions)
            {
                // Finished event missions get no element.
                if (m.Key == "event" && m.Value.finished)
                    continue;
                CreateElement(m.Key, m.Value, false);
            }

            // Sorted once here, because CreateElement was called with sort set to false.
            SortElements();
            _taskList.UpdateCount();

            missions.ItemChanged += OnMissionsItemChanged;
        }

        internal void OnClose()
        {
            foreach (var ms in _elements.Values)
            {
                // On close, time updates stop and highlights are kept only on elements that still
                // need attention.
                ms.NeedUpdateTime = false;
                if (!ms.NeedsAttention)
                    ms.StopHighlight();
            }
        }

        private void OnMissionsItemChanged(string missionType, MissionState missionState)
        {
            // Every item change replaces the element; a null state means the mission was removed
            // and nothing is created.
            DestroyElement(missionType);

            if (missionState != null)
                CreateElement(missionType, missionState, true);


            _taskList.UpdateCount();
        }

        private void CreateElement(string missionType, MissionState questState, bool sort)
        {
            var elem = _elementPrefab.InstantiateInParent<MissionElement>(_container, false);

            elem.Init(_dataCenter, _logic, missionType, questState);

            if (!questState.seen)
                _hasUnseen = true;

            elem.StateUpdated += OnElementStateUpdated;
            elem.Toggled += OnElementToggled;
            elem.ChestRewardCollected += OnChestRewardCollected;
            elem.HeroPartRewardCollected += OnHeroPartRewardCollected;
            // Changes in seen state refresh the task list count directly.
            elem.SeenChanged += _taskList.UpdateCount;

            // Overwrites any entry already stored for this type.
            _elements[missionType] = elem;

            if (sort)
                SortElements();
        }

        private void SortElements()
        {
            var items = new List<MissionElement>(_elements.Values);
            // Event elements go first; other pairs, and two event elements, are ordered by the
            // State enum's order.
            items.Sort((e1, e2) =>
                {
                    var res = e1.State.CompareTo(e2.State);
                    if (e1.MissionType == "event" && e2.MissionType == "event")
                    {
                        return res;
                    }
                    if (e1.MissionType == "event")
                    {
                        return -1;
                    }
                    if (e2.MissionType == "event")
                    {
                        return 1;
                    }
                    return res;
                });

            // Elements are placed from sibling index 1, e.g. three elements get 1, 2 and 3,
            // leaving index 0 before them.
            int index = 1;
            items.ForEach(e => e.transform.SetSiblingIndex(index++));
        }

        private void OnChestRewardCollected(string chestId, string missionDefId, string prevReputationType)
        {
            // When the chest flow completes, the mission continues with the reputation type of the
            // stage that gave the reward.
            var manager = new OpenChestManager(_logic, _guiManager, _dataCenter);
            manager.Complete += () =>
            {
                _dataCenter.Missions.TryContinueMission(missionDefId, prevReputationType);
            };
            manager.OpenChest(chestId);
        }

        private void OnHeroPartRewardCollected(AddHeroPartsClientResult result, string missionDefId, string prevReputationType)
        {
            var manager = new AddHeroPartsManager(_logic, _guiManager, _dataCenter);
            manager.Complete += () =>
            {
                _dataCenter.Missions.TryContinueMission(missionDefId, prevReputationType);
            };

            manager.Init(result);
        }

        private void OnElementStateUpdated(MissionElement elem)
        {
            // Switches the element's toggle off when it is not InProgress and the tooltip's
            // QuestId equals its MissionType.
            if (_tooltip.QuestId == elem.MissionType && elem.State != MissionElement.ElementState.InProgress)
            {
                elem.GetComponent<global::UnityEngine.UI.Toggle>().isOn = false;
            }

            // A finished event element is detached and destroyed at once and dropped from the
            // dictionary.
            if (elem.MissionType == "event" && elem.MissionState.finished && _elements.ContainsKey("event"))
            {
                var item = _elements["event"];
                item.transform.SetParent(null);
                Destroy(item.gameObject);
                _elements.Remove("event");
            }

            _taskList.UpdateCount();

            // Entering InProgress sets the end-battle marker from the element's description and
            // asks to mark missions as seen.
            if (elem.State == MissionElement.ElementState.InProgress)
            {
                _missionMarker.Init(_logic, elem.Description);
                _dataCenter.Missions.TryMarkMissionsAsSeen();
            }

            SortElements();
        }

        public void OnOpen()
        {
            // On open the marker is hidden and every element resumes time updates.
            _missionMarker.Hide();

            foreach (var elem in _elements.Values)
            {
                elem.NeedUpdateTime = true;
            }
        }

        private void OnElementToggled(MissionElement elem, bool on)
        {
            // Switching any element off hides the shared tooltip.
            if (!on)
            {
                _tooltip.Hide();
                return;
            }

            // New missions and new quests continue straight away with "force" instead of showing
            // the tooltip.
            if (elem.State == MissionElement.ElementState.NewMission ||
                elem.State == MissionElement.ElementState.NewQuest)
            {
                _dataCenter.Missions.TryContinueMission(elem.MissionState.defId, "force");
            }
            else
            {
                _tooltip.Show(elem);
            }
        }

        private void DestroyElement(string missionType)
        {
            // Unknown types are ignored; the tooltip is hidden because it may be showing this
            // element.
            if (_elements.ContainsKey(missionType))
            {
                _tooltip.Hide();
                var elem = _elements[missionType];
                elem.StateUpdated -= OnElementStateUpdated;
                elem.Toggled -= OnElementToggled;
                elem.SeenChanged -= _taskList.UpdateCount;
                elem.transform.SetParent(null);
                Destroy(elem.gameObject);
                _elements.Remove(missionType);
            }
        }
    }
}
