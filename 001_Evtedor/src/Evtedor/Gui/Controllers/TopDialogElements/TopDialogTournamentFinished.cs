/*
 * Presents the outcome of a finished tournament season. Show works out the league move and the
 * matching reward from the player's final position, and ReceiveRewardClick claims the reward
 * through the shared logic commands. Init must run first, because Show reads the stored data
 * center and the click handler uses the logic and GUI manager.
 */
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Gui.Controllers.Elements;
using Elravan.Locale;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Fx.Chest;

namespace Evtedor.Gui.Controllers.TopDialogElements
{
	public class TopDialogTournamentFinished : MonoBehaviour
	{
		[SerializeField] TournamentRewardItem _reward;
		[SerializeField] Text _topText;
		[SerializeField] Text _receiveButtonText; 

		IDataCenter _dataCenter;
		ISharedLogic _logic;
		IGuiManager _guiManager;
		int _tournamentPosition;
		
		public void Init(IDataCenter dataCenter, ISharedLogic logic, IGuiManager guiManager, Sprite[] leagueIcons)
		{
			_dataCenter = dataCenter;
			_logic = logic;
			_guiManager = guiManager;
		}

		public void Show()
		{
			var def = _dataCenter.Defs.tournament;
			var tournament = _dataCenter.Data.self.tournament;
			var oldLeague = tournament.league;
			var result = tournament.current.result;
			
			_tournamentPosition = result.position;
			// The position is treated as a fraction of the field: position 2 of 20 gives 0.1. A
			// zero total yields infinity, which counts as a relegation, or NaN for position 0,
			// which matches neither threshold and counts as staying.
			var percent = (double)_tournamentPosition / result.total;
			
			int leagueChange = 0;
			var tournamentLeagueDef = def.leagues[oldLeague];
			
			lanvetor.evtedor.defData.TournamentPromoteReward rewad;
			TournamentRewardItem.RewardType rewardType = TournamentRewardItem.RewardType.Stay;
				// Below the promote threshold the player moves up one league, unless already in
				// the last one; in that case leagueChange stays 0 but the promote reward is still
				// used. FirstPromote applies only if the league defines it and no reward for this
				// league has been received yet.
				if (percent < def.leaguePromoteMaxPositionPercent) { // promote 
					bool maxLeague = oldLeague >= def.leagues.Length - 1;
					if (!maxLeague) {
						leagueChange = 1;
					}
					if (tournamentLeagueDef.rewards.firstPromote != null && tournament.maxLeagueRewardReceived < oldLeague) {
						rewardType = TournamentRewardItem.RewardType.FirstPromote;
					}
					rewad = rewardType == TournamentRewardItem.RewardType.FirstPromote ? tournamentLeagueDef.rewards.firstPromote : tournamentLeagueDef.rewards.promote;
				} else if (percent >= def.leagueRelegateMinPositionPercent) {
					if (oldLeague > 0) {
						leagueChange = -1;
					}
					rewad = tournamentLeagueDef.rewards.relegate;
					rewardType = TournamentRewardItem.RewardType.Relegate;
				} else {
					rewad = tournamentLeagueDef.rewards.stay;
				}
			
			string text;
			if (leagueChange < 0) {
				// The position is zero-based, so 1 is added for display; position 0 is shown as 1.
				text = Locale.TryGet("tournament_finished_league_relegated", _tournamentPosition + 1);
			} else if (leagueChange > 0) {
				text = Locale.TryGet("tournament_finished_league_promoted", _tournamentPosition + 1);
			} else {
				text = Locale.TryGet("tournament_finished_league_unchanged", _tournamentPosition + 1);
			}
			
			_topText.text = text;
			var newLeague = oldLeague + leagueChange;
			_reward.Init(_logic, newLeague, oldLeague, rewad, rewardType);

			// This flag is true when there is nothing to hand out, meaning no reward or neither a
			// chest nor a real amount. In that case the button reads "continue_button".
			bool hasReward = rewad == null || (rewad.chestId == null && rewad.real == null);
			_receiveButtonText.text = Locale.TryGet(hasReward ? "continue_button" : "tournament_finished_league_receive_button");
		}

		public void ReceiveRewardClick()
		{
			// A chest is opened only when the command's result carries a chestId. SendBatch is
			// called in the callback in every case.
			_logic.Commands.ReceiveTournamentReward(result => {
				if (result != null && result.chestId != null) {
					new OpenChestManager(_logic, _guiManager, _dataCenter).OpenChest(result.chestId);
				}
				_logic.SendBatch();
			});
		}
	}
}
