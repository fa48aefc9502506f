/*
 * Turns rewards reported by the NPC chains model into end-of-chain dialogs, one dialog per reward
 * id. Reward ids are queued and shown only when the game state allows pending messages, no
 * tutorial is running with the screen free of windows, and the GUI is not in presentation mode.
 * Each blocking condition defers the dialogs to a matching event: game state change, tutorial end,
 * or leaving presentation mode. Score changes only reset the player info top timeout for that
 * slot.
 */
using System.Collections.Generic;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Social;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
    public class NpcChainsMediator
    {
        private readonly IDataCenter _dataCenter;
        private readonly IGuiManager _guiManager;
        private readonly IPlayerInfoManager _playerInfoManager;
        /// <summary>
        /// Reward ids waiting for their dialog. They build up while showing is blocked and are
        /// emptied only when the dialogs are shown.
        /// </summary>
        private readonly List<int> _pendingRewards = new List<int>();
        /// <summary>
        /// Set when showing was deferred by presentation mode. OnPresentationModeChanged reads and
        /// clears it.
        /// </summary>
        private bool _waitingForPresentationEnd;
        
        public NpcChainsMediator(NpcChainsModel model, IGuiManager guiManager, IDataCenter dataCenter, IPlayerInfoManager playerInfoManager)
        {
            _dataCenter = dataCenter;
            _guiManager = guiManager;
            _playerInfoManager = playerInfoManager;
            model.NpcChainRewardAdded += OnNpcChainRewardAdded;
            model.ScorePointsChanged += OnNpcChainScoreChanged;
            // The handler ignores the passed value and rechecks IsPresentation itself.
            guiManager.PresentationModeChanged += _ => OnPresentationModeChanged();
        }

        private void OnNpcChainScoreChanged(string slotId, int points)
        {
            _playerInfoManager.ResetNpcChainTopTimeout(slotId);
        }

        private void OnNpcChainRewardAdded(int id, NpcChainEventReward reward)
        {
            // The id is queued before the checks, so rewards that arrive while showing is blocked
            // are all shown together in one later pass.
            _pendingRewards.Add(id);

            if (!GameStateTools.CanShowPendingMessages(GameStateManager.GameState))
            {
                // Removing before adding keeps one handler no matter how many rewards arrive while
                // blocked.
                GameStateManager.GameStateChanged -= OnGameStateChanged;
                GameStateManager.GameStateChanged += OnGameStateChanged;
            }
            else
            {
                ShowNpcChainEndDialog();
            }
        }

        private void ShowNpcChainEndDialog()
        {
            // Defers only when a tutorial is running and no window is open. If windows are open
            // during a tutorial, the dialogs still go ahead.
            if (_dataCenter.Tutorial.IsTutorActive && !_guiManager.HasOpenWindows())
            {
                _dataCenter.Tutorial.TutorEnded -= ShowNpcChainEndDialog;
                _dataCenter.Tutorial.TutorEnded += ShowNpcChainEndDialog;
                return;
            }

            // Unsubscribes so that a later tutorial end doesn't show dialogs a second time.
            _dataCenter.Tutorial.TutorEnded -= ShowNpcChainEndDialog;
            if (_guiManager.IsPresentation)
            {
                // Showing waits until presentation mode is left.
                _waitingForPresentationEnd = true;
                return;
            }

            DoShowNpcChainEndDialog();
        }

        private void DoShowNpcChainEndDialog()
        {
            // Works from a copy that is cleared first, so a reward added while the dialogs open
            // stays queued instead of changing the list being looped over.
            var rewardIds = new List<int>(_pendingRewards);
            _pendingRewards.Clear();
            foreach (var rewardId in rewardIds)
            {
                var dlg = _guiManager.ShowDialog<NpcChainEndDialog>();
                dlg.Init(rewardId);
            }
        }

        private void OnPresentationModeChanged()
        {
            // Acts only on leaving presentation mode, and only if a dialog was deferred by it.
            if (!_waitingForPresentationEnd || _guiManager.IsPresentation)
                return;
            _waitingForPresentationEnd = false;
            DoShowNpcChainEndDialog();
        }

        private void OnGameStateChanged(GameState gameState)
        {
            // In a blocking state it just waits. Each later state change checks again.
            if (!GameStateTools.CanShowPendingMessages(gameState))
                return;
            ShowNpcChainEndDialog();
        }
    }
}
