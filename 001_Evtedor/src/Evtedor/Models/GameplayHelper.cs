/*
 * Shows hints to the player after the tutorial: a timed arrow on the global map button and an
 * arrow on the global map attack button, both only in the first sessions after the tutorial, plus
 * a warning when expertise cards are gained. The constructor subscribes to four events. The
 * data-init or session-number handlers start a tick timer through ExecuteHelpActions and
 * ShowArrow; its callback either places the arrow or re-arms itself while NeedDelay holds. Arrow
 * state lives in _arrowEnabled, _attackButtonArrowEnabled and _globalMapItemHelp. An arrow is
 * removed when the GUI stack changes, an info panel opens or a new tutorial stage starts.
 */
using System;
using FyberPlugin;
using Elravan.Log;
using Elravan.Utils;
using Evtedor.Common;

namespace Evtedor.Models
{
    public class GameplayHelper
    {
        private readonly Evtedor.SharedLogic.ISharedLogic _logic;
        private readonly Evtedor.GlobalMap.GlobalMapView _globalMapView;
        private readonly Evtedor.Services.ViewServices.IGuiManager _guiManager;
        private readonly Evtedor.Services.ModelServices.IDataCenter _dataCenter;

        /// <summary>
        /// True while the global map button arrow is shown; SelfOnTutorialStageChanged removes the
        /// arrow only when this is set.
        /// </summary>
        private bool _arrowEnabled;
        /// <summary>
        /// True while the attack button arrow is shown, so the menu handler removes that arrow only
        /// once.
        /// </summary>
        private bool _attackButtonArrowEnabled;
        /// <summary>
        /// Set when the global map check first runs with the tutorial finished, so the
        /// attack-button decision is made at most once per instance; it also gates the menu
        /// handler.
        /// </summary>
        private bool _globalMapItemHelp;
        /// <summary>
        /// Pending timer from ShowArrow; disposed on entering the global map so the button arrow is
        /// not scheduled there.
        /// </summary>
        private Elravan.Common.ITickEvent _tickEvent;

        public GameplayHelper( Evtedor.SharedLogic.ISharedLogic logic, Evtedor.GlobalMap.GlobalMapView globalMapView, Evtedor.Services.ViewServices.IGuiManager guiManager, Evtedor.Services.ModelServices.IDataCenter dataCenter)
        {
            _logic = logic;
            _guiManager = guiManager;
            _dataCenter = dataCenter;
            _globalMapView = globalMapView;

            // Only the menu and session-number handlers detach themselves; the other subscriptions
            // are not removed in this class.
            _globalMapView.MenuStatusChanged += GlobalMapViewOnMenuStatusChanged;
            _logic.DataInited += LogicOnDataInited;
            GameStateManager.GameStateChanged += GameStateManagerOnGameStateChanged;
            _dataCenter.PlayerModel.ExpertiseCardsChanged += PlayerExpertiseCardsChanged;
        }

        private void PlayerExpertiseCardsChanged(int changeNumber)
        {
            // Only gains show a warning, with the count passed as the argument of the localized
            // text; zero or negative changes are ignored.
            if (changeNumber > 0)
            {
                _guiManager.ShowWarning(Elravan.Locale.Locale.TryGet("expertise_cards_reseived", changeNumber), 0.5f);
            }
        }

        private void GlobalMapViewOnMenuStatusChanged( string s, bool b )
        {
            // Menu changes are ignored until the global map check has set _globalMapItemHelp.
            if (_globalMapItemHelp  )
            {
                // When the flag argument is false, the attack arrow is taken down and the handler
                // unsubscribes, so this cleanup runs once.
                if ( !b )
                {
                    if( _attackButtonArrowEnabled )
                    {
                        Evtedor.Tutorial.ButtonsController.Instance.RemoveButtonArrow( "GlobalMapAttackButton" );
                        _attackButtonArrowEnabled = false;
                    }

                    _globalMapView.MenuStatusChanged -= GlobalMapViewOnMenuStatusChanged;
                }
                
            }
        }

        private void LogicOnDataInited( lanvetor.evtedor.gameData.GameData gameData )
        {
            gameData.self.tutorialStageChanged += SelfOnTutorialStageChanged;
            // If the tutorial has no completion session yet, wait for it to be set; that handler
            // detaches after one call.
            if (!gameData.self.tutorDoneSessionNumber.HasValue)
            {
                gameData.self.tutorDoneSessionNumberChanged += SelfOnTutorDoneSessionNumberChanged;
            }
            else
            {
                // This path adds 1 to the session number, while the change handler uses it as is.
                // Example: tutorial done in session 5 and data loaded in session 5 gives
                // difference 1 and a 120 s delay; loaded in session 6 gives 2 and no arrow.
                ExecuteHelpActions( gameData.self.sessionNumber + 1, gameData.self.tutorDoneSessionNumber.Value);
            }
        }

        private void SelfOnTutorialStageChanged( string s )
        {
            // Only a non-empty stage, meaning a tutorial step is active, removes the arrow.
            if ( _arrowEnabled && !string.IsNullOrEmpty( s ) )
            {
                RemoveGlobalMapButtonArrow();
            }
        }

        private void GameStateManagerOnGameStateChanged( GameState gameState )
        {
            // Entering the global map drops the pending timer and clears _arrowEnabled.
            if ( GameStateTools.IsGlobalMap( gameState ) )
            {
                _arrowEnabled = false;
                if ( _tickEvent != null )
                {
                    _tickEvent.Dispose();
                }
                _tickEvent = null;
                if ( !_globalMapItemHelp )
                {
                    // Runs only when the tutorial is done and no stage is active;
                    // _globalMapItemHelp then stays true, so later visits skip this block.
                    if ( _logic.Data.self.tutorDoneSessionNumber.HasValue &&
                         string.IsNullOrEmpty( _logic.Data.self.tutorialStage ) )
                    {
                        _globalMapItemHelp = true;
                        int dif = _logic.Data.self.sessionNumber - _logic.Data.self.tutorDoneSessionNumber.Value;
                        // Example: tutorial done in session 5, so sessions 5 and 6 get the
                        // attack-button arrow and session 7, with difference 2, gets none.
                        if ( dif == 0 || dif == 1 )
                        {
                            PrepareActions();
                            Evtedor.Tutorial.ButtonsController.Instance.AddButtonArrow( "GlobalMapAttackButton",
                                Evtedor.Tutorial.ArrowTarget.Right,
                                new Evtedor.Tutorial.AdditionalParams( null ).WithInScene( true ) );
                            _attackButtonArrowEnabled = true;
                        }
                    }
                }
            }
        }

        private void SelfOnTutorDoneSessionNumberChanged(int? i )
        {
            // Detaching first schedules the help at most once from this event.
            _logic.Data.self.tutorDoneSessionNumberChanged -= SelfOnTutorDoneSessionNumberChanged;
            // A change to null schedules nothing.
            if (i.HasValue)
            {
                ExecuteHelpActions(_logic.Data.self.sessionNumber, i.Value);
            }
        }

        private void ExecuteHelpActions(int sessionNumber , int tutorDoneSessionNumber)
        {
            // Differences 0 and 1 give delays of 60 × (difference + 1), i.e. 60 s and 120 s; any
            // other difference, negative ones included, shows nothing.
            switch ( sessionNumber - tutorDoneSessionNumber )
            {
                case 0:
                case 1:
                    ShowArrow( 60 * (sessionNumber - tutorDoneSessionNumber + 1) );
                    break;
                default:
                    return;
            }
        }

        private void ShowArrow(int timer)
        {
            PrepareActions();
            // The timer is in seconds and AddIn receives milliseconds, e.g. 60 becomes 60000.
            _tickEvent = _logic.GlobalTicks.AddIn( timer * 1000, TickEventOnComplete );
        }

        private void TickEventOnComplete()
        {
            // The tick has fired, so the handle is cleared before possibly re-arming.
            _tickEvent = null;
            // While the screen is busy, retry every 5 seconds through ShowArrow(5) until NeedDelay
            // returns false.
            if ( !NeedDelay() )
            {
                Evtedor.Tutorial.ButtonsController.Instance.AddButtonArrow( "GlobalMapButton",
                    Evtedor.Tutorial.ArrowTarget.TopLeft,
                    new Evtedor.Tutorial.AdditionalParams( null ).WithInScene( true ) );
                _arrowEnabled = true;
                // The arrow is removed as soon as the main screen's info panel opens or the GUI
                // stack changes.
                Evtedor.Gui.Controllers.ScreenMain screenMain = _guiManager.TryGet<Evtedor.Gui.Controllers.ScreenMain>();
                if (screenMain != null)
                {
                    screenMain.OnInfoPanelOpen += ScreenMainOnOnInfoPanelOpen;
                }
                _guiManager.OnGuiStackChanged += GuiManagerOnOnGuiStackChanged;
                return;
            }
           ShowArrow(5);   
        }

        private void GuiManagerOnOnGuiStackChanged(IGuiView guiView , bool b)
        {
           // Any stack change removes the arrow; the arguments are unused.
           RemoveGlobalMapButtonArrow();
        }

        private void ScreenMainOnOnInfoPanelOpen()
        {
            RemoveGlobalMapButtonArrow();
        }

		private void RemoveGlobalMapButtonArrow()
        {
            // Shared by the stage, GUI-stack and info-panel handlers; it resets _arrowEnabled and
            // detaches both removal handlers so they do not fire again.
            Evtedor.Tutorial.ButtonsController.Instance.RemoveButtonArrow( "GlobalMapButton" );
            _arrowEnabled = false;
            Evtedor.Gui.Controllers.ScreenMain screenMain = _guiManager.TryGet<Evtedor.Gui.Controllers.ScreenMain>();
                if (screenMain != null)
                {
                    screenMain.OnInfoPanelOpen -= ScreenMainOnOnInfoPanelOpen;
                }
                _guiManager.OnGuiStackChanged -= GuiManagerOnOnGuiStackChanged;
        }

        private void PrepareActions()
        {
            // Called before each arrow is shown so ButtonsController has a prefab and a container;
            // the container is the first TopCanvas found in the scene, or null when none exists.
            UnityEngine.GameObject arrowPrefab = UnityEngine.Resources.Load<UnityEngine.GameObject>( "Gui/Tutorial/TutorialArrow" );
            Evtedor.Tutorial.ButtonsController.Instance.SetArrowPrefab( arrowPrefab, 0 );

            Evtedor.Gui.Canvases.TopCanvas canvas = UnityEngine.Object.FindObjectOfType<Evtedor.Gui.Canvases.TopCanvas>();
            Evtedor.Tutorial.ButtonsController.Instance.SetArrowContainer( canvas );
        }

        private bool NeedDelay()
        {
            // Any one of these delays the arrow: open windows, a location mode other than Normal,
            // an active tutorial stage, or an open info panel on the main screen.
            if ( _guiManager.HasOpenWindows() )
            {
                return true;
            }

            if ( _dataCenter.LocationView.LocationMode != Evtedor.Views.Common.LocationMode.Normal )
            {
                return true;
            }

            if ( !string.IsNullOrEmpty( _logic.Data.self.tutorialStage ) )
            {
                return true;
            }

            Evtedor.Gui.Controllers.ScreenMain screenMain = _guiManager.TryGet<Evtedor.Gui.Controllers.ScreenMain>();
            if ( screenMain != null && screenMain.IsInfoPanelsOpen() )
            {
                return true;
            }

            return false;
        }
    }
}
