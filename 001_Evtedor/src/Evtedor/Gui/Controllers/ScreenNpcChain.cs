/*
 * Drives the NPC chain screen. Init subscribes to squad, tutorial and chain-event changes and asks
 * the shared logic to refresh squads, whose callback builds the squad buttons through
 * NpcChainSquadsHelper. CheckEventState then switches the layout between the preparation and
 * started states. Squad changes rebuild the list and re-run hints and the tutorial checker, and
 * OnDispose removes the same handlers. ScreenNpcChainTutorialChecker picks which tutorial stage to
 * start and makes buttons glow; NpcChainUnitsTutorialChecker does the same inside the units
 * dialog. The event id is read from the model on each access, so every call acts on the last
 * opened chain.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Elravan.Gui;
using Elravan.Locale;
using Elravan.Log;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.NpcChain;
using Evtedor.Gui.Controllers.PreviewScreens;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.NpcChain;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Utils.GuiEffect;
using lanvetor;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using GameObject = UnityEngine.GameObject;

using Transform = UnityEngine.Transform;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/NpcChain/ScreenNpcChain")]
    public class ScreenNpcChain : GuiController {


        [SerializeField] private LocalScreenBackButton _backButton;
        [SerializeField] private RectTransform _squadsContainer;
        [SerializeField] private Button _addButtonPrefab;
        [SerializeField] private Button _squadButtonPrefab;
        [SerializeField] private TimeProgressBar _endTimer;
        [SerializeField] private Text _eventNameLabel;
        [SerializeField] private RectTransform _playersScoreCounterContainer;
        [SerializeField] private Text _playersScoreCounterValue;
        [SerializeField] private NpcChainHintsController _hintsController;
        [SerializeField] private NpcChainButtonsController _npcButtonsController;
        [SerializeField] private NpcScreenRewardsPreview _npcScreenRewardsPreview;
        [SerializeField] private NpcChainScreenRestrictions _npcChainScreenRestrictions;
        [SerializeField] private NpcChainScreenTopPointsPreview _npcChainScreenTopPointsPreview;
        [SerializeField] private ScreenNpcChainStreakTimer _npcChainStreakTimer;
        [SerializeField] private SpritesMap _spritesMap;
        [SerializeField] private float _glowTime = 3f;
        [SerializeField] private Material _refillGlowMaterial;


        /// <summary>
        /// Both properties are evaluated on every access, so state checks and commands use the last
        /// opened chain event rather than a value captured at Init.
        /// </summary>
        private bool _eventStarted => _logic.Queries.NpcChain.IsEventStarted(_eventId);
        private string _eventId => _dataCenter.NpcChainsModel.LastOpenedNpcChainEventId;
        /// <summary>
        /// Static, so it is shared by all screen instances; SetBackType must run before Init, which
        /// passes it to the back button.
        /// </summary>
        private static BackButtonType _backType;

        /// <summary>
        /// Set in OnDispose so that InitSquads, handed to UpdateNpcChainSquads as a callback, does
        /// nothing if it is invoked after disposal.
        /// </summary>
        private bool IsDestroying;
        private ScreenNpcChainTutorialChecker _tutorialChecker;

        /// <summary>
        /// Called after the screen is shown, as OnAddClick does with ShowScreen followed by Init.
        /// Each subscription made here has a matching removal in OnDispose.
        /// </summary>
        public void Init() {
            _logic.Data.self.squads.ItemChanged += OnSquadsCountChanged;
            // The squad list is not built directly here: InitSquads is passed as the callback of
            // the refresh command.
            _logic.Commands.UpdateNpcChainSquads(_eventId, InitSquads);
            _backButton.Init(_backType);
            // Leaving through the back button first strips the active squad buttons from the
            // container.
            _backButton.onClick.AddListener(ClearSquadsContainer);
            _npcButtonsController.Init();
            _npcScreenRewardsPreview.Init(_logic, _dataCenter, _eventId);
            _npcScreenRewardsPreview.ShowMilestoneRewardPreview();
            // Only squads present in the model at this moment get the handler; OnDispose walks the
            // same collection to detach it.
            foreach (var squad in _dataCenter.NpcChainsModel.Squads) {
                squad.Value.SquadChanged += OnSquadChanged;
            }


            // The timer gets both the total duration and the time already elapsed, so a reopened
            // screen continues from the current point of the event.
            _endTimer.StartTick(_dataCenter.NpcChainsModel.GetDuration(_eventId),
                _dataCenter.NpcChainsModel.GetElapsed(_eventId));

            CheckEventState();
            // A lambda is passed instead of the id, so the checker also follows later changes of
            // the last opened event.
            _tutorialChecker = new ScreenNpcChainTutorialChecker(_logic,
                _dataCenter, () => _eventId, _npcButtonsController.GetHireAndStartBlock(), _guiManager,
                _squadsContainer);
            _tutorialChecker.Init();
            _logic.Data.self.tutorialStagesDone.ItemChanged += OnTutorialDone;
            _logic.Data.self.npcChains.ItemChanged += OnNpcChainEventChanged;
            _hintsController.UpdateHints(_dataCenter, _logic);
        }

        public static void SetBackType(BackButtonType type) {
            _backType = type;
        }

        private void ReinitSquads() {
            ClearSquadsContainer();
            InitSquads();
        }

        public void ClearSquadsContainer() {
            // Only active children are removed; inactive ones under the container are kept.
            _squadsContainer.RemoveAllChildren(child => child.gameObject.activeSelf);
        }

        public void OnOpenTopDialogClicked() {
            _guiManager.ShowDialog<NpcChainTopPointsDialog>(true)
                .Init(_eventId);
        }

        private void InitSquads() {
            if (IsDestroying) {
                return;
            }

            NpcChainSquadsHelper.UpdateSquads(_dataCenter, _logic, _guiManager, _squadsContainer, _addButtonPrefab,
                _squadButtonPrefab);
        }

        /// <summary>
        /// Both arguments are ignored. Any change in the player's squads sends a fresh refresh
        /// command and then rebuilds the whole list.
        /// </summary>
        private void OnSquadsCountChanged(int id, Squad squad) {
            _logic.Commands.UpdateNpcChainSquads(_eventId, ReinitSquads);
        }


        public void OnRewardsInfoClicked() {
            var chainEvent = _logic.Data.self.npcChains[_eventId];
            _guiManager.ShowDialog<NpcChainRewardDialog>(true).Init(_eventId, chainEvent.eventDefId);
        }

        /// <summary>
        /// Opens the units dialog in front without clearing the selection; the dialog's callback
        /// shows this screen again and calls Init on it.
        /// </summary>
        public void OnAddClick() {
            _guiManager.TryGetOrCreate<NpcChainUnitsDialog>(DisplayMode.DialogAddFront, clearSelection: false)
                .Init((() => {
                    _guiManager
                        .ShowScreen<ScreenNpcChain>(
                            true)
                        .Init();
                }));
        }

        private void OnSquadChanged(int id, SquadModel squad) {
            // Unity's overloaded == reports destroyed objects as null, so a handler still attached
            // to a squad after the screen is destroyed returns here instead of touching the
            // container.
            if (this == null || gameObject == null) {
                return;
            }

            ReinitSquads();
            _hintsController.UpdateHints(_dataCenter, _logic);
            _tutorialChecker.Init();
        }

        /// <summary>
        /// Each description key in the chain definitions becomes one help entry holding its
        /// localized text.
        /// </summary>
        public void OnHelpClicked() {
            var helpEntries = _logic.Defs.npcChains.misc.descriptions
                .Select(desc => new WarHelpEntry(Locale.TryGet(desc)))
                .ToArray();

            _guiManager.ShowDialog<WarHelpDialog>(true)
                .Init(helpEntries, "npcchain_help_dialog_title");
        }

        private void OnNpcChainEventChanged(string slotId, ChainEvent eventData) {
            // Only the removal of this screen's own event counts. An update with non-null data, or
            // a change to any other slot, is ignored. When the current event's entry becomes null,
            // all dialogs close and the game returns home.
            if (slotId != _eventId || eventData != null) {
                return;
            }

            _guiManager.CloseAllDialogs();
            GameStateManager.ReturnHome();
        }


        protected override void OnDispose() {
            base.OnDispose();
            // Set right after the base disposal, so any later squad callback skips the rebuild.
            IsDestroying = true;
            _logic.Data.self.squads.ItemChanged -= OnSquadsCountChanged;
            foreach (var squad in _dataCenter.NpcChainsModel.Squads) {
                squad.Value.SquadChanged -= OnSquadChanged;
            }

            ClearSquadsContainer();
            _npcChainScreenTopPointsPreview.Dispose();
            _npcButtonsController.Dispose();

            // This removal is harmless if InitPreparation never ran, because removing an absent
            // delegate from a C# event does nothing.
            _dataCenter.NpcChainsModel.NpcChainStateChanged -= CheckEventState;
            _logic.Data.self.tutorialStagesDone.ItemChanged -= OnTutorialDone;
            _logic.Data.self.npcChains.ItemChanged -= OnNpcChainEventChanged;
        }

        /// <summary>
        /// Picks the layout from whether the event has started. It is also the NpcChainStateChanged
        /// handler, so it runs again on each state change. Once the event has started, every active
        /// squad button becomes non-interactable; during preparation the buttons are enabled.
        /// </summary>
        private void CheckEventState() {
            if (_eventStarted) {
                InitStarted();
            }
            else {
                InitPreparation();
            }

            _squadsContainer.GetChildren<Button>(z => z.gameObject.activeSelf)
                .ForEach(z => z.interactable = !_eventStarted);
        }

        public void OnStartEventClicked() {
            var dialog = _guiManager.ShowDialog<SimpleDialog>(true);
            dialog.InitYesNoDialog("npcchain_start_alert_title", "npcchain_start_alert_descr", "continue_button",
                "cancel_button");
            // On confirmation a blocking overlay covers the UI, the start command is queued and
            // the batch is sent. OnStartChainBatchComplete removes the overlay when the batch task
            // completes.
            dialog.OnYesCallback += () => {
                _overlay = BlockingOverlay.Show(_guiManager);
                _logic.Commands.StartChainEvent(_eventId);
                _logic.SendBatch().Complete += OnStartChainBatchComplete;
            };
        }


        /// <summary>
        /// Non-null only between confirming the start and the batch completing.
        /// </summary>
        private BlockingOverlay _overlay;

        private void OnStartChainBatchComplete(Elravan.Server.IProcessingTask task) {
            if (_overlay != null) {
                BlockingOverlay.Hide(_guiManager);
            }

            _overlay = null;
            // The current cell id is a string that must parse as an integer to find the map
            // position. The camera moves to that position and the cell is highlighted.
            var cellId = _logic.Queries.NpcChain.GetCurrentCellId(_eventId);
            var pos = _dataCenter.NpcChainGlobalMapView.GetItemPosition(int.Parse(cellId));
            CameraManager.Instance.SetLookPoint(pos);
            _dataCenter.NpcChainGlobalMapView.HighlightItem(int.Parse(cellId), true);
            _hintsController.UpdateHints(_dataCenter, _logic);
        }

        public void OnRefillClicked() {
            NpcChainSquadsHelper.OnRefillClicked(_dataCenter, _logic, _guiManager);
        }

        public void OnChangeClicked() {
            NpcChainSquadsHelper.OnChangeClicked(_dataCenter, _logic, _guiManager, OnAddClick);
        }

        /// <summary>
        /// Started layout: restrictions and the event name are hidden, the player's points come
        /// from this event's score entry, and the top-points preview and streak timer are
        /// initialised.
        /// </summary>
        private void InitStarted() {
            _npcChainScreenRestrictions.ClearAndHide();
            _eventNameLabel.gameObject.SetActive(false);
            _npcButtonsController.UpdateState();
            _playersScoreCounterContainer.gameObject.SetActive(true);
            var data = _logic.Data.self.npcChainScores[_eventId];
            _playersScoreCounterValue.text = data.points.ToString();
            _npcChainScreenTopPointsPreview.Init(_eventId, data.id, _playerInfoManager);
            _npcChainStreakTimer.Init(_dataCenter, _logic);
        }

        private void InitPreparation() {
            var chain = _logic.Data.self.npcChains[_eventId];
            // Removing before adding keeps a single subscription, although CheckEventState can
            // reach this method many times. For example, after two calls one state change still
            // runs CheckEventState only once.
            _dataCenter.NpcChainsModel.NpcChainStateChanged -= CheckEventState;
            _dataCenter.NpcChainsModel.NpcChainStateChanged += CheckEventState;
            _npcButtonsController.UpdateState();
            _playersScoreCounterContainer.gameObject.SetActive(false);
            // The label shows the localized name of the event definition, looked up through the
            // chain's eventDefId.
            _eventNameLabel.text = Locale.TryGet(_logic.Defs.npcChains.events[chain.eventDefId].name, string.Empty);
            _npcChainScreenRestrictions.Init(_logic, _eventId);
        }

        /// <summary>
        /// The Android back key goes through the on-screen back button's OnClick.
        /// </summary>
        public override bool OnAndroidBackButton() {
            _backButton.OnClick();
            return true;
        }

        /// <summary>
        /// Any tutorial stage change re-runs the checker, so the next stage or highlight follows.
        /// </summary>
        private void OnTutorialDone(string stageId, bool? __) {
            Tracer.Log("Tutor done ");

            _tutorialChecker.Init();
        }

        /// <summary>
        /// A coroutine for the caller to start. Active children get the refill glow material, stay
        /// lit for _glowTime seconds (3 by default), and then GuiEffect.Reset restores them.
        /// </summary>
        public IEnumerator HighlightSquads() {
            _squadsContainer.GetChildren(gameObject => gameObject.activeSelf, z => { GuiEffect.SetCustomMaterial(z, this, _refillGlowMaterial); });
            yield return new WaitForSeconds(_glowTime);
            _squadsContainer.GetChildren(gameObject => gameObject.activeSelf, z => { GuiEffect.Reset(z, this); });
        }
    }

    /// <summary>
    /// Decides which NPC chain tutorial stage to start and which buttons glow. Init is called again
    /// after squad and tutorial changes, so each run re-evaluates from current data.
    /// </summary>
    public class ScreenNpcChainTutorialChecker {

        /// <summary>
        /// Children of the squad container whose GameObject name equals this value are treated as
        /// empty slots and made to glow by HighlightHire.
        /// </summary>
        public const string EMPTY_SQUAD_ALIAS = "EMPTY_SQUAD_ALIAS";

        private readonly ISharedLogic _logic;
        protected readonly IDataCenter _dataCenter;
        private IGuiManager _guiManager;
        private Evtedor.Gui.Controllers.NpcChain.NpcChainHireAndStartBlock _buttons;
        private Transform _squadsContainer;

        public ScreenNpcChainTutorialChecker(ISharedLogic logic,
            IDataCenter dataCenter, System.Func<string> eventIdProvider,
            Evtedor.Gui.Controllers.NpcChain.NpcChainHireAndStartBlock buttons,
            IGuiManager guiManager, Transform squadsContainer) {

            _logic = logic;
            _dataCenter = dataCenter;
            _getEventId = eventIdProvider;
            _buttons = buttons;
            _guiManager = guiManager;
            _squadsContainer = squadsContainer;
        }

        private System.Func<string> _getEventId;

        public void Init() {
            // The recover stage starts when the event is running, that stage is not done and the
            // chain holds no units. There is no return here, so the later checks still run in the
            // same call.
            if (_logic.Queries.NpcChain.IsEventStarted(_getEventId()) && !_logic.Queries.IsTutorDone("npcChainRecover0")
                                                                      && !NpcChainSquadsHelper.HasUnitsInChain(
                                                                          _dataCenter)) {
                _logic.Commands.StartTutorialStage("npcChainRecover0");
            }

            // Until main0 is done, nothing past this point runs.
            if (!_logic.Queries.IsTutorDone("npcChainsMain0")) {
                _logic.Commands.StartTutorialStage("npcChainsMain0");
                return;
            }

            // main2 starts only once CanStartEvent reports no blocker.
            if (CanStartEvent()) {
                if (!_logic.Queries.IsTutorDone("npcChainsMain2")) {
                    _logic.Commands.StartTutorialStage("npcChainsMain2");
                    return;
                }
            }


            // The hire highlight is skipped while main0 is the active stage or while a modal
            // window is open.
            if (_logic.Data.self.tutorialStage != "npcChainsMain0") {
                if (!_guiManager.ModalWindowOpened()) {
                    HighlightHire();
                }
            }

            // Once main2 is done, the start button glows as well.
            if (_logic.Queries.IsTutorDone("npcChainsMain2")) {
                HighlightButton(_buttons.GetStartButton(), true);
            }
        }

        private void HighlightHire() {
            if (_buttons._hireButton != null) {
                HighlightButton(_buttons._hireButton, true);
            }

            for (int i = 0; i < _squadsContainer.childCount; i++) {
                var squad = _squadsContainer.GetChild(i);
                if (squad.name != EMPTY_SQUAD_ALIAS) {
                    continue;
                }

                var squadButton = squad.GetComponent<Button>();
                if (squadButton != null) {
                    HighlightButton(squadButton, true);
                }
            }
        }

        /// <summary>
        /// With on, the glow material is loaded from Resources on each call; with off, null is
        /// assigned, so UI graphics fall back to their default material. Both the button's Image
        /// and its targetGraphic are set, and they may be the same component.
        /// </summary>
        public static void HighlightButton(Button button, bool on) {
            var material = on ? Resources.Load<Material>("Materials/TutorialButtonGlow") : null;
            var image = button.GetComponent<Image>();
            if (image != null) {
                image.material = material;
            }

            button.targetGraphic.material = material; 
        }

        private bool CanStartEvent() {
            // The query returns a reason string, and none means nothing blocks the start.
            return _logic.Queries.NpcChain.CanStartEvent(_getEventId()) == "none";
        }
    }

    public class NpcChainUnitsTutorialChecker {

        /// <summary>
        /// Used for the units dialog. main1 starts first and returns; once it is done, every
        /// element's hero and units buttons glow.
        /// </summary>
        public static void Init(ISharedLogic _logic, List<NpcChainsUnitsDialogSquadElement> elements) {
            if (!_logic.Queries.IsTutorDone("npcChainsMain1")) {
                _logic.Commands.StartTutorialStage("npcChainsMain1");
                return;
            }

            foreach (var el in elements) {
                Evtedor.Gui.Controllers.ScreenNpcChainTutorialChecker.HighlightButton(el.GetHeroButton(), true);
                Evtedor.Gui.Controllers.ScreenNpcChainTutorialChecker.HighlightButton(el.GetUnitsButton(), true);
            }
        }
    }
}
