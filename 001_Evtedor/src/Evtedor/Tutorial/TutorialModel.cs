/*
 * Drives the tutorial from the player's game data. The stage name in gameData.self.tutorialStage
 * decides whether the tutorial runs, and each change to it uninits the previous stage, loads the
 * new stage's JSON from Resources and launches it. A launch waits while GUI windows are open or
 * OfferLock is set and retries on each GUI stack change; it then locks buttons, back navigation
 * and counters, builds helpers and hands them to the stage. Init must run first: it loads shared
 * settings, finds or creates the TapProvider and subscribes to game data. TutorOff restores what a
 * launch locked.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Evtedor.Common;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.BattleFieldContent;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.Input;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Tutorial.Common;
using Evtedor.Tutorial.Helpers;
using Evtedor.Tutorial.Utilites;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using JsonFx.Json;
using Elravan.Log;
using UnityEngine;
using GameObject = UnityEngine.GameObject;
using Object = UnityEngine.Object;
using Elravan.Evtedor.Resources;
using Material = UnityEngine.Material;

namespace Evtedor.Tutorial
{
    public class TutorialModel
    {
        public event Action TutorStageStarted;
        public event Action TutorEnded;

        /// <summary>
        /// Forwards handlers to the current dialog manager. Nothing is attached while it is null,
        /// and a manager rebuilt by InitializeDialogManager does not receive handlers added to its
        /// predecessor.
        /// </summary>
        public event Action OnDialogShow
        {
            add { if (_dialogManager != null) _dialogManager.OnShow += value; }
            remove { if (_dialogManager != null) _dialogManager.OnShow -= value; }
        }

        private readonly ISharedLogic _logic;
        private string _currentStageName;
        private TutorialStage _currentStage;
        private TapProvider _tapProvider;
        private IGuiManager _guiManager;
        private NpcDialogManager _dialogManager;
        private IDataCenter _dataCenter;
        private TutorialSubStage _commonStageSettings;

        private ITickScheduler _tickScheduler;
        private ButtonNameProcessor _buttonNameProcessor;

        private SkillTutorialButtonProcessor _skillTutorialButtonProcessor;
        private AbilityTutorialButtonProcessor _abilityTutorialButtonProcessor;

        public TutorialModel(ISharedLogic logic, IGuiManager guiManager, IDataCenter dc)
        {
            _dataCenter = dc;
            _guiManager = guiManager;
            _logic = logic;
        }

        public bool IsTutorActive { get; private set; }

        /// <summary>
        /// When set, LaunchCurrentStage queues the stage instead of starting it, as it does for
        /// open windows.
        /// </summary>
        public bool OfferLock { private get; set; }

        public void Init()
        {
            // The scheduler lives on its own GameObject and is later handed to InputHelper.
            _tickScheduler = new GameObject("TutorialScheduler").AddComponent<TickScheduler>();
            _tickScheduler.Init(new TimeProvider());

            // Shared settings are read once from Tutorial/common and passed to every stage at
            // launch.
            TextAsset commonStageAsset = Resources.Load<TextAsset>("Tutorial/common");
            _commonStageSettings = JsonReader.Deserialize<TutorialSubStage>(commonStageAsset.text);
            Resources.UnloadAsset(commonStageAsset);

            // Reuses a TapProvider already in the scene and creates one otherwise; that provider
            // is the one handed to MapHelper.
            _tapProvider = Object.FindObjectOfType<TapProvider>();
            if (_tapProvider == null)
            {
                var tapProviderObject = new GameObject("TapProvider");
                _tapProvider = tapProviderObject.AddComponent<TapProvider>();
            }

            InitButtonProcessors();

            OnInit(_logic.Data);
        }

        /// <summary>
        /// Builds a processor tree: the common processor with skill and ability children. The child
        /// instances are also kept in fields so the matching helpers get the same objects.
        /// </summary>
        private void InitButtonProcessors()
        {
            CommonButtonNameProcessor commonProcessor = new CommonButtonNameProcessor();

            _skillTutorialButtonProcessor = new SkillTutorialButtonProcessor(_logic, _guiManager);
            _abilityTutorialButtonProcessor = new AbilityTutorialButtonProcessor();

            commonProcessor.AddChild(_skillTutorialButtonProcessor);
            commonProcessor.AddChild(_abilityTutorialButtonProcessor);

            _buttonNameProcessor = commonProcessor;
        }

        private void OnInit(GameData gameData)
        {
            // If the done-stages dictionary does not exist yet, the handler waits for it to be
            // assigned and subscribes then. Either way, item changes end up in
            // OnTutorialStagesDoneItemChanged.
            if (gameData.self.tutorialStagesDone == null)
            {
                gameData.self.tutorialStagesDoneChanged += OnTutorialStagesDoneChanged;
            }
            else
            {
                gameData.self.tutorialStagesDone.ItemChanged += OnTutorialStagesDoneItemChanged;
            }

            gameData.self.tutorialStageChanged += OnTutorialStageChanged;

            // An empty stage at startup means no tutorial. Otherwise the stage starts with
            // isStartGame, so SkipOnReload can apply.
            if (string.IsNullOrEmpty(gameData.self.tutorialStage))
            {
                TutorOff();
            }
            else
            {
                InitTutorStage(gameData.self.tutorialStage, true);
            }
        }

        private void OnTutorialStagesDoneChanged(DispatchingDictionary<string, bool, bool?> stagesDone)
        {
            if (stagesDone != null)
            {
                stagesDone.ItemChanged += OnTutorialStagesDoneItemChanged;
            }
        }

        /// <summary>
        /// Only entries turned true are reported. The stage JSON is loaded just to read
        /// SkipEventLog and Name, then unloaded.
        /// </summary>
        private void OnTutorialStagesDoneItemChanged(string stageId, bool? value)
        {
            if (value != true)
            {
                return;
            }
            
            TextAsset jsonText = Resources.Load<TextAsset>("Tutorial/" + stageId);
            TutorialStage tutorialStage = JsonReader.Deserialize<TutorialStage>(jsonText.text);

            if (!tutorialStage.SkipEventLog)
            {
                TutorialStageDoneEvent doneEvent = TutorialStageEvent.Create<TutorialStageDoneEvent>(stageId, tutorialStage.Name, string.Empty);
                doneEvent.TutorialStage = tutorialStage.Name;
                doneEvent.TutorialSubStage = string.Empty;

                StatisticSystem.SendEvent(doneEvent);
            }

            Resources.UnloadAsset(jsonText);
        }

        private void GameStateManagerOnReloadAppRequest()
        {
            TutorOff();
        }

        private void InitializeDialogManager()
        {
            // The previous manager is disposed so a repeated launch does not keep the old one
            // alive.
            if (_dialogManager != null)
            {
                _dialogManager.Dispose();
            }

            _dialogManager = new NpcDialogManager(_logic.Defs, new List<string>()
            {
                "Escobar",
                "JoseGacha"
            }, true);

            // Both navigation callbacks look up the def by id and open the research info dialog at
            // the player's current level for that unit or action.
            _dialogManager.GotoUnit += (unitDefId) =>
            {
                UnitDef unitDef = _logic.Defs.units[unitDefId];
                InfoDialogEntry entry = InfoDialogEntry.Create(unitDef, unitDefId, _dataCenter.ResearchModel.GetUnitLevel(unitDefId), -1, _logic, _dataCenter.PerkManager);
                _guiManager.ShowDialog<ResearchItemInfoDialog>().Init(entry);
            };

            _dialogManager.GotoAction += (actionId) =>
            {
                ActionDef actionDef = _logic.Defs.actions[actionId];
                InfoDialogEntry entry = InfoDialogEntry.Create(actionDef, actionId, _dataCenter.ResearchModel.GetActionLevel(actionId), -1, _logic, _dataCenter.PerkManager);
                _guiManager.ShowDialog<ResearchItemInfoDialog>().Init(entry);
            };
        }

        
        private void TutorPrepare()
        {
            // Paired with the unsubscribe in TutorOff, so a reload request during the tutorial
            // turns it off.
            GameStateManager.ReloadAppRequest += GameStateManagerOnReloadAppRequest;

            InitializeDialogManager();

            var tutorialArrowGo = Resources.Load<GameObject>("Gui/Tutorial/TutorialArrow");
            ButtonsController.Instance.SetArrowPrefab(tutorialArrowGo);
            ButtonsController.Instance.SetArrowContainer(Object.FindObjectOfType<TopCanvas>());

            var glowMat = Resources.Load<Material>("Materials/TutorialButtonGlow");
            ButtonsController.Instance.SetSelectedButtonMaterial(glowMat);

            // Buttons, new buttons and back-button handling are disabled here, and TutorOff turns
            // them back on.
            ButtonsController.Instance.SetAllButtonsEnabled(false);
            ButtonsController.Instance.SetNewButtonEnableStatus(false);
            _guiManager.DisableBackButtonProcessing(true, BackButtonProcessingReasonType.TutorialStageActive);
            
            SetCounterEnable(false);
        }

        private void SetCounterEnable(bool value)
        {
            // HideAllCounters is the inverse of value. The task list count is refreshed only if
            // the main screen is open.
            Counter.HideAllCounters = !value;

            var mainScreen = _guiManager.TryGet<ScreenMain>();
            if (mainScreen != null)
            {
                mainScreen.TaskList.UpdateCount();
            }
        }

        private void OnTutorialStageChanged(string stageName)
        {            
            // Reports completion of the stage that was current before this change, because
            // _currentStageName still holds the old name here.
            StatisticSystem.TutorStageCompleteEvent(_currentStageName);
            //send tutor_end event
            if (_currentStageName == "stage10" && !PlayerPrefs.HasKey("TutorialCompleteEventSent"))
			{
                StatisticSystem.TutorEndEvent();
			    PlayerPrefs.SetInt("TutorialCompleteEventSent", 1);
			}

            // An empty new name ends the tutorial and raises TutorEnded. Otherwise the next stage
            // starts without isStartGame, so SkipOnReload is ignored.
            if (string.IsNullOrEmpty(stageName))
            {
                TutorOff();
                if (TutorEnded != null)
                {
                    TutorEnded();
                }
            }
            else
            {
                InitTutorStage(stageName);
            }
        }

        /// <summary>
        /// Undoes TutorPrepare. It also unlocks the camera, clears the forced clickable object,
        /// shows resource effects and badges again, hides dialogs, and uninits the current stage
        /// after detaching from it. It also runs at startup when there is no stage.
        /// </summary>
        private void TutorOff()
        {
            GameStateManager.ReloadAppRequest -= GameStateManagerOnReloadAppRequest;
            IsTutorActive = false;
            ButtonsController.Instance.SetAllButtonsEnabled(true);
            ButtonsController.Instance.SetNewButtonEnableStatus(true);
            ButtonsController.Instance.ClearCurrentSetups();
            Evtedor.Input.EventSystemManager.ExtendedInputModule.SetClickableObject(null);
            CameraManager.Instance.LockCameraMovement = false;
            _dataCenter.MapView.ShowResourceEffects(true);

            if (_dialogManager != null)
            {
                _dialogManager.HideDialog();
                _dialogManager.HideSpeech();
            }

            if (_currentStage != null)
            {
                _currentStage.StageDone -= CurrentStageDone;
                _currentStage.Uninit();
                _currentStage = null;
            }

            _guiManager.DisableBackButtonProcessing(false, BackButtonProcessingReasonType.TutorialStageActive);

            SetCounterEnable(true);

            _dataCenter.GlobalMapView.SetBubblesInteractable(true);
            FacebookButton.ForceDisable = false;
            _guiManager.TryGet<ScreenLocal>(sc => sc.SetDisableBadges(false));
        }

        private void InitTutorStage(string stageName, bool isStartGame = false)
        {
            _currentStageName = stageName;
            // IsTutorActive follows the name alone, before the stage is loaded or launched.
            IsTutorActive = !string.IsNullOrEmpty(_currentStageName);

            if (!IsTutorActive)
            {
                return;
            }

            StatisticSystem.TutorStageStartEvent(_currentStageName);

            // The old stage is detached and uninit before the new JSON replaces it.
            if (_currentStage != null)
            {
                _currentStage.StageDone -= CurrentStageDone;
                _currentStage.Uninit();
                _currentStage = null;
            }

            TextAsset jsonText = Resources.Load<TextAsset>("Tutorial/" + _currentStageName);
            _currentStage = JsonReader.Deserialize<TutorialStage>(jsonText.text);
            Resources.UnloadAsset(jsonText);

            // At game start a stage marked SkipOnReload is not shown; a skip command is sent
            // instead.
            if (isStartGame && _currentStage.SkipOnReload)
            {
                _logic.Commands.SkipTutorStage();
            }
            else
            {
                LaunchCurrentStage();
                
            }
        }

        /// <summary>
        /// Only logs and detaches. Moving to the next stage comes from tutorialStageChanged in game
        /// data.
        /// </summary>
        private void CurrentStageDone()
        {
            Tracer.Log("Stage done: " + _currentStage.Name, TagType.TUTORIAL);
            _currentStage.StageDone -= CurrentStageDone;
        }

        private void OnGuiStackChangedHandler(IGuiView view, bool added)
        {
            ShowSkippedTutorStages();
        }

        /// <summary>
        /// Public entry for retrying a queued stage. It drops the GUI stack subscription first, so
        /// a retry that queues again re-adds only one handler.
        /// </summary>
        public void ShowSkippedTutorStages()
        {
            _guiManager.OnGuiStackChanged -= OnGuiStackChangedHandler;
            LaunchCurrentStage();
        }

        private void LaunchCurrentStage()
        {
            // Uses the stage id from game data, not _currentStageName; an empty id means there is
            // nothing to launch.
            if (string.IsNullOrEmpty(_logic.Data.self.tutorialStage))
            {
                return;
            }

            // Example: a stage without doNotWaitForClosingGui is queued while any window is open,
            // and each window added or removed triggers a retry. With OfferLock true it is queued
            // even if doNotWaitForClosingGui is set.
            if ((!_currentStage.doNotWaitForClosingGui && _guiManager.HasOpenWindows()) || OfferLock)
            {
                Tracer.Log("============ Gui is opened, tutorial" + _currentStage.Name + " queued", TagType.TUTORIAL);
                // Removing before adding keeps at most one handler subscribed, however often the
                // stage is queued.
                _guiManager.OnGuiStackChanged -= OnGuiStackChangedHandler;
                _guiManager.OnGuiStackChanged += OnGuiStackChangedHandler;
                return;
            }

            // A stage already listed as done is not launched again, and nothing gets locked.
            if (_logic.Data.self.tutorialStagesDone != null && _logic.Data.self.tutorialStagesDone.ContainsKey(_logic.Data.self.tutorialStage))
            {
                return;
            }

            // Preparation runs only when the stage actually starts, so a queued stage leaves the
            // UI unlocked.
            TutorPrepare();

            _currentStage.StageDone += CurrentStageDone;
            // Each launch gets newly built helpers plus the shared settings and the button
            // processor.
            _currentStage.Init(_logic.Data.self.tutorialStage, _dialogManager, GetHelpers(), _commonStageSettings, _buttonNameProcessor);

            if (TutorStageStarted != null)
            {
                TutorStageStarted();
            }
        }

        /// <summary>
        /// Builds new helper instances on each call. HeroAbilitiesTutorialHelper receives the same
        /// MapHelper, CameraHelper and InputHelper objects that are in the list.
        /// </summary>
        private List<BaseHelper> GetHelpers()
        {
            List<BaseHelper> helpers = new List<BaseHelper>();

            helpers.Add(new BattleHelper(_dataCenter, _logic, _guiManager));

            CameraHelper cameraHelper = new CameraHelper(_dataCenter, _logic);
            helpers.Add(cameraHelper);

            helpers.Add(new GlobalMapHelper(_dataCenter, _logic));

            helpers.Add(new GuiHelper(_guiManager, _dataCenter, _logic, _buttonNameProcessor));

            helpers.Add(new ResourcesHelper(_dataCenter, _logic));

            InputHelper inputHelper = new InputHelper(_dataCenter, _tickScheduler, _logic);
            helpers.Add(inputHelper);

            MapHelper mapHelper = new MapHelper(_dataCenter, _tapProvider);
            helpers.Add(mapHelper);

            helpers.Add(new SlotHelper(_dataCenter, _logic));

            helpers.Add(new SlHelper(_dataCenter, _logic, _guiManager));

            helpers.Add(new SkillsTutorialHelper(_guiManager, _dataCenter, _logic, _skillTutorialButtonProcessor));

            helpers.Add(new HeroAbilitiesTutorialHelper(_guiManager, _dataCenter, _logic, _abilityTutorialButtonProcessor, mapHelper, cameraHelper, inputHelper));
            return helpers;
        }
    }
}
