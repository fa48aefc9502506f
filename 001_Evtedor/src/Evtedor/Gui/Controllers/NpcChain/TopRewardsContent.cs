/*
 * Builds the top rewards panel, which maps each reward of the current difficulty's top table to a
 * band of leaderboard places. Once the event has started, the leaderboard is requested through the
 * player info manager, which must be set before Init, and the rows are built in the callback.
 * Before that, a list of blank demo entries with the player in last place is used instead. A
 * throbber shows until rows exist, and the pending request is cancelled on Clear or Dispose.
 */
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Elravan.SharedLogic;
using Evtedor.Common;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Social;
using UnityEngine;

namespace Evtedor.Gui.Controllers.NpcChain
{
	public class TopRewardsContent : RewardsContent
	{
		[SerializeField] private TopRewardItem _itemPrefab;
		[SerializeField] private GameObject _throbber;
		[SerializeField] private UnityEngine.UI.Text _playerPlaceInTopValue;
		[SerializeField] private ColorsMap _colorsMap;

		private IPlayerInfoManager _playerInfoManager;
		private lanvetor.evtedor.gameData.ChainEvent _chainEventData;
		private ICancelable _requestCancelable;

		public override string TitleKey => "npcchain_top_reward_dialog_title";

		public override void Init(ISharedLogic logic, string eventSlotId, lanvetor.evtedor.gameData.ChainEvent eventData, NpcChainsModel npcChains)
		{
			_logic = logic;
			_chainEventData = eventData;

			_throbber.SetActive(true);

			if (_logic.Queries.NpcChain.IsEventStarted(eventSlotId))
			{
				_requestCancelable = _playerInfoManager
					.GetNpcChainTop(eventSlotId, _logic.Data.self.npcChainScores[eventSlotId].id,
						CreateItems);
			}
			else
			{
				ShowRewardsWithDemoPlayers();
			}
		}

		public void SetPlayerInfoManager(IPlayerInfoManager playerInfoManager)
		{
			_playerInfoManager = playerInfoManager;
		}

		private void ShowRewardsWithDemoPlayers()
		{
			// The demo list has maxPlayersCount blank entries, and the player's id goes on the
			// last one so the player shows in the lowest place.
			var max = _logic.Defs.npcChains.misc.maxPlayersCount;
			var entries = new List<Server.NpcChainTopEntry>(max);
			for (var i = 0; i < max; i++)
			{
				entries.Add(new Server.NpcChainTopEntry());
			}

			entries.Last().UserId = _logic.Data.self.userId;
			CreateItems(entries);
		}

		private void CreateItems(List<Server.NpcChainTopEntry> entries)
		{
			var playersCount = entries.Count;
			var currentDifficulty = _logic.Queries.NpcChain.GetCurrentDifficulty(_chainEventData.eventDefId);
			var currentDifficultyResourceMultiplier = currentDifficulty.resourceRewardMultiplier ?? 1;
			var defRewards = _logic.Defs.npcChains.rewardTables[currentDifficulty.topRewards];
			// The rank is 1-based; 0 when the player is not in the entries.
			var playersPlace = entries.FindIndex(z => z.UserId == _logic.Data.self.userId) + 1;
			_playerPlaceInTopValue.text = Locale.TryGet("npcchain_player_place_counter", playersPlace);

			// Keys are percents of the player count; ascending order makes each band start right
			// after the previous one.
			var percents = defRewards.Keys.ToList();
			percents.Sort();
			var startPoint = 1;
			for (var i = 0; i < Mathf.Min(percents.Count, playersCount); i++)
			{
				var percent = percents[i];
				string placesText;
				bool isPlayersPlace;
				// The band end is the floored share of players plus one, kept within 1 to
				// playersCount: with 10 players and percents 50 and 100, the bands are places 1 to
				// 6 and 7 to 10.
				var endPoint = Mathf.Clamp((int)(percent / (float)100 * playersCount) + 1, 1, playersCount);
				// When the band would not pass the start, a single place is shown and the start
				// moves on by one.
				if (endPoint <= startPoint)
				{
					placesText = Locale.TryGet("tournament_rating_reward_position_norange", startPoint);
					isPlayersPlace = playersPlace == startPoint;
					startPoint++;
				}
				else
				{
					placesText = Locale.TryGet("npcchain_top_reward_item_places", endPoint, startPoint);
					isPlayersPlace = playersPlace <= endPoint && playersPlace >= startPoint;
					startPoint = endPoint + 1;
				}

				var milestoneItem = _itemPrefab.gameObject.InstantiateInParent<TopRewardItem>(_itemsContainer, false);
				milestoneItem.Init(placesText, _logic, defRewards[percent], (float)currentDifficultyResourceMultiplier,
					_spritesMap, isPlayersPlace);
				if (isPlayersPlace)
					milestoneItem.SetItemBackgroundColor(_colorsMap["received"]);
				// Each new row goes to the top, so the rows appear with the last band first.
				milestoneItem.gameObject.transform.SetAsFirstSibling();
				milestoneItem.HeroClicked += OnHeroClicked;
			}

			_throbber.SetActive(false);
			ScrollToReceived();
		}

		public override void Clear()
		{
			CancelRequestHandle();
			_itemsContainer.RemoveAllChildren(z => z.GetComponent<MilestoneItem>() != null);
		}

		private void CancelRequestHandle()
		{
			if (_requestCancelable != null)
				_requestCancelable.Cancel();
			_requestCancelable = null;
		}

		public override void Dispose()
		{
			CancelRequestHandle();
			if (_itemsContainer != null)
				_itemsContainer.GetChildren<MilestoneItem>(item => true, item => item.Dispose());
		}
	}
}
