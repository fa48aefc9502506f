/*
 * Runs the game's top-level flow as a static state machine. InitGame starts an Initializer, and
 * its ProcessingQueueInited, Done and Error events supply the shared logic, processing queue, data
 * center and GUI manager that later methods read from static fields. Each navigation method (home
 * base, global, clan and NPC-chain maps, carriers, mines, previews, battles, replays) releases any
 * battle manager, sets GameState, switches views and cameras, and often runs a LoadingQueue shown
 * on ScreenLoading, whose Complete handler finishes the switch. SwitchComplete lets callers run
 * code once a switch ends. Fatal errors go through ReloadAppDialog and ReloadApp, which detach and
 * dispose the shared state and reload the active scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using Fabric.Crashlytics;
using JsonFx.Json;
using Elravan.Audio;
using Elravan.EventSystems;
using Elravan.Common;
using Elravan.Configuration;
using Elravan.Gui;
using Elravan.Locale;
using Elravan.Log;
using Elravan.Resources;
using Elravan.Server;
using Elravan.Social;
using Elravan.Notifications;
using Elravan.Utils;
using Evtedor.Ads;
using evtedor.battle;
using Evtedor.Battle;
using Evtedor.Battle.Initialization;
using Evtedor.Common;
using Evtedor.Common.Tasks;
using Evtedor.Configuration;
using Evtedor.GlobalMap;
using Evtedor.Gui;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.PreviewScreens;
using Evtedor.Initialization;
using Evtedor.Initialization.Tasks;
using Evtedor.Models;
using Evtedor.Server;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Tools;
using Evtedor.Extension;
using Evtedor.Views.Common;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Assets.Scripts.Evtedor.Statistic.Events;
using Server;
using lanvetor;
using lanvetor.evtedor.battleReport;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.gameData;
using Elravan.SharedLogic.Utils;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.SceneManagement;
using Evtedor.Utils;

namespace Evtedor
{
    /// <summary>
    /// All state lives in static fields, so it outlives the scene reload that ReloadApp starts.
    /// InitGame binds the new scene's container and Initializer to these fields again, and clears
    /// the reload guard.
    /// </summary>
    public static class GameStateManager
    {
        /// <summary>
        /// The first OpenGlobalMap call clears this flag, and ReloadApp never sets it back. So only
        /// the first global map opening in the process forces the full zoom-out.
        /// </summary>
        private static bool _firstTimeGlobalMapOpen = true;

        /// <summary>
        /// This class only reads the value. When the market closes during a preview, it uses this
        /// type to show the preview screen again and reinit its view model.
        /// </summary>
        public static Type LastScreenPreviewType;

        /// <summary>
        /// After the first InitLogger call this field keeps one logger instance. Later calls start
        /// a new session on it instead of fetching the instance again.
        /// </summary>
        private static Elravan.Log.Logger _logger;
        /// <summary>
        /// InitGame creates a new one for each scene and ReloadApp sets it to null.
        /// ShowUnderAttackMessage takes its GUI manager when _guiManager is not set yet.
        /// </summary>
        private static Initializer _initializer;
        /// <summary>
        /// Holds the current battle, replay or clan battle manager. DoStartBattle refuses to start
        /// a battle while it is non-null, and UninitBattleManager uninits it and sets it to null.
        /// </summary>
        private static IBattleManager _battleManager;
        private static IDataCenter _dataCenter;
        private static IGuiManager _guiManager;
        /// <summary>
        /// Set by OnProcessingInited before the Initializer reports Done. SendBatch, the processing
        /// listener and the batch notifications all use it, and ReloadApp disposes it and sets it
        /// to null.
        /// </summary>
        private static ProcessingQueue _processingQueue;
        private static ProcessingQueueWatcher _processingQueueWatcher;
        private static ISharedLogic _sharedLogic;
        private static GlobalMapView _globalMapView;
        /// <summary>
        /// Created in OnInitializerDone from the config's ping and online timeouts. It raises
        /// SendPing to ping the server and ReloadApp when the timeout runs out.
        /// </summary>
        private static ProcessingListener _processingListener;
        private static IServiceContainer _container;

        private static GameState _gameState;
        public static event Action<GameState> GameStateChanged;
        public static GameState GameState
        {
            get { return _gameState; }
            // Assigning the current value returns early. GameStateChanged, the persistent canvas
            // update and the trace line run only on a real change.
            private set
            {
                if (_gameState == value) return;

                _gameState = value;
                if (GameStateChanged != null) GameStateChanged(_gameState);
                
                // DynamicCanvas may not exist yet, for example early in initialization, so the
                // update is skipped when it is null.
                if (DynamicCanvas.Instance != null) DynamicCanvas.Instance.UpdatePersistent();

                Tracer.Log("Game State changed to " + _gameState);
            }
        }

        /// <summary>
        /// Fires once per request. ReloadAppDialog and ReloadApp invoke it and then set it to null,
        /// so its subscribers must subscribe again for a later reload.
        /// </summary>
        public static event Action ReloadAppRequest;

        /// <summary>
        /// The loading screen and the LoadingQueue are shared by every loading flow. A new switch
        /// overwrites both fields, so only the latest switch is tracked.
        /// </summary>
        private static ScreenLoading _screenLoading;
        private static LoadingQueue _queue;

        /// <summary>
        /// Must run before InitGame's Initializer finishes, because OnInitializerDone sets file
        /// limits on _logger.
        /// </summary>
        public static void InitLogger()
        {
            if (_logger != null)
            {
                _logger.StartNewSession();
            }
            else
            {
                _logger = Elravan.Log.Logger.Instance;
            }

            Crashlytics.Log("RegisterLogCallback");
            // Removing the handler before adding it leaves exactly one subscription, even though
            // this runs again after each scene reload.
            Application.logMessageReceived -= OnLogCallback;
            Application.logMessageReceived += OnLogCallback;
        }

        /// <summary>
        /// Entry point after each scene load. The three Initializer events subscribed here are
        /// removed in OnInitializerDone, OnInitializerError, OnProcessingInited or ReloadApp.
        /// GameState is LocationLoading while initialization runs.
        /// </summary>
        public static void InitGame(GameObject globalMap, FpsMeter fpsMeter, IServiceContainer container)
        {
            _container = container;
            // Clears the guard that makes a second ReloadApp call return early, so this scene can
            // request a reload again.
            _levelReloading = false;

            GameState = GameState.LocationLoading;
            _initializer = new Initializer();
            _initializer.Done += OnInitializerDone;
            _initializer.Error += OnInitializerError;
            _initializer.ProcessingQueueInited += OnProcessingInited;
            _initializer.Init(globalMap, fpsMeter, _container);
        }

        /// <summary>
        /// Runs once per Initializer because it unsubscribes itself at the end. From here on,
        /// failed batch tasks go to OnProcessingTaskError and every completed batch goes to
        /// UseNotifications.
        /// </summary>
        private static void OnProcessingInited(ProcessingQueue processingQueue)
        {
            _sharedLogic = _initializer.SharedLogic;
            _processingQueue = processingQueue;
            _processingQueue.ProcessingTaskError += OnProcessingTaskError;
            _processingQueue.BatchTaskComplete += UseNotifications;
            _initializer.ProcessingQueueInited -= OnProcessingInited;
        }

        private static void ProcessingListenerOnSendPing()
        {
            _sharedLogic.PingServer();
        }

        /// <summary>
        /// The listener stops waiting for the server. It is detached first so it cannot raise again
        /// while the timeout dialog is up. The dialog uses the timeout title key instead of the
        /// default error title.
        /// </summary>
        private static void ProcessingListenerOnReloadApp()
        {
            ClearProcessingListener();
            ReloadAppDialog(new ComplexErrorCode(GameErrorCode.GameTimeout), "timeout_title");
        }

        /// <summary>
        /// Does nothing once the field is null, so ReloadApp can call it after
        /// ProcessingListenerOnReloadApp already has. It relies on _processingQueue being set,
        /// which holds because OnInitializerDone creates the listener only after the queue has
        /// arrived.
        /// </summary>
        private static void ClearProcessingListener()
        {
            if (_processingListener == null) return;

            _processingListener.ReloadApp -= ProcessingListenerOnReloadApp;
            _processingListener.SendPing -= ProcessingListenerOnSendPing;
            _processingQueue.SetProcessingListener(null);
            _processingListener.Dispose();
            _processingListener = null;
        }

        /// <summary>
        /// These fields hold the text and frame of the last Error or Exception and how many times
        /// it has repeated. OnLogCallback uses them to collapse an error that repeats every frame.
        /// </summary>
        private static string _lastError;
        private static int _lastErrorFrame;
        private static int _successiveErrorsLogged;

        /// <summary>
        /// Only Error and Exception entries are throttled. Example: the same new message logged in
        /// frames 10, 11, 12 and 13. Frame 10 resets the count to 0 and logs. Frame 11 counts 1 and
        /// logs. Frame 12 counts 2, adds an "Error in update..." warning and logs. From frame 13 on
        /// the count passes 2 and the message is dropped. Any gap longer than one frame resets the
        /// count to 0, and the message is logged again.
        /// </summary>
        public static void OnLogCallback(string condition, string stackTrace, LogType type)
        {
            bool showLog = true;
            if (type == LogType.Exception || type == LogType.Error)
            {
                if (_lastError != condition)
                {
                    _successiveErrorsLogged = 0;
                }
                else
                {
                    ++_successiveErrorsLogged;
                    // The test uses "<=", so repeats within the same frame also count toward the
                    // limit.
                    if (Time.frameCount <= _lastErrorFrame + 1)
                    {
                        if (_successiveErrorsLogged == 2)
                        {
                            HandleLog("Error in update...", stackTrace, LogType.Warning);
                        }
                        else if (_successiveErrorsLogged > 2)
                        {
                            showLog = false;
                        }
                    }
                    else
                    {
                        _successiveErrorsLogged = 0;
                    }
                }
                _lastError = condition;
                _lastErrorFrame = Time.frameCount;
            }
        

            // A dropped repeat also skips both statistics events below, so a burst of errors sends
            // only its first few occurrences.
            if (!showLog) return;

            HandleLog(condition, stackTrace, type);

            if (type == LogType.Exception || type == LogType.Error)
            {
                // When CreateEvent returns null, no session error event is sent, but ErrorEvent
                // below still runs.
                var sessionErrorEvent = StatisticSystem.CreateEvent<SessionErrorEvent>(false);
                if (sessionErrorEvent != null)
                {
                    string error = string.Format("{0} - {1}", type, condition);
                    if (!string.IsNullOrEmpty(stackTrace)) error += "\n" + stackTrace;
                    // The code is the hash of the combined type, message and stack text, so
                    // identical errors share one code within a run.
                    sessionErrorEvent.ErrorCode = error.GetHashCode().ToString();
                    // An Error or Exception logged before SetGuiManager or SetInitializerData has
                    // run finds _guiManager null and leaves LastWindow unset.
                    if (_guiManager != null) sessionErrorEvent.LastWindow = _guiManager.LastOpenedGui;
                    sessionErrorEvent.ErrorMessage = error.TakeFirst(4096);
                    StatisticSystem.SendEvent(sessionErrorEvent);
                }
            }

            if (type == LogType.Exception || type == LogType.Error)
            {
                // Each Error or Exception that passes the throttle is also reported through
                // StatisticSystem.ErrorEvent, whether or not a session error event was created.
                StatisticSystem.ErrorEvent(type, condition, stackTrace);
            }
        }

        /// <summary>
        /// Builds a line from the log type and message. For errors and exceptions it appends the
        /// stack trace on a new line and indents each stack line with a tab.
        /// </summary>
        private static void HandleLog(string condition, string stackTrace, LogType type)
        {
            string message = type + " - " + condition;
            if (type == LogType.Exception || type == LogType.Error)
            {
                message += Environment.NewLine + "\t" + stackTrace.Replace("\n", "\n\t");
            }
        }

        /// <summary>
        /// Runs before initialization ends. SetInitializerData later replaces _guiManager with the
        /// Initializer's own GUI manager.
        /// </summary>
        public static void SetGuiManager(IGuiManager mgr)
        {
            _guiManager = mgr;
            // The GUI views are placed under the scene's static canvas.
            _guiManager.SetRoot(StaticCanvas.Instance.transform);
            // Server dialogs raised by HttpRequest go through this handler until ReloadApp sets
            // the common handler back to null.
            HttpRequest.SetCommonHandler(new ServerDialogHandler(_guiManager));
            // The UI's lock while a batch or a server command is under way (Uninit at a reload) shows on the buttons.
            UiLockController.Init(Tutorial.ButtonsController.Instance, _guiManager);
        }

        /// <summary>
        /// Called on success and on failure, so the reload dialog in OnInitializerError can use a
        /// GUI manager. The global map view is taken only when a data center exists, so after an
        /// early failure it stays unset.
        /// </summary>
        private static void SetInitializerData()
        {
            _guiManager = _initializer.GuiManager;
            _dataCenter = _initializer.DataCenter;
            if (_dataCenter != null)
            {
                _globalMapView = _dataCenter.GlobalMapView;
            }
        }

        /// <summary>
        /// All three Initializer events are unsubscribed first, so no later Done or
        /// ProcessingQueueInited runs after the failure.
        /// </summary>
        private static void OnInitializerError(ILoadingTask error)
        {
            _initializer.Done -= OnInitializerDone;
            _initializer.Error -= OnInitializerError;
            _initializer.ProcessingQueueInited -= OnProcessingInited;

            SetInitializerData();

            Tracer.LogError("Initialization Error : " + error.ErrorMsg + ". " + error.GetType().Name);
            // Error tasks that implement IServerErrorProvider add the server's error to the code
            // shown. Other tasks give only the task's own error code.
            if (error is IServerErrorProvider)
            {
                ReloadAppDialog(new ComplexErrorCode(GameErrorCode.InitializationError, (error as IServerErrorProvider).ServerError, error.ErrorCode));
            }
            else
            {
                ReloadAppDialog(new ComplexErrorCode(GameErrorCode.InitializationError, error.ErrorCode));
            }
        }

        /// <summary>
        /// Parses the "message" entry of the response as a string holding the time left. If the
        /// text does not parse, TryParse sets timeLeft to 0.
        /// </summary>
        public static void ShowUnderAttackMessage(IProcessingTask task)
        {
            int timeLeft = 0;
            Int32.TryParse((string) task.Response["message"] ,out timeLeft);
            ShowUnderAttackMessage(timeLeft);
        }

        /// <summary>
        /// The dialog is not modal. Closing it and the end of its timer both call
        /// OnUnderAttackMessageReload. If both happen, the second ReloadApp call only logs a
        /// warning, because _levelReloading is set by then.
        /// </summary>
        public static void ShowUnderAttackMessage(int timeLeft)
        {
            // Uses the Initializer's GUI manager when this runs before SetInitializerData has
            // filled _guiManager.
            var guiManager = _guiManager ?? _initializer.GuiManager;
            var dialog = guiManager.ShowDialog<SimpleDialog>();
            dialog.IsModal = false;
            dialog.OnCloseCallback += OnUnderAttackMessageReload;
            dialog.InitOkDialogWithTimer(Locale.TryGet("under_attack_title"), Locale.TryGet("under_attack_body"), Locale.TryGet("ok_button"), timeLeft, OnUnderAttackMessageReload);
        }

        private static void OnUnderAttackMessageReload()
        {
            ReloadApp("Under Attack Reload");
        }

        /// <summary>
        /// Runs once on success. The order matters: the listener needs the queue from
        /// OnProcessingInited, and SetInitializerData must run before the GUI, music and dialog
        /// calls that use _guiManager and _dataCenter. The forced sale, offer and tournament
        /// dialogs are requested before the main GUI is shown.
        /// </summary>
        private static void OnInitializerDone()
        {
            _initializer.Done -= OnInitializerDone;
            _initializer.Error -= OnInitializerError;

            GameState = GameState.Location;

            //обрабатываем ошибки с сокетами
            _processingListener = new ProcessingListener(Config.Instance.PingTimeout, Config.Instance.OnlineTimeout);
            _processingListener.ReloadApp += ProcessingListenerOnReloadApp;
            _processingListener.SendPing += ProcessingListenerOnSendPing;
            // From here on, the processing queue reports to the listener, which can ask for a ping
            // or a timeout reload.
            _processingQueue.SetProcessingListener(_processingListener);

            SetInitializerData();

            // Log file limits come from Config and take effect only after initialization.
            _logger.MaxLogFileSize = Config.Instance.LogMaxFileSize;
            _logger.MaxLogFiles = Config.Instance.LogMaxFiles;

            Tracer.Log("Initializing done");

            MusicSystem.Instance.PlayJingle(AudioLibrary.Jingle_start);
            MusicSystem.Instance.PlayMusic(AudioLibrary.Music_base);

            // Passing false turns back-button handling on again, now that loading is over.
            _guiManager.DisableBackButtonProcessing(false);

            ResourceSaleDialog.TryToShowForcedDialog(_sharedLogic, _dataCenter, _guiManager);
            OfferDialog.TryToShowForcedDialog(_sharedLogic, _dataCenter, _guiManager);
            TopDialog.TryShowTournamentDialogAtStart(_dataCenter, _guiManager);

            // The watcher is a component on its own GameObject. It gets the processing queue, the
            // GUI manager and the UI lock timeout. ReloadApp uninits it, and the object goes away
            // with the scene load.
            GameObject go = new GameObject("ProcessingQueueWatcher");
            _processingQueueWatcher = go.AddComponent<ProcessingQueueWatcher>();
            _processingQueueWatcher.Init(_processingQueue, _guiManager, Config.Instance.UiLockTimeout);

            // The home base's screens replace the loading screen.
            GuiManagerTools.ShowGui(_guiManager, _dataCenter);
            ScreenMain screenMain = _guiManager.TryGet<ScreenMain>();
            // ScreenMain gets its init-done call only if it is already open after ShowGui.
            if (screenMain != null) screenMain.OnInitializerDone();

            LocationChangeEvent.ResetFpsMeter();

            if (LocalNotificationManager.Instance != null)
                LocalNotificationManager.Instance.Init(_sharedLogic, _dataCenter, _guiManager);

            _container.Use<IAdsManager>();

            // Shows again a pinned session message stored earlier, for example one that arrived
            // before the GUI existed or in the previous scene.
            TryShowLastPinnedMessage();

            // Passes the Initializer's session id to the data center as the last step.
            _dataCenter.OnInitializerDone(_initializer.SessionId);
        }

        /// <summary>
        /// A ServerCommandTask returns here unless its error is PeaceEnded, and any other task type
        /// goes on. An UnderAttack error then reloads at once without a dialog. Every other error
        /// that gets this far, PeaceEnded included, shows the BatchError reload dialog.
        /// </summary>
        private static void OnProcessingTaskError(IProcessingTask task)
        {
            var serverTask = task as ServerCommandTask;
            if (serverTask != null && serverTask.Result.Error != ServerError.PeaceEnded)
            {
                return;
            }

            ComplexErrorCode res;

            if (task.Result.Error == ServerError.UnderAttack)
            {
                res = new ComplexErrorCode(GameErrorCode.UnderAttack, task.Result.Error);
                ReloadApp(res);
            }
            else
            {
                res = new ComplexErrorCode(GameErrorCode.BatchError, task.Result.Error);
                ReloadAppDialog(res);
            }
        }

        /// <summary>
        /// Set by ReloadAppDialog so that SendBatch sends nothing while the error dialog waits.
        /// ReloadApp clears it just before the scene load.
        /// </summary>
        private static bool _sendBatchDisabled;

        /// <summary>
        /// Switches at once, without a loading queue or loading screen. Only the base audio bundle
        /// loads in the background. Any battle manager is released before the state changes.
        /// </summary>
        public static void OpenGlobalMap()
        {
            MapItemBase.ClearSelection();

            StatisticSystem.LocationChangeEvent(false);

            UninitBattleManager();

            var task = new LoadAudioTask(EvtedorAudioBundleLoader.Bundle.AudioBase);
            task.Complete += _ =>
            {
                if (GameState.IsFight()) MusicSystem.Instance.PlayMusic(AudioLibrary.Music_base);
            };
            task.Start();

            GameState = GameState.GlobalMap;

            ClearViews();
            _globalMapView.SetEnabled(true);
            CameraManager.Instance.SetActiveCamera(CameraType.GlobalMap);
            // Only the first opening zooms out, passing float.MinValue as the lowest possible
            // zoom.
            if (_firstTimeGlobalMapOpen)
            {
                _firstTimeGlobalMapOpen = false;
                CameraManager.Instance.SetZoom(float.MinValue);
            }
            // The camera takes its fog from the global map view after that view is enabled.
            CameraManager.Instance.SetFogData(_globalMapView.FogData);
            GuiManagerTools.ShowGui(_guiManager, _dataCenter);

            _dataCenter.GlobalMapView.PlayEffects();
            LocationChangeEvent.ResetFpsMeter();
        }

        /// <summary>
        /// Disables all four map views so the caller can enable exactly one. The camera is reset
        /// only when the active camera is not the global map camera.
        /// </summary>
        private static void ClearViews()
        {
            _dataCenter.GlobalMapView.SetEnabled(false);
            _dataCenter.ClanGlobalMapView.SetEnabled(false);
            _dataCenter.NpcChainGlobalMapView.SetEnabled(false);
            _dataCenter.LocationView.SetEnabled(false);

            if (CameraManager.Instance.ActiveGameCamera != CameraManager.Instance.GetCamera(CameraType.GlobalMap)) CameraManager.Instance.ResetCamera();
        }

        /// <summary>
        /// Shows the loading screen at once, reusing one that is already open, while the clan info
        /// is fetched. It then goes on with the ClanDataBase overload, whose SwitchToMap reuses the
        /// same screen.
        /// </summary>
        public static void GoToCarrier(string clanId, Action callback = null)
        {
            _screenLoading = _guiManager.TryGet<ScreenLoading>() ?? _guiManager.ShowScreen<ScreenLoading>();

            _dataCenter.ClanManager.GetClanInfo(clanId, false, (ClanInfoManager.ClanInfo info) =>
            {
                GoToCarrier(info.clanData, callback);
            }
            );
        }

        /// <summary>
        /// On our own carrier already, the callback runs at once and nothing reloads. Otherwise it
        /// loads our clan's carrier.
        /// </summary>
        public static void GoToOurCarrier(Action callback = null)
        {
            if (GameState.IsOurCarrier())
            {
                if (callback != null) callback();
            }
            else
            {
                GoToCarrier(_sharedLogic.Clan, callback);
            }
        }

        /// <summary>
        /// GameState depends on whose carrier it is. Our clan's id gives OurCarrier. The enemy clan
        /// of our current war gives ClanWarCarrierPreview. Any other clan, or having no clan, gives
        /// PeaceCarrierPreview.
        /// </summary>
        public static void GoToCarrier(ClanDataBase clanData, Action callback = null)
        {
            _guiManager.CloseAllDialogs();

            // PreInit runs before GameState changes, so the back button type comes from the state
            // being left.
            ScreenClanPreviewViewModel.PreInit(clanData.id, null, backType: LocalScreenBackButton.GetFromGameState());

            _dataCenter.ClanGlobalMapView.Clear();

            if (_sharedLogic.Clan != null && clanData.id == _sharedLogic.Clan.id)
            {
                GameState = GameState.OurCarrier;
            }
            else if (_sharedLogic.Clan != null && _sharedLogic.Clan.war != null && _sharedLogic.Clan.war.enemyClanId == clanData.id)
            {
                GameState = GameState.ClanWarCarrierPreview;
            }
            else
            {
                GameState = GameState.PeaceCarrierPreview;
            }

            _globalMapView.ClearSelection(true);

            ResourceStorage.Instance.ClearCounters();

            // The callback waits on SwitchComplete, which ShowLocation raises after the carrier
            // map is shown.
            if (callback != null) AddOnSwitchCompleteCallback(callback);

            SwitchToMap(clanData, clanData.clanBaseLocation);
        }

        /// <summary>
        /// An empty chainEventId means the last opened chain event. The back button leads to the
        /// global map only when this is called from it, and home otherwise. This is read before the
        /// state changes.
        /// </summary>
        public static void OpenNpcChainGlobalMap(string chainEventId = "", Action cb = null)
        {
            ScreenNpcChain.SetBackType(GameState.IsGlobalMap() ? BackButtonType.GlobalMap : BackButtonType.Home);

            // Registered before the queue starts. ShowNpcChainGlobalMapAfterLoading raises
            // SwitchComplete, which runs the callback once.
            if(cb != null) AddOnSwitchCompleteCallback(cb);
            MapItemBase.ClearSelection();
            StatisticSystem.LocationChangeEvent(false);

            UninitBattleManager();

            _screenLoading = _guiManager.TryGet<ScreenLoading>() ?? _guiManager.ShowScreen<ScreenLoading>();
            _queue = new LoadingQueue(1, TaskQueueMode.Paralel, QueueType.WaitsForUpdate);
            var audioLoadTask = new LoadAudioTask(EvtedorAudioBundleLoader.Bundle.AudioBase);
            _queue.Add(audioLoadTask);

            var loadTask = new LoadNpcChainGlobalMapTask(string.IsNullOrEmpty(chainEventId) ? _dataCenter.NpcChainsModel.LastOpenedNpcChainEventId : chainEventId, _dataCenter.NpcChainGlobalMapView);
            _queue.Add(loadTask);

            // When both tasks finish, the chain map is shown and the SwitchComplete callbacks run.
            // Only after that is the queue reference dropped and the loading screen closed.
            _queue.Complete += _ =>
            {
                ShowNpcChainGlobalMapAfterLoading();

                _queue = null;
                if (_screenLoading != null)
                {
                    _guiManager.Close(_screenLoading);
                    _screenLoading = null;
                }
            };

            _screenLoading.SetProgressProvider(_queue);
            _queue.Start();
        }

        /// <summary>
        /// Runs only from the loading queue's Complete handler, once the chain map and audio are
        /// loaded.
        /// </summary>
        private static void ShowNpcChainGlobalMapAfterLoading()
        {
            GameState = GameState.NpcChainGlobalMap;

            ClearViews();

            _dataCenter.NpcChainGlobalMapView.SetEnabled(true);
            CameraManager.Instance.SetActiveCamera(CameraType.NpcChainGlobalMap);
            CameraManager.Instance.SetFogData(_dataCenter.NpcChainGlobalMapView.FogData);

            GuiManagerTools.ShowGui(_guiManager, _dataCenter);

            LocationChangeEvent.ResetFpsMeter();

            MusicSystem.Instance.PlayMusic(AudioLibrary.Music_base);

            // Raised with no visualizer. Callbacks added through AddOnSwitchCompleteCallback
            // remove themselves, so each fires once.
            if (SwitchComplete != null) SwitchComplete(null);
        }

        /// <summary>
        /// The back type is set from the current state first: our carrier leads back to the
        /// carrier, anything else home. Without a clan or an active war there is no clan map, so it
        /// returns home instead.
        /// </summary>
        public static void OpenClanGlobalMap()
        {
            ScreenWar.SetBackType(GameState == GameState.OurCarrier ? BackButtonType.Carrier : BackButtonType.Home);
            if (_sharedLogic.Clan == null || _sharedLogic.Clan.war == null)
            {
                ReturnHome();
                return;
            }
            MapItemBase.ClearSelection();

            StatisticSystem.LocationChangeEvent(false);

            UninitBattleManager();

            _screenLoading = _guiManager.TryGet<ScreenLoading>() ?? _guiManager.ShowScreen<ScreenLoading>();
            _queue = new LoadingQueue(1, TaskQueueMode.Paralel, QueueType.WaitsForUpdate);
            var audioLoadTask = new LoadAudioTask(EvtedorAudioBundleLoader.Bundle.AudioBase);
            _queue.Add(audioLoadTask);

            var loadTask = new LoadClanGlobalMapTask(_dataCenter.ClanGlobalMapView);
            _queue.Add(loadTask);

            _queue.Complete += _ =>
            {
                ShowClanGlobalMapAfterLoading();

                _queue = null;
                if (_screenLoading != null)
                {
                    _guiManager.Close(_screenLoading);
                    _screenLoading = null;
                }
            };

            _screenLoading.SetProgressProvider(_queue);
            _queue.Start();
        }

        /// <summary>
        /// Runs only from the loading queue's Complete handler. It enables the clan map, camera and
        /// chest effects, then shows the GUI.
        /// </summary>
        private static void ShowClanGlobalMapAfterLoading()
        {
            GameState = GameState.ClanGlobalMap;

            ClearViews();

            _dataCenter.ClanGlobalMapView.SetEnabled(true);
            CameraManager.Instance.SetActiveCamera(CameraType.ClanGlobalMap);
            _dataCenter.ClanGlobalMapView.PlayClanChestEffects();
            CameraManager.Instance.SetFogData(_dataCenter.ClanGlobalMapView.FogData);

            GuiManagerTools.ShowGui(_guiManager, _dataCenter);

            LocationChangeEvent.ResetFpsMeter();

            MusicSystem.Instance.PlayMusic(AudioLibrary.Music_base);

            if (SwitchComplete != null) SwitchComplete(null);
        }

        /// <summary>
        /// The shield is checked only when attacking this open cell removes our shield. The lookup
        /// expects an open cell for cellId.
        /// </summary>
        public static void StartCellBattle(string cellId, string mapId)
        {
            StartBattle(cellId, -1, null, null, mapId, _dataCenter.GlobalMapModel.GetOpenCell(cellId).AttackRemovesShield());
        }

        /// <summary>
        /// Revenge battles from a report always check the shield and pass -1 for no report in the
        /// other starters.
        /// </summary>
        public static void StartBattleReportBattle(int battleReportId, string mapId)
        {
            StartBattle(null, battleReportId, null, null, mapId, true);
        }

        /// <summary>
        /// Builds a ClanBattleManager directly instead of going through StartBattle, so no unit,
        /// shield or cost check runs. With both an enemy and a map given it attacks that clan
        /// member's map, otherwise the enemy carrier. The battle ends on the clan global map.
        /// </summary>
        public static void StartClanBattle(string enemyId, string mapId)
        {
            var battle = new ClanBattleManager(_sharedLogic, _guiManager, _dataCenter);
            _battleManager = battle;
            battle.BattleCanceled += UninitBattleManager;
            battle.BattleStarted += () => GameState = GameState.Fight;
            battle.End += OpenClanGlobalMap;
            if (!String.IsNullOrEmpty(enemyId) && !String.IsNullOrEmpty(mapId))
            {
                battle.InitClanMember(enemyId, mapId);
            }
            else
            {
                battle.InitEnemyCarrier();
            }
        }

        public static void StartClanWarFirstPeriodBattle(int districtId)
        {
            StartBattle(null, -1, districtId, null, null, false);
        }

        public static void StartNpcChainBattle(int _chainMapCellId, string mapId)
        {
            StartBattle(null, -1, null, _chainMapCellId, mapId, false);
        }

        public static void StartClanHeadhantingBattle(ClanBattleHHParams clanHhMapIndex)
        {
            StartBattle(null, battleReportId: -1, districtId: null, chainMapCellId: null, mapId: clanHhMapIndex.MapId, checkShield: false, clanHhBattleParams: clanHhMapIndex);
        }

        /// <summary>
        /// Checks run before DoStartBattle. An NPC chain battle throws if the event has not
        /// started, and shows an OK dialog if the chain's squads are empty. Other battles with
        /// empty main squads offer to go home to the first training ground. With checkShield and an
        /// active shield, a Yes answer calls this again with checkShield false. Headhunting battles
        /// then start directly, and all others pay the attack cost in bucks.
        /// </summary>
        private static void StartBattle(string cellId, int battleReportId, int? districtId, int? chainMapCellId, string mapId, bool checkShield, ClanBattleHHParams? clanHhBattleParams = null)
        {
            // Local notifications are planned before leaving. PlanNotifications acts only on our
            // primary map.
            PlanNotifications();

            _globalMapView.ClearSelection(false);

            // Squads are updated on our primary owned map before HasUnits reads them.
            if (_dataCenter.MapModel.IsPrimaryOwnedMap())
            {
                _sharedLogic.Commands.UpdateAllSquads();
            }

            if (chainMapCellId != null)
            {
                if (!_sharedLogic.Queries.NpcChain.IsEventStarted(_dataCenter.NpcChainsModel.LastOpenedNpcChainEventId))
                    throw new Exception("Can't battle before event started.");

                if(!HasUnitsInChain())
                {
                    var dialog = _guiManager.ShowDialog<SimpleDialog>();
                    dialog.InitOkDialog("battle_no_units_dialog_title", "npc_chain_battle_no_units_dialog_text", "ok_button", false);
                    return;
                }
            }
            else
            {
                if (!HasUnits())
                {
                    var dialog = _guiManager.ShowDialog<SimpleDialog>();
                    dialog.InitYesNoDialog("battle_no_units_dialog_title", "battle_no_units_dialog_text", "goto_button", "cancel_button");
                    dialog.OnYesCallback += () =>
                    {
                        Action focusOnBarrackAction = () =>
                        {
                            // The camera focuses on the first training ground found, and that item
                            // is selected.
                            var squads = _dataCenter.MapModel.GetMapItems<TrainingGroundModel>();
                            if (squads.Count > 0)
                            {
                                TrainingGroundModel squad = squads[0];
                                Vector3 lookPoint = _dataCenter.LocationView.LevelData.GetSlotPosition(squad.SlotId).position;
                                CameraManager.Instance.SetLookPoint(lookPoint);
                                _dataCenter.MapView.GetMapItemView(squad.ItemId).SetSelected();
                            }
                            else
                            {
                                Tracer.LogWarning("There is no training grounds! o_O !");
                            }
                        };
                        // ReturnHome(Action) hooks the focus action on SwitchComplete, so the
                        // camera moves only after the home location is shown.
                        ReturnHome(focusOnBarrackAction);
                    };
                    return;
                }
            }

            if (checkShield && _dataCenter.BuffModel.IsBuffOfTypeActive("shield"))
            {
                var dialog = _guiManager.ShowDialog<SimpleDialog>();
                dialog.InitYesNoDialog("dialog_attack_with_shield_title", "dialog_attack_with_shield_description", "start_battle", "stop_button");
                dialog.OnYesCallback += () =>
                {
                    // Calling again with checkShield false skips this dialog, but the unit checks
                    // run again.
                    StartBattle(cellId, battleReportId, districtId, chainMapCellId, mapId, false);
                };
            }
            else
            {
                if (clanHhBattleParams != null)
                {
                    // The headhunting path starts with spendReal true and no ResourceSpendTool
                    // step.
                    DoStartBattle(cellId, battleReportId, districtId, chainMapCellId, mapId, true, clanHhBattleParams);
                }
                else
                {
                    // The cost holds one entry. For example, an AttackCost of 100 gives a cost of
                    // 100 bucks.
                    var cost = PlayerResources.Create(new Dictionary<string, int> { { "bucks", _dataCenter.PlayerModel.AttackCost } });

                    ResourceSpendTool.Process(cost, _guiManager, _dataCenter.PlayerModel.GetResourcesCost, _dataCenter.PlayerModel.Resources,
                        (enough, builders) =>
                        {
                            // spendReal is the opposite of enough. It is false when
                            // ResourceSpendTool reports the player's resources suffice, and true
                            // when it reports they do not.
                            DoStartBattle(cellId, battleReportId, districtId, chainMapCellId, mapId, !enough);
                        },
                        () =>
                        {
                            // The second callback sets up the return from the market. From the
                            // global map, closing the market opens ScreenGlobal again. From a
                            // preview, it shows the LastScreenPreviewType screen again and reinits
                            // its view model. In other states no close handler is added.
                            _guiManager.TryGet<ScreenMarket>(screenMarket =>
                            {
                            if (GameState.IsGlobalMap())
                            {
                                screenMarket.CloseCallback += () =>
                                {
                                    _guiManager.ShowScreen<ScreenGlobal>().Init();
                                };
                            }
                            else if (GameState.IsPreview())
                            {
                                screenMarket.CloseCallback += () =>
                                {
                                    ((ScreenPreviewViewModel)_guiManager.Show(LastScreenPreviewType, null, DisplayMode.Screen, true).GetViewModel()).Reinit();
                                };
                            }
                            });
                        });
                }
            }
        }
      
        /// <summary>
        /// Creates the BattleManager and decides where the battle's End leads. A mine cell goes to
        /// the mine on victory and to the global map otherwise. Any other cell goes to the global
        /// map. A district goes to the clan map. An NPC chain cell returns to the chain map while
        /// its event exists. Everything else, such as report revenge or headhunting, goes home.
        /// Init runs last, after all handlers are attached.
        /// </summary>
        private static void DoStartBattle(string cellId, int battleReportId, int? districtId, int? chainMapCellId, string mapId, bool spendReal, ClanBattleHHParams? clanHhMapIndex = null)
        {
            // The location change event is sent before the duplicate check, so a refused second
            // start also records it.
            StatisticSystem.LocationChangeEvent(false);

            if (_battleManager != null)
            {
                Tracer.LogError("try to start second battle");
                return;
            }

            var battle = new BattleManager(_sharedLogic, _guiManager, _dataCenter);
            _battleManager = battle;
            // A battle error shows a dialog whose OK returns home. A null message falls back to
            // the "noService" key.
            battle.Error += (BattleManagerErrorArgs args) =>
            {
                var dialog = _guiManager.ShowDialog<SimpleDialog>();
                dialog.InitOkDialog("lockErrorCaption", args.ErrorMessage ?? "noService", "ok_button");
                dialog.OnOkCallback += ReturnHome;
            };
            battle.BattleCanceled += UninitBattleManager;
            // Views and camera switch to the location only when the manager reports the start, not
            // at Init. A cancel releases the manager instead.
            battle.BattleStarted += () =>
            {
                ClearViews();

                _dataCenter.LocationView.SetEnabled(true);
                CameraManager.Instance.SetActiveCamera(CameraType.LocalIsland);

                GameState = GameState.Fight;
            };
            battle.SwitchBattleComplete += OnSwitchBattleComplete;

            if (!String.IsNullOrEmpty(cellId))
            {
                if (_sharedLogic.Defs.globalMap.cells[cellId] is GlobalMapCellMineDef)
                {
                    battle.End += () =>
                    {
                            // The victory flag is read from the battle's static result when End
                            // fires, not when the battle starts.
                            if (evtedor.battle.State.instance.result.victory)
                            {
                                // Once the mine is shown, the player is offered to send back the
                                // last hero placed on that mine cell.
                                GoToMine(mapId, cellId, () =>
                                {
                                    CheckMineLastHeroPlaceData(cellId);
                                });
                            }
                            else
                            {
                                OpenGlobalMap();
                            }
                    };
                }
                else
                {
                    battle.End += OpenGlobalMap;
                }
            }
            else if (districtId != null)
            {
                battle.End += OpenClanGlobalMap;
            }
            else if (chainMapCellId != null)
            {
                battle.End += () =>
                {
                    if (_dataCenter.NpcChainsModel.ChainData.ContainsKey(_dataCenter.NpcChainsModel.LastOpenedNpcChainEventId))
                    {
                        OpenNpcChainGlobalMap();
                    }
                    else
                    {
                        // event was cancelled during battle
                        ReturnHome();
                    }
                };
            }
            else
            {
                battle.End += ReturnHome;
            }

            battle.Init(cellId, battleReportId, districtId, chainMapCellId, mapId, spendReal, clanHhMapIndex);
        }

        /// <summary>
        /// The offer appears only when a last placement is stored and that hero is ours, alive and
        /// free. On Yes, it searches for the nearest free size-1 rect around the stored
        /// coordinates. A failed search is logged, and PlaceHero is then sent with the position the
        /// search wrote out.
        /// </summary>
        private static void CheckMineLastHeroPlaceData(string cellId)
        {
            var lastHeroPlaceData = _sharedLogic.Data.self.globalMap.openCells[cellId].lastHeroPlaceData;
            if (lastHeroPlaceData != null)
            {
                var hero = _dataCenter.HeroesModel.GetOwnHero(lastHeroPlaceData.heroId);
                if (hero != null && !hero.Dead)
                {
                    var action = _dataCenter.HeroesModel.GetHeroAction(lastHeroPlaceData.heroId);
                    if (action.Type == HeroActionType.Free)
                    {
                        var dialog = _guiManager.ShowDialog<SimpleDialog>();
                        dialog.InitYesNoDialog("return_sicario_title", Locale.TryGet("return_sicario_description", Locale.TryGet(hero.Def.name)), "yes_button", "no_button");
                        dialog.OnYesCallback += () =>
                        {
                            Vector2 position;
                            bool found = _dataCenter.MapModel.TryGetNearestFreeRect(new Vector2(lastHeroPlaceData.coords.x, lastHeroPlaceData.coords.y), 1, out position);
                            if (!found)
                            {
                                Tracer.LogWarning("No free space to position hero");
                            }
                            _sharedLogic.Commands.PlaceHero(lastHeroPlaceData.heroId, (int)position.x, (int)position.y);
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Raised with null by ShowLocation and the clan and NPC-chain map switches, and with the
        /// visualizer when a battle switch completes. Callers add handlers through
        /// AddOnSwitchCompleteCallback.
        /// </summary>
        public static event Action<BattleVisualizer> SwitchComplete;

        private static void OnSwitchBattleComplete(BattleVisualizer battleVisualizer)
        {
            // After raising, every subscriber is dropped, so anything still listening is cleared
            // at each battle switch.
            if (SwitchComplete != null) SwitchComplete(battleVisualizer);
            SwitchComplete = null;
        }

        /// <summary>
        /// Returns true at the first non-empty squad. An empty squad collection gives false.
        /// </summary>
        private static bool HasUnits()
        {
            var squads = _dataCenter.SquadsModel.Squads;
            foreach (var squad in squads)
            {
                if (!squad.Value.IsEmpty()) return true;
            }
            return false;
        }
        /// <summary>
        /// Same test as HasUnits, but on the squads of the last opened NPC chain's slot model.
        /// </summary>
        private static bool HasUnitsInChain()
        {
            var squads = _dataCenter.NpcChainsModel.GetLastOpenedNpcChainSlotSquadModel().Squads;
            foreach (var squad in squads)
            {
                if (!squad.Value.IsEmpty()) return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing without a battle manager. It is the BattleCanceled handler and runs before
        /// every navigation.
        /// </summary>
        private static void UninitBattleManager()
        {
            if (_battleManager != null)
            {
                _battleManager.Uninit();
                _battleManager = null;
            }
        }

        /// <summary>
        /// The return target is chosen from the state before it becomes Fight. Our carrier returns
        /// there, and the clan global map returns there. A previous enemy's map or carrier is used
        /// when both ids are given and the enemy is not us. Otherwise it goes home with the replay
        /// flag. fromLocation only picks the label of the exit button.
        /// </summary>
        public static void WatchReplay(BattleReport report, IReplayDataProvider replayData,
            string prevMapId = null, string prevEnemyId = null, bool prevMapIsCarrier = false)
        {
            bool fromLocation = GameState.IsLocation();
            StatisticSystem.LocationChangeEvent(false);

            // Notifications are planned while still on the current map, before the replay takes
            // over the location view.
            PlanNotifications();

            ClearViews();
            _dataCenter.LocationView.SetEnabled(true);
            CameraManager.Instance.SetActiveCamera(CameraType.LocalIsland);

            Action cb = () =>
            {
                ReturnHome(true);
            };
            if (GameState.IsOurCarrier())
            {
                // GameState is Fight by the time this runs, so GoToOurCarrier reloads our carrier
                // instead of calling back at once.
                cb = () => { GoToOurCarrier(); };
            }
            else if (GameState.IsClanGlobalMap())
            {
                cb = OpenClanGlobalMap;
            }
            else if (!String.IsNullOrEmpty(prevMapId) && !String.IsNullOrEmpty(prevEnemyId)
                && prevEnemyId != _sharedLogic.Data.self.userId)
            {
                if (!prevMapIsCarrier)
                {
                    cb = () => { MapClanPreview(prevEnemyId, prevMapId); };
                }
                else
                {
                    // Reads our war's enemy clan when the replay ends, not when it starts.
                    cb = () => { GoToCarrier(_sharedLogic.Clan.war.enemyClanId); };
                }
            }

            GameState = GameState.Fight;
            var battle = new ReplayManager(_guiManager, _dataCenter, _sharedLogic);
            _battleManager = battle;
            // The closure keeps the chosen target until the replay's End fires.
            _battleManager.End += () => OnReplayFinished(cb);
            battle.Init(replayData, Locale.TryGet(fromLocation ? "go_home" : "back_button"), report.aggressorName);
        }

        /// <summary>
        /// On our primary owned map, the map view is re-initialised with item-state damage and the
        /// map model reinit before the callback runs.
        /// </summary>
        private static void OnReplayFinished(Action cb)
        {
            _battleManager.Uninit();
            if (_sharedLogic.Queries.IsPrimaryOwnedMap())
            {
                _dataCenter.MapView.Init(false, DamageSource.ItemState);
                _dataCenter.MapModel.Reinit();
            }
            cb();
        }

        public static void ReturnHome()
        {
            ReturnHome(false);
        }

        /// <summary>
        /// A null callback just returns home, the same as the parameterless overload.
        /// </summary>
        public static void ReturnHome(Action cb)
        {
            if (cb != null) AddOnSwitchCompleteCallback(cb);
            ReturnHome(false);
        }

        /// <summary>
        /// From the global or NPC chain map, when the loaded map data is already our primary map,
        /// the location is shown again without loading. Otherwise the home map, id "-1", loads
        /// through SwitchToMap and ends in the Location state.
        /// </summary>
        private static void ReturnHome(bool fromReplay)
        {
            StatisticSystem.LocationChangeEvent(fromReplay);

            UninitBattleManager();

            // isMap is read before GameState becomes LocationLoading, which would hide where the
            // call came from.
            bool isMap = GameState.IsGlobalMap() || GameState.IsNpcChainGlobalMap();
            GameState = GameState.LocationLoading;
            _globalMapView.ClearSelection(true);

            if (isMap && _sharedLogic.Queries.IsPrimaryOwnedMap())
            {
                ShowLocation(GameState.Location);
            }
            else
            {
                SwitchToMap("-1", null, GameState.Location);
            }
        }

        /// <summary>
        /// The wrapper removes itself before calling cb. So cb fires once even when SwitchComplete
        /// is raised again, and cb may add new callbacks for a later switch.
        /// </summary>
        private static void AddOnSwitchCompleteCallback(Action cb)
        {
            Action<BattleVisualizer> onSwitchComplete = null;

            onSwitchComplete = _ =>
            {
                SwitchComplete -= onSwitchComplete;

                cb();
            };

            SwitchComplete += onSwitchComplete;
        }

        /// <summary>
        /// Callbacks run in subscription order: the caller's cb first, then ApplyMineCapture.
        /// GameState stays OurMineLoading until ShowLocation sets OurMine.
        /// </summary>
        public static void GoToMine(string mineMapId, string cellId, Action cb = null)
        {
            StatisticSystem.LocationChangeEvent(false);

            UninitBattleManager();

            GameState = GameState.OurMineLoading;
            _globalMapView.ClearSelection(true);

            if (cb != null) AddOnSwitchCompleteCallback(cb);
            AddOnSwitchCompleteCallback(_dataCenter.MapModel.ApplyMineCapture);
            SwitchToMap(mineMapId, cellId, GameState.OurMine);
        }

        /// <summary>
        /// The carrier queue first sends the pending batch, then loads audio, switches to the clan
        /// map, loads the clan market and loads the map item views. Our clan's base uses ItemState
        /// damage, our war enemy's uses EnemyClanBase, and any other uses None.
        /// </summary>
        private static void SwitchToMap(ClanDataBase clanData, string location)
        {
            PlanNotifications();

            _screenLoading = _guiManager.TryGet<ScreenLoading>() ?? _guiManager.ShowScreen<ScreenLoading>();
            _queue = new LoadingQueue(1, TaskQueueMode.Paralel, QueueType.WaitsForUpdate);
            var sendTask = new SendBatchLoadingTask(_sharedLogic);
            _queue.Add(sendTask);
            var audioLoadTask = new LoadAudioTask(EvtedorAudioBundleLoader.Bundle.AudioBase);
            _queue.Add(audioLoadTask);

            bool isOurClan = clanData.id == _sharedLogic.Data.self.clanId;
            bool isEnemyClan = _sharedLogic.Clan != null && _sharedLogic.Clan.war != null
                && _sharedLogic.Clan.war.enemyClanId == clanData.id;

            DamageSource src = DamageSource.None;
            if (isOurClan) src = DamageSource.ItemState;
            else if (isEnemyClan) src = DamageSource.EnemyClanBase;
            var switchTask = new SwitchToClanMapTask(_dataCenter, clanData, location, !isOurClan, src);
            _queue.Add(switchTask);

            var loadMarketTask = new LoadClanMarketTask();
            _queue.Add(loadMarketTask);

            var loadViewTask = new LoadMapItemViewsTask(_dataCenter);
            _queue.Add(loadViewTask);

            // ShowLocation gets no state, so GameState keeps the value GoToCarrier set.
            _queue.Complete += _ =>
            {
                _queue = null;
                ShowLocation(null, clanData);
            };

            _screenLoading.SetProgressProvider(_queue);
            // For our own clan, the queue starts only after fresh clan info arrives and
            // TryResetClanDonateResourcesLimit calls back. Until then the loading screen shows the
            // queue without progress.
            if (isOurClan)
            {
                _dataCenter.ClanManager.GetClanInfo(clanData.id, true, (ClanInfoManager.ClanInfo c) =>
                {
                    _sharedLogic.Commands.TryResetClanDonateResourcesLimit(
                        () => { _queue.Start(); }
                    );
                }
                );
            }
            else
            {
                _queue.Start();
            }
        }

        /// <summary>
        /// A lighter queue with no batch send and no market. ShowLocation then sets the given
        /// state.
        /// </summary>
        private static void SwitchToMap(string mapId, string cellId, GameState state)
        {
            PlanNotifications();

            _screenLoading = _guiManager.TryGet<ScreenLoading>() ?? _guiManager.ShowScreen<ScreenLoading>();
            _queue = new LoadingQueue(1, TaskQueueMode.Paralel, QueueType.WaitsForUpdate);
            var audioLoadTask = new LoadAudioTask(EvtedorAudioBundleLoader.Bundle.AudioBase);
            _queue.Add(audioLoadTask);

            var switchTask = new SwitchToMapTask(_dataCenter, _sharedLogic, mapId, cellId, null, null, false, DamageSource.ItemState);
            _queue.Add(switchTask);

            var loadViewTask = new LoadMapItemViewsTask(_dataCenter);
            _queue.Add(loadViewTask);

            _queue.Complete += _ =>
            {
                _queue = null;
                ShowLocation(state, null);
            };

            _screenLoading.SetProgressProvider(_queue);
            _queue.Start();
        }

        /// <summary>
        /// Shared end of every location switch. A null state keeps the current GameState. The
        /// loading screen closes and a pending battle result is applied before SwitchComplete runs.
        /// </summary>
        private static void ShowLocation(GameState? state = null, ClanDataBase clanData = null)
        {
            if (state != null) GameState = (GameState)state;

            ClearViews();
            _dataCenter.LocationView.SetEnabled(true);
            CameraManager.Instance.SetActiveCamera(CameraType.LocalIsland);
            _dataCenter.LocationView.Initialize();

            GuiManagerTools.ShowGui(_guiManager, _dataCenter, clanData);
            if (_screenLoading != null)
            {
                _guiManager.Close(_screenLoading);
                _screenLoading = null;
            }

            MusicSystem.Instance.PlayMusic(AudioLibrary.Music_base);
            // A battle result still pending is applied once the location is visible.
            _sharedLogic.Commands.TryApplyBattleResult();

            if (SwitchComplete != null) SwitchComplete(null);

            LocationChangeEvent.ResetFpsMeter();
        }

        /// <summary>
        /// Asks the server about the other user's version before their map is shown, with a
        /// blocking overlay during the request. Only status "ok" continues. Any other status is
        /// logged and used as the locale key of the dialog body, and Yes opens the returned link.
        /// </summary>
        private static void PreviewCheck(string userId, Action cb)
        {
            var request = new CheckVersionRequest(userId);
            GuiManagerTools.ShowTaskBlockingOverlay(_guiManager, request);
            request.Complete += completedRequest =>
            {
                var res = JsonFx.Json.JsonReader.Deserialize<CheckVersionResult>(completedRequest.ResponseBody);
                if (res.Status == "ok")
                {
                    cb();
                }
                else
                {
                    var txt = res.Status;
                    Tracer.Log("Check version error : " + txt);
                    var dialog = _guiManager.ShowDialog<SimpleDialog>();
                    dialog.InitYesNoDialog(Locale.TryGet("version_conflict"), Locale.TryGet(txt), Locale.TryGet("update_game_button"), Locale.TryGet("cancel_button"));
                    dialog.OnYesCallback += () => Application.OpenURL(res.Link);
                }
            };
            request.Start();
        }

        /// <summary>
        /// An unknown cell, or a cell with no PlayerId that is counted as ours, skips the version
        /// check. A cell held by another player checks that player's version first.
        /// </summary>
        public static void MapCellPreview(string cellId, string mapId)
        {
            bool isOurCell = false;
            string enemyId = null;

            if (!String.IsNullOrEmpty(cellId))
            {
                var item = _dataCenter.GlobalMapModel.GetOpenCell(cellId);
                if (item != null)
                {
                    if (item.PlayerId != null) enemyId = item.PlayerId;
                    else isOurCell = true;
                }
            }

            Action switchPreview = () =>
            {
                // GameState is set inside the action, so it changes only after the check passes.
                GameState = GameState.MapPreview;

                MapPreview(new SwitchToMapTask(_dataCenter, _sharedLogic, mapId, cellId, null), () =>
                {
                    _guiManager.ShowScreen<ScreenCellPreview>().ViewModel.Init(cellId, mapId);
                });
            };
            if (isOurCell || enemyId == null)
            {
                switchPreview();
            }
            else
            {
                PreviewCheck(enemyId, switchPreview);
            }
        }

        /// <summary>
        /// Throws for a report id not found in our reports. A report without an aggressor id skips
        /// the version check.
        /// </summary>
        public static void MapBattleReportPreview(int battleReportId, string id)
        {
            BattleReport report = null;
            if (!_sharedLogic.Data.self.battleReports.TryGetValue(battleReportId, out report))
            {
                throw new Exception("No battleReport with id = " + battleReportId + " to switch to");
            }
            Action switchPreview = () =>
            {
                GameState = GameState.MapPreview;

                MapPreview(new SwitchToMapTask(_dataCenter, _sharedLogic, id, null, null, battleReportId), () =>
                {
                    ScreenRevengePreview previewScreen = _guiManager.ShowScreen<ScreenRevengePreview>();
                    previewScreen.ViewModel.Init(battleReportId, id);
                });
            };
            if (String.IsNullOrEmpty(report.aggressorId))
            {
                switchPreview();
            }
            else
            {
                PreviewCheck(report.aggressorId, switchPreview);
            }
        }

        /// <summary>
        /// The district's pending current map is read at once, and the back type is taken before
        /// GameState becomes MapPreview. Stats use the default modifier and no damage source.
        /// </summary>
        public static void ClanWarFirstPeriodMapPreview(int districtId)
        {
            var backButonType = LocalScreenBackButton.GetFromGameState();

            var map = _sharedLogic.Data.self.clanWarFirstPeriod.districts[districtId].state.pending.currentMap;
            GameState = GameState.MapPreview;

            MapPreview(new SwitchToClanWarFirstPeriodMapTask(_dataCenter, _sharedLogic, map.mapId, map.location, MapItemStatModifier.Default, DamageSource.None), 
                () =>
                {
                    _guiManager.ShowScreen<ScreenClanWarFirstPeriodPreview>().ViewModel.Init(districtId, backButonType);
                });
        }

        /// <summary>
        /// Takes the chain cell's map id and location, the chain's stat modifier and the NpcChain
        /// damage source. The chain screen's squad container is cleared before loading.
        /// </summary>
        public static void NpcChainEnemyMapPreview(int chainMapCellId)
        {
            var backButonType = LocalScreenBackButton.GetFromGameState();

            var mapId = _dataCenter.NpcChainsModel.GetChainCellMapId(chainMapCellId);
            var location = _dataCenter.NpcChainsModel.GetChainCellLocation(chainMapCellId);

            GameState = GameState.MapPreview;
            _guiManager.TryGet<ScreenNpcChain>(screen => screen.ClearSquadsContainer());

            MapPreview(new SwitchToClanWarFirstPeriodMapTask(_dataCenter, _sharedLogic, mapId, location, _dataCenter.NpcChainsModel.GetMapItemStatModifier(), DamageSource.NpcChain),
                () =>
                {
                    _guiManager.ShowScreen<ScreenNpcChainCellPreview>().ViewModel.Init(chainMapCellId, backButonType);
                });
        }

        /// <summary>
        /// Uses the same loader as the district preview, with default stats and no damage source.
        /// Only the map index goes to the preview screen.
        /// </summary>
        public static void ClanHeadhuntingMapPreview(string mapId, int mapIndex, string location)
        {
            GameState = GameState.MapPreview;
            MapPreview(new SwitchToClanWarFirstPeriodMapTask(_dataCenter, _sharedLogic, mapId, location, MapItemStatModifier.Default, DamageSource.None),
                () =>
                {
                    _guiManager.ShowScreen<ScreenClanHeadhantingPreview>().ViewModel.Init(mapIndex);
                }
            );
        }

        /// <summary>
        /// The location is the value of the first entry in the cell's location definition. The cell
        /// is loaded with InformersBase damage.
        /// </summary>
        public static void InformersBasePreview(string cellId, string mapId)
        {
            var location = _sharedLogic.Defs.globalMap.cells[cellId].location.First().Value;

            GameState = GameState.MapPreview;
            MapPreview(new SwitchToMapTask(_dataCenter, _sharedLogic, mapId, cellId, location, null, true, DamageSource.InformersBase), 
                () => {
                _guiManager.ShowScreen<ScreenCellPreview>().ViewModel.Init(cellId, mapId);
            });
        }

        /// <summary>
        /// Without a user id, the version check is skipped. The back type is read inside the
        /// action, before the state changes.
        /// </summary>
        public static void MapVisitPreview(string mapId, string userId = null)
        {
            Action switchPreview = () =>
            {
                var backButonType = LocalScreenBackButton.GetFromGameState();

                GameState = GameState.MapPreview;

                MapPreview(new SwitchToMapTask(_dataCenter, _sharedLogic, mapId, null, null), () =>
                {
                    _guiManager.ShowScreen<ScreenForeignPreview>().ViewModel.Init(mapId, backButonType);
                });
            };
            if (String.IsNullOrEmpty(userId))
            {
                switchPreview();
            }
            else
            {
                PreviewCheck(userId, switchPreview);
            }
        }

        /// <summary>
        /// Loads the current map again with the skin's location id. ScreenMain is closed before the
        /// skin preview screen opens.
        /// </summary>
        public static void BaseSkinPreview(string baseSkinId)
        {
            var backButonType = LocalScreenBackButton.GetFromGameState();

            GameState = GameState.MapPreview;
            MapPreview(new SwitchToMapTask(
                _dataCenter, _sharedLogic, _sharedLogic.Data.map.id, null,
                _sharedLogic.Defs.baseSkins[baseSkinId].locationId), () =>
            {
                var screen = _guiManager.TryGet<ScreenMain>();
                if (screen != null) screen.Close();
                _guiManager.ShowScreen<ScreenBaseSkinPreview>().ViewModel.Init(baseSkinId, backButonType);
            }
            );
        }

        /// <summary>
        /// Always checks the enemy's version. No completion callback is passed, so after loading
        /// only the GUI from ShowGui appears, with ScreenClanPreviewViewModel pre-initialised for
        /// this map and enemy.
        /// </summary>
        public static void MapClanPreview(string enemyId, string mapId)
        {
            PreviewCheck(enemyId, () =>
            {
                GameState = GameState.ClanWarPlayerBasePreview;
                ScreenClanPreviewViewModel.PreInit(mapId, enemyId, backType: BackButtonType.ClanWar);
                MapPreview(new SwitchToMapTask(_dataCenter, _sharedLogic, mapId, null, null), null);
            });
        }

        /// <summary>
        /// Shared by all previews. It always opens a new ScreenLoading instead of reusing one. The
        /// location view and camera are enabled before loading starts. The loading screen closes
        /// only after the callback has shown the preview screen.
        /// </summary>
        private static void MapPreview(ILoadingTask switchTask, Action queueCompleteCallback)
        {
            StatisticSystem.LocationChangeEvent(false);

            PlanNotifications();

            // Squads are updated only while still on our primary owned map, before it is replaced
            // by the previewed one.
            if (_dataCenter.MapModel.IsPrimaryOwnedMap())
            {
                _sharedLogic.Commands.UpdateAllSquads();
            }

            ClearViews();
            _dataCenter.LocationView.SetEnabled(true);
            CameraManager.Instance.SetActiveCamera(CameraType.LocalIsland);

            _screenLoading = _guiManager.ShowScreen<ScreenLoading>();
            _queue = new LoadingQueue(1, TaskQueueMode.Paralel, QueueType.WaitsForUpdate);
            _queue.Add(switchTask);

            var loadViewTask = new LoadMapItemViewsTask(_dataCenter);
            _queue.Add(loadViewTask);

            _queue.Complete += _ =>
            {
                _queue = null;
                GuiManagerTools.ShowGui(_guiManager, _dataCenter);

                if (queueCompleteCallback != null) queueCompleteCallback();

                _guiManager.Close(_screenLoading);
                LocationChangeEvent.ResetFpsMeter();
            };

            _screenLoading.SetProgressProvider(_queue);
            _queue.Start();
        }

        public static void Resume()
        {
            MusicSystem.Instance.Resume();
        }

        /// <summary>
        /// The network type defaults to "Unknown" and is replaced only when the Initializer and its
        /// device info exist. The loader error code goes into both the log and the error code.
        /// </summary>
        public static void OnBundleLoadingError(Bundle bundle)
        {
            string networkType = "Unknown";
            if (_initializer != null && _initializer.DeviceInfo != null)
                networkType = _initializer.DeviceInfo.GetNetworkType();

            Tracer.LogError("Bundle loading error : " + bundle.Name + ". " + (Elravan.Network.LoaderErrorCode)bundle.ErrorCode + ". NetworkType = " + networkType);
            ReloadAppDialog(new ComplexErrorCode(GameErrorCode.BundleLoadError, (Elravan.Network.LoaderErrorCode)bundle.ErrorCode));
        }

        /// <summary>
        /// Uses the generic error title key.
        /// </summary>
        public static SimpleDialog ReloadAppDialog(ComplexErrorCode errorCode, bool withSendLog = false)
        {
            return ReloadAppDialog(errorCode, "error_title", withSendLog);
        }

        private static bool _levelReloading;

        /// <summary>
        /// Freezes the game before asking: it blocks batch sending, pauses both tick sources, and
        /// stops auto-sending and the init queue. With a GUI manager, it builds an OK dialog lifted
        /// onto TopCanvas above everything else and returns it, and closing the dialog reloads with
        /// the same code. Without one, it logs and returns null, and nothing reloads.
        /// </summary>
        public static SimpleDialog ReloadAppDialog(ComplexErrorCode errorCode, string title, bool withSendLog = false)
        {
            Tracer.Log("Error occured. Error code : " + errorCode.ErrorCode);
            _sendBatchDisabled = true;

            if (_sharedLogic != null)
            {
                _sharedLogic.GlobalTicks.Pause();
                _sharedLogic.MapTicks.Pause();
            }

            if (_processingQueue != null)
            {
                _processingQueue.DisableAutoSending();
            }

            if (_initializer != null)
            {
                _initializer.StopQueue();
            }


            if (_guiManager != null)
            {
                // ReloadAppRequest fires here as well as in ReloadApp, and clearing it keeps it
                // from firing twice.
                if (ReloadAppRequest != null)
                {
                    ReloadAppRequest();
                    ReloadAppRequest = null;
                }

                var dlg = _guiManager.ShowDialog<SimpleDialog>();
                dlg.IsModal = false;//модальное окно почему то рисуется под канвасом. из-за этого мы не могли кликнуть по кнопке

                //всем НПЦ скрываем игоноры, что бы они не рисовались поверх
                var npcList = NpcCanvas.GetActiveInstances();
                foreach (var npc in npcList) npc.CanvasObject.gameObject.SetActive(false);

                //скрываем камеры ниже по слоям, так как они рисуются поверх канваса

                //может случиться так, что камер вообще нет, вроде лайт мод
                Camera uiCam = null;
                if (CameraManager.Instance != null)
                {
                    uiCam = CameraManager.Instance.UiCamera;
                }
                else
                {
                    uiCam = Camera.allCameras.FirstOrDefault(cam => cam.name == "UiCamera");
                }

                // Every camera drawn after the UI camera, meaning one with a higher depth, is
                // disabled. Without a UI camera none is touched.
                if (uiCam != null)
                {
                    foreach (var cam in Camera.allCameras)
                    {
                        if (cam.depth > uiCam.depth) cam.enabled = false;
                    }
                }

                //оставляем только событие
                foreach (Transform t in TopCanvas.Instance.transform)
                    t.gameObject.SetActive(false);

                //перемещаем текущую модалку и серую подложку

                Modal modal = null;
                // The dialog's siblings are searched from the last to the first, and the first one
                // with a Modal component is moved along with the dialog.
                for (int i = dlg.transform.parent.childCount - 1; i >= 0; i--)
                {
                    modal = dlg.transform.parent.GetChild(i).gameObject.GetComponent<Modal>();
                    if (modal != null) break;
                }

                if (modal != null) modal.transform.SetParent(TopCanvas.Instance.transform.transform, false);

                //перемещаем диалог
                dlg.transform.SetParent(TopCanvas.Instance.transform.transform, false);

                // On a timeout, the session end event records the session length in whole seconds.
                // For example, 95.7 s since the session start gives 95.
                if (errorCode.GameErrorCode == GameErrorCode.GameTimeout)
                {
                    var sessionEndEvent = StatisticSystem.CreateEvent<SessionEndEvent>(false);
                    if (sessionEndEvent != null)
                    {
                        sessionEndEvent.SessionDuration = (int)(DateTime.UtcNow - StatisticSystem.SessionStarTime).TotalSeconds;
                        sessionEndEvent.EndCode = "timeout";
                        StatisticSystem.SetSessionData(sessionEndEvent);
                        StatisticSystem.SendEvent(sessionEndEvent);
                    }
                }

                // For a server batch error, the state serialized before the last batch was applied
                // is traced, provided shared logic exists.
                if(errorCode.ServerErrorCode == ServerError.BatchError)
                {
                    if(_sharedLogic != null)
                    {
                        Tracer.Log("SerializedState:: " + _serializedStateLogBeforeApplyLastBatchChanges ?? string.Empty);
                    }
                }

                // The message key's locale text is a format string, and errorCode.ErrorCode fills
                // its {0}.
                dlg.InitOkDialog(Locale.TryGet(title), string.Format(Locale.TryGet(errorCode.Message), errorCode.ErrorCode), Locale.TryGet("ok_button"), withSendLog);
                dlg.OnCloseCallback += () =>
                {
                    dlg.DisableAnimation();
                    ReloadApp(errorCode);
                };

                // The blocking overlay is hidden, so the dialog can take input.
                BlockingOverlay.Hide(_guiManager, true);
                return dlg;
            }
            else
            {
                //такого быть не должно но на всякий случай
                Tracer.LogError("cant create dialog. gui manager doesnot exists");
            }

            return null;
        }

        /// <summary>
        /// Filled by SaveSerializedStateLogBeforeApplyLastBatchChanges and read only when a batch
        /// error dialog is shown.
        /// </summary>
        private static string _serializedStateLogBeforeApplyLastBatchChanges = null;
        public static void SaveSerializedStateLogBeforeApplyLastBatchChanges(ISharedLogic logic)
        {
            _serializedStateLogBeforeApplyLastBatchChanges = logic.Queries.GetSerializedState();
        }

        /// <summary>
        /// Turns the code into the reason text "Error &lt;game code&gt;. Code: &lt;code&gt;" used
        /// for logging and the reload event.
        /// </summary>
        public static void ReloadApp(ComplexErrorCode errorCode)
        {
            ReloadApp(string.Format("Error {0}. Code: {1}", errorCode.GameErrorCode, errorCode.ErrorCode));
        }

        /// <summary>
        /// Full teardown, guarded by _levelReloading, so a second call before the new scene clears
        /// the flag only logs. It sends a reload event, then detaches and disposes the listener,
        /// resources, queues, watcher, Initializer, ticks, social, battle, logger, locale and
        /// statistics, and reloads the active scene by build index.
        /// </summary>
        public static void ReloadApp(string reason)
        {
            MapItemBase.ClearSelection();

            if (_levelReloading)
            {
                Tracer.LogWarning("ReloadApp was called twice in a row with reason " + reason);
                return;
            }

            var reloadEvent = StatisticSystem.CreateEvent<GameReloadEvent>();
            if(reloadEvent != null)
            {
                reloadEvent.ReasonType = reason;
                StatisticSystem.SendEvent(reloadEvent);
            }

            // Set before GameStateChanged is cleared, so its current listeners still receive None.
            GameState = GameState.None;

            Tracer.Log("ReloadApp, reason " + reason);

            // A reload asked for without the error dialog (a relink, a language change) also ends
            // what listens for it: a running tutorial stage unlocks the buttons it locked.
            if (ReloadAppRequest != null)
            {
                ReloadAppRequest();
                ReloadAppRequest = null;
            }

            UncaughtExceptionManager.PausedBeforeExit = true;

            ClearProcessingListener();

            //делаем отписку в самом начале
            if (ResourceStorage.Instance != null)
            {
                ResourceStorage.Instance.BundleLoadError -= OnBundleLoadingError;
                ResourceStorage.Instance.Uninit();
            }

            // A loading queue that is still running is stopped at once, and the field is cleared
            // either way.
            if(_queue != null)
            {
                _queue.StopImmediately();
            }
            _queue = null;
            
            if (_processingQueue != null)
            {
                _processingQueue.ProcessingTaskError -= OnProcessingTaskError;
                _processingQueue.BatchTaskComplete -= UseNotifications;
                _processingQueue.Dispose();
                _processingQueue = null;
            }

            if (_processingQueueWatcher != null)
            {
                _processingQueueWatcher.Uninit();
                _processingQueueWatcher = null;
            }

            if (_initializer != null)
            {
                _initializer.Done -= OnInitializerDone;
                _initializer.Error -= OnInitializerError;
                _initializer.ProcessingQueueInited -= OnProcessingInited;
                _initializer.Uninit();
                _initializer = null;
            }

            if (_sharedLogic != null)
            {
                if (_sharedLogic.GlobalTicks != null)
                {
                    _sharedLogic.GlobalTicks.Clear();
                }
                if (_sharedLogic.MapTicks != null)
                {
                    _sharedLogic.MapTicks.Clear();
                }
            }

            SocialManager.Instance.Uninit();
            UninitBattleManager();

            if (_logger != null)
            {
                // The logger instance stays in _logger, and InitLogger in the next scene starts a
                // new session on it.
                _logger.Dispose();
            }

            HttpRequest.SetCommonHandler(null);

            // The loading screen stays up across the scene load. This line needs _guiManager to be
            // non-null.
            _guiManager.ShowScreen<ScreenLoading>();
            Locale.Uninit();

            UncaughtExceptionManager.Uninit();
            StatisticSystem.Uninit();

            EvtedorAudioBundleLoader.Instance.Reset();

            // Clearing the event drops every subscriber, so listeners in the next scene must
            // subscribe again.
            GameStateChanged = null;

            // Set just before LoadScene. InitGame clears it in the new scene.
            _levelReloading = true;
            _sendBatchDisabled = false;
            BlockingOverlay.Uninit();
            UiLockController.Uninit();
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }


        /// <summary>
        /// Runs after each completed batch. It expects an array of dictionaries under
        /// "notifications" and ignores any other shape. Each entry's type picks a pinned message
        /// key, a time of 0 shows nothing, and unknown types are logged as errors.
        /// </summary>
        public static void UseNotifications(IProcessingTask task)
        {
            if (task.Response != null)
            {
                if (task.Response.ContainsKey("notifications"))
                {
                    var notifications = task.Response["notifications"] as Dictionary<string, object>[];
                    if (notifications == null)
                    {
                        return;
                    }

                    foreach (var notification in notifications)
                    {
                        var type = (string)notification["type"];
                        var data = notification["data"] as Dictionary<string, object>;
                        switch (type)
                        {
                            case "sessionSafeTill":
                                // The time must be boxed as a long. DisplayPinnedMessage treats it
                                // as an absolute moment compared with TimeProvider.GetTime().
                                var safeTill = (long)data["time"];
                                if (safeTill != 0)
                                {
                                    DisplayPinnedMessage("session_safe_till", safeTill);
                                }
                                break;

                            case "sessionUnsafeTill":
                                var unsafeTill = (long)data["time"];
                                if (unsafeTill != 0)
                                {
                                    DisplayPinnedMessage("session_unsafe_till", unsafeTill);
                                }
                                break;

                            default:
                                Tracer.LogError("unknown notification type: " + notification["type"]);
                                break;
                        }
                    }
                }
            }
        }

        private static string _lastPinnedMessageText;
        private static long _lastPinnedMessageTime;
        /// <summary>
        /// Stores text and time before the checks, so TryShowLastPinnedMessage can show the message
        /// again once the GUI exists. The text provider computes time minus now on each call, and
        /// once that is negative it hides the text and shows zero. For example, time 60000 at now
        /// 15000 formats 45000 ms.
        /// </summary>
        public static void DisplayPinnedMessage(string text, long time)
        {
            _lastPinnedMessageText = text;
            _lastPinnedMessageTime = time;
            if (_guiManager == null || _sharedLogic == null) return;

            var screenMessage = _guiManager.TryGet<ScreenMessage>();
            if (screenMessage == null) return;
            screenMessage.ShowPinnedTextUpdated(() =>
            {
                long remain = time - _sharedLogic.TimeProvider.GetTime();
                if (remain < 0)
                {
                    screenMessage.HidePinnedText();
                    remain = 0;
                }
                return string.Format(Locale.TryGet(text), Converter.MsToFormatedString(remain, false, false, false));
            });
        }

        /// <summary>
        /// Needs _sharedLogic. With no stored message the time is 0, so remain is negative and both
        /// fields are reset. A stored message whose time has passed is forgotten the same way.
        /// </summary>
        public static void TryShowLastPinnedMessage()
        {
            long remain = _lastPinnedMessageTime - _sharedLogic.TimeProvider.GetTime();
            if (remain < 0)
            {
                _lastPinnedMessageText = null;
                _lastPinnedMessageTime = 0;
                return;
            }
            if (_lastPinnedMessageText != null)
            {
                DisplayPinnedMessage(_lastPinnedMessageText, _lastPinnedMessageTime);
            }
        }

        /// <summary>
        /// Returns null while an error dialog has disabled sending or before the processing queue
        /// exists. Otherwise it returns the queue's SendBatch result, passing force along.
        /// </summary>
        public static SendBatchTask SendBatch(bool force = false)
        {
            if (_sendBatchDisabled) return null;
            if (_processingQueue != null)
                return _processingQueue.SendBatch(force);
            return null;
        }

        /// <summary>
        /// Plans local notifications only when the loaded map is the player's primary map and the
        /// manager exists.
        /// </summary>
        private static void PlanNotifications()
        {
            if (_sharedLogic.Data.map.id == _sharedLogic.Data.self.primaryMap && LocalNotificationManager.Instance != null)
            {
                LocalNotificationManager.Instance.PlanNotifications();
            }
        }

        /// <summary>
        /// Reads the launcher URI from the Initializer's device info, so it needs an Initializer
        /// from InitGame.
        /// </summary>
        public static string getLauncherURI()
        {
            return _initializer.DeviceInfo.getLauncherURI();
        }
    }
}
