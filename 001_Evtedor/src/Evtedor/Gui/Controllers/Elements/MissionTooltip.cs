/*
 * Shows a tooltip for one mission element: a title with stage progress, the final-stage reward, an
 * optional long description, and one action button whose behaviour is chosen per mission. Init
 * must run before Show, because it stores the data center, shared logic and GUI manager that every
 * later step reads. Show picks one of two layouts. For an active quest with a reputation type, it
 * builds a goto action from the quest condition and prices a stage skip. Otherwise the button
 * starts or continues the mission queue. The chosen action is kept in _gotoAction and run by
 * GotoClick; several goto actions first go through ReturnHome and then move the camera or open a
 * screen or dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Evtedor.Common;
using Evtedor.Fx.Chest;
using Evtedor.GlobalMap;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Tutorial;
using DisplayMode = Elravan.Gui.DisplayMode;

namespace Evtedor.Gui.Controllers.Elements
{
    public class MissionTooltip : MonoBehaviour
    {
        /// <summary>
        /// Animation length passed to CameraManager.MoveCameraAnimated by GoToAirport and GoToCraft
        /// when they center the camera on a building.
        /// </summary>
        private const float _cameraMoveDuration = 0.12f;

        [SerializeField]
        private Text _title;
        [SerializeField]
        private GameObject _titleBack;
        [SerializeField]
        private GameObject _descriptionBack;
        [SerializeField]
        private Text _descriptionText;
        [SerializeField]
        private Text _rewardText;
        [SerializeField]
        private DailyQuestRewardElement _reward;
        [SerializeField]
        private GameObject _separator;
        [SerializeField]
        private GameObject _gotoButton;
        [SerializeField]
        private Text _gotoText;
        [SerializeField]
        private GameObject _replaceButton;
        [SerializeField]
        private PriceElement _priceElement;

        private ISharedLogic _logic;
        /// <summary>
        /// Action run by GotoClick, set by Show, InitGoto or InitGotoCellId; InitGoto leaves it
        /// null when no condition kind matches, and the goto button is then hidden.
        /// </summary>
        private Action _gotoAction;
        private IGuiManager _guiManager;
        private IDataCenter _dataCenter;
        /// <summary>
        /// Skip price in the "real" resource, computed in Show; SkipClick reuses it so the confirm
        /// dialog charges the amount the price element displayed.
        /// </summary>
        private int _skipCost;

        /// <summary>
        /// Null when the shown element has no quest; Show then titles with the plain mission name
        /// and uses the start/ok layout.
        /// </summary>
        public string QuestId { get; private set; }
        public string MissionType { get; private set; }

        /// <summary>
        /// Raised with the clicked hero's def id and the QuestId current at click time.
        /// </summary>
        public event Action<string, string> HeroInMissionElementClicked;

        public void Init(
            IDataCenter dataCenter,
            ISharedLogic logic,
            IGuiManager guiManager)
        {
            // Later calls return at once, so the references bound by the first call stay; the
            // reward-hero and replace-button setup also happens only once.
            if (_logic != null)
                return;

            _dataCenter = dataCenter;
            _logic = logic;
            _guiManager = guiManager;

            _replaceButton.SetActive(false);
        }

        /// <summary>
        /// Hides the optional parts so each Show starts from the same layout; Show turns the title
        /// back on separately.
        /// </summary>
        private void DisactivateAll()
        {
            _descriptionBack.SetActive(false);
            _separator.SetActive(false);
            _gotoButton.SetActive(false);
        }

        public void Show(MissionElement elem)
        {
            DisactivateAll();
            _titleBack.SetActive(true);

            MissionType = elem.MissionType;
            // Only the type and quest id come from the element; the live state is read by type, so
            // the type must be present in currentMissions.
            var missionState = _logic.Data.self.missions.currentMissions[MissionType];
            var missionDef = _logic.Defs.missions[missionState.defId];

            QuestId = elem.QuestId;
            if (QuestId == null)
            {
                _title.text = Locale.TryGet(missionDef.name);
            }
            else
            {
                string titleSuffix = string.Empty;
                if (elem.MissionType == "event")
                {
                    int max, counter;
                    // For event missions the value returned by GetQuestCounters, plus one, is
                    // passed through ToRoman and appended after a space.
                    titleSuffix = " " + (elem.GetQuestCounters(out max, out counter) + 1).ToRoman();
                }

                // Stages are shown one-based: currentStageIndex 0 with three quest states gives
                // "(1/3)".
                _title.text = Locale.TryGet(missionDef.name) + titleSuffix + " (" + (missionState.currentStageIndex + 1) + "/" + missionState.questStates.Length + ")";
            }

            _rewardText.text = Locale.TryGet("final_reward");

            // The previewed reward is always the final stage's; only the first key of that stage's
            // dictionary is used, so with several entries just one is shown.
            var lastStageIndex = missionState.questStates.Length - 1;
            var lastStage = missionState.questStates[lastStageIndex];
            var questId = lastStage.Keys.First();
            _reward.Init(_logic.Defs, lastStage[questId]);
            // The handler is removed before it is added, so repeated Shows keep one subscription.
            // It reads QuestId when it runs, not when it is added.
            _reward.HeroClicked -= OnRewardHeroClicked;
            _reward.HeroClicked += OnRewardHeroClicked;

            // The active-quest layout needs both a quest id and a reputation type for the current
            // stage; anything else falls to the queue layout below.
            if (QuestId != null && !string.IsNullOrEmpty(missionState.currentStageReputationType))
            {
                var questElem = _logic.Defs.missionQuests[elem.QuestId];
                if (questElem.longDesc != null)
                {
                    _descriptionBack.SetActive(true);
                    _descriptionText.text = Locale.TryGet(questElem.longDesc);
                }

                var reputationType = missionState.currentStageReputationType;
                // Each stage in questStates is a dictionary keyed by reputation type; the current
                // stage's entry for currentStageReputationType is the live quest state.
                var reputation = missionState.questStates[missionState.currentStageIndex];
                var questState = reputation[reputationType];
                _gotoText.text = Locale.TryGet("goto_button");

                // A concrete cell id on the live state's captureCell wins; without one the goto is
                // derived from the condition kind in the quest def.
                var condition = questState.condition.captureCell;
                if (condition != null && !string.IsNullOrEmpty(condition.id))
                {
                    InitGotoCellId(condition.id);
                }
                else
                {
                    InitGoto(elem.QuestId);
                }

                _skipCost = _logic.Queries.CalculateSkipMissionStageCost(MissionType);
                // The last argument flags the price as unaffordable when the player's "real"
                // resource is below the cost, e.g. 40 held against a cost of 50.
                _priceElement.Init(null, _skipCost, _dataCenter.PlayerModel.Resources["real"] < _skipCost);
            }
            else
            {
                // A currentStageIndex of -1 means not started: the button reads start and the
                // title back is hidden below; any other index shows ok. Both run BeginQueue.
                _gotoText.text = missionState.currentStageIndex == -1 ? Locale.TryGet("start_button") : Locale.TryGet("ok_button");
                _gotoAction = BeginQueue;
                _gotoButton.SetActive(true);

                if (missionState.currentStageIndex == -1)
                {
                    _titleBack.SetActive(false);
                }

                // The description here comes from the def's last queue entry, looked up with the
                // questId key taken from the last stage state, so both must use the same keys.
                var lastStageMissionQueue = missionDef.queue.LastOrDefault();
                if (lastStageMissionQueue != null)
                {
                    var defId = lastStageMissionQueue.quests[questId].defId;
                    var lastStageQuestElem = _logic.Defs.missionQuests[defId];
                    if (lastStageQuestElem.longDesc != null)
                    {
                        _descriptionBack.SetActive(true);
                        _descriptionText.text = Locale.TryGet(lastStageQuestElem.longDesc);
                    }
                }
            }

            // The separator appears only when a description is shown.
            _separator.SetActive(_descriptionBack.activeSelf);

            gameObject.SetActive(true);
            // Places the tooltip at the element's left edge (rect.xMin) and local y of 0,
            // converted to world space.
            transform.position = elem.transform.TransformPoint(new Vector3(((RectTransform)elem.transform).rect.xMin, 0));
        }

        private void OnRewardHeroClicked(string heroDefId)
        {
            if (HeroInMissionElementClicked != null)
            {
                HeroInMissionElementClicked(heroDefId, QuestId);
            }
        }

        /// <summary>
        /// Continues the mission by its def id with "force", the same argument the mediator uses
        /// for new missions and quests.
        /// </summary>
        private void BeginQueue()
        {
            var missionState = _logic.Data.self.missions.currentMissions[MissionType];
            _dataCenter.Missions.TryContinueMission(missionState.defId, "force");
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// The cell id is captured by the lambda; GotoCell gets fixed false and empty-string
        /// arguments here.
        /// </summary>
        private void InitGotoCellId(string CellId)
        {
            _gotoAction = () =>
            {
                _dataCenter.GlobalMapView.GotoCell(CellId, false, string.Empty, false);
            };
            _gotoButton.SetActive(true);
        }

        private void InitGoto(string questId)
        {
            // Reset first so an earlier action cannot carry over; the checks run in order and the
            // first non-null kind wins, e.g. gainRating is chosen over captureCell when both are
            // set.
            _gotoAction = null;

            var def = _logic.Defs.missionQuests[questId];
            var condition = def.condition;

            if (condition.gainRating != null || condition.captureResource != null)
            {
                _gotoAction = GotoEnemyBase;
            }
            else if (condition.captureCell != null)
            {
                _gotoAction = () => _dataCenter.GlobalMapView.GotoCell(null, condition.captureCell.player, condition.captureCell.type);
            }
            else if (condition.winBattle != null)
            {
                _gotoAction = () => _dataCenter.GlobalMapView.GotoCell(null, condition.winBattle.player, string.Empty);
            }
            else if (condition.collectResource != null)
            {
                _gotoAction = () => GotoCollect(condition.collectResource);
            }
            else if (condition.boostHero != null)
            {
                _gotoAction = () => GotoBoostHero();
            }
            else if (condition.openChest != null || condition.getHeroes != null || condition.getHeroParts != null)
            {
                _gotoAction = GotoChest;
            }
            else if (condition.collectContractReward != null)
            {
                _gotoAction = GoToAirport;
            }
            else if (condition.craftEquipment != null)
            {
                _gotoAction = GoToCraft;
            }
            else if (condition.fuseHero != null)
            {
                _gotoAction = () => GotoBoostHero(BoostHeroDialog.DialogTab.Fuse);
            }
            else if (condition.addHeroSkill != null)
            {
                _gotoAction = () => GotoBoostHero(BoostHeroDialog.DialogTab.SkillSlots);
            }
            else
            {
                Elravan.Log.Tracer.LogWarning("Unknown quest condition for GOTO");
            }

            // The button shows only when some branch set an action.
            _gotoButton.SetActive(_gotoAction != null);
        }

        private void GoToAirport()
        {
            // Once home, the camera is centered on the airport slot and the contracts screen opens
            // bound to the airport model.
            ReturnHome(() =>
            {
                var model = _dataCenter.MapModel.AirportModel;
                var pos = _dataCenter.LocationView.LevelData.GetSlotPosition(model.SlotId);
                CameraManager.Instance.MoveCameraAnimated(pos.position, _cameraMoveDuration);

                var screen = _guiManager.ShowScreen<ScreenContracts>();
                screen.Init(model);
            });
        }

        private void GoToCraft()
        {
            ReturnHome(() =>
            {
                var model = _dataCenter.MapModel.WorkshopModel;
                // Without a workshop model the player market opens on the Support tab with
                // "workshop" instead of moving the camera.
                if (model == null)
                {
                    _guiManager.TryGetOrCreate<ScreenPlayerMarket>(DisplayMode.Screen, true)
                        .Init(MarketType.Support, "workshop");
                    return;
                }

                var pos = _dataCenter.MapView.GetMapItemView(model.ItemId).Coords;
                CameraManager.Instance.MoveCameraAnimated(Converter.Vector2ToVector3(pos), _cameraMoveDuration);

                _guiManager.ShowDialog<WorkshopDialog>()
                    .Init(model, null, WorkshopDialog.WorkshopTabs.Craft);
            });
        }

        private void GotoChest()
        {
            // Opens the premium market directly, without ReturnHome.
            _guiManager.TryGetOrCreate<ScreenPlayerMarket>(DisplayMode.Screen, true)
                .Init(MarketType.Premium, "chest");
        }

        private void GotoBoostHero(BoostHeroDialog.DialogTab tab = BoostHeroDialog.DialogTab.Boost)
        {
            ReturnHome(() =>
            {
                // When TryCreate gives null, no dialog opens.
                var dialog = BoostHeroDialog.TryCreate(_dataCenter, _guiManager, false);
                if (dialog != null)
                {
                    dialog.Init(null, tab);
                }
            });
        }

        private void GotoCollect(string resourceId)
        {
            ReturnHome(() =>
            {
                // The generator type is the resource id plus "Generator", e.g. "gold" gives
                // "goldGenerator"; the first map item whose def has that type is focused and
                // selected, and if none matches nothing happens.
                var genId = resourceId + "Generator";
                foreach (var item in _logic.Data.map.items)
                {
                    var def = _logic.Defs.mapItems[item.Value.defId];
                    if (def.type == genId)
                    {
                        var view = _dataCenter.MapView.GetMapItemView(item.Key);
                        // Map coords x and y become world x and z at height 0.
                        CameraManager.Instance.SetLookPoint(new Vector3(item.Value.coords.x, 0, item.Value.coords.y));
                        view.SetSelected();
                        break;
                    }
                }
            });
        }

        /// <summary>
        /// Outside the player's own location the callback is handed to GameStateManager.ReturnHome;
        /// at home it runs immediately.
        /// </summary>
        private void ReturnHome(Action cb)
        {
            if (!GameStateTools.IsOurLocation(GameStateManager.GameState))
            {
                GameStateManager.ReturnHome(cb);
            }
            else
            {
                cb();
            }
        }

        private void GotoEnemyBase()
        {
            // Passes no cell id, a null player and an empty type.
            _dataCenter.GlobalMapView.GotoCell(null, null, string.Empty);
        }

        public void GotoClick()
        {
            // Info panels on the main screen are closed before the action runs.
            _guiManager.TryGet<ScreenMain>(mainScreen =>
            {
                mainScreen.CloseInfoPanels();
            });

            _gotoAction();
        }

        public void SkipClick()
        {
            // The confirm dialog uses the skip title and question strings with the current title;
            // on confirmation panels close and the current stage of this MissionType is skipped.
            var price = PlayerResources.Create(new Dictionary<string, int>() { { "real", _skipCost } });
            SpeedupDialog.ConfirmBuy(_dataCenter, _logic, _guiManager, price, new StringsEntry("skip_title", "skip_question", _title.text), () =>
            {
                _guiManager.TryGet<ScreenMain>(mainScreen =>
                {
                    mainScreen.CloseInfoPanels();
                });

                _dataCenter.Missions.SkipMissionStage(MissionType);
            });
        }

        public void ReplaceClick()
        {
        }
    }
}
