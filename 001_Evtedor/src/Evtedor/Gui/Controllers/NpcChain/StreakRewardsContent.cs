/*
 * Fills the streak rewards panel with one item per streak milestone of the current difficulty,
 * marks the highest milestone the active streak has reached, and shows the active streak count.
 * When the event's streak expiry is still ahead of server time, a countdown starts and a global
 * tick is scheduled at that moment to hide the timer and refresh the count. The tick handle is
 * held until it is replaced on the next Init or released in Dispose.
 */
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Locale;
using Elravan.SharedLogic;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.NpcChain
{
	public class StreakRewardsContent : RewardsContent
	{
		[SerializeField] private StreakItem _streakItemPrefab;
		[SerializeField] private Text _streakCounterValue;
		[SerializeField] private TimeProgressBar _streakTimer;

		private NpcChainsModel _npcChains;
		private string _eventSlotId;
		private ITickEvent _tick;

		public override string TitleKey => "npcchain_streak_reward_dialog_title";

		public override void Init(ISharedLogic logic, string eventSlotId, lanvetor.evtedor.gameData.ChainEvent eventData, NpcChainsModel npcChains)
		{
			_eventSlotId = eventSlotId;
			_npcChains = npcChains;
			_logic = logic;

			var currentDifficulty = _logic.Queries.NpcChain.GetCurrentDifficulty(eventSlotId);
			// Milestones are sorted by required streak, so the last one at or below the active
			// streak is the highest reached: with keys 3, 5 and 10 and a streak of 7, only the 5
			// item is marked received.
			var defMilestones = _logic.Defs.npcChains.rewardTables[currentDifficulty.streakMilestones].OrderBy(z => z.Key).ToArray();
			var twidgeMilestone = defMilestones.LastOrDefault(z => _npcChains.GetActiveStreak(_eventSlotId) >= z.Key);
			// Difficulties without a multiplier use 1.
			var currentDifficultyResourceMultiplier = currentDifficulty.resourceRewardMultiplier ?? 1;

			foreach (var item in defMilestones)
			{
				CreateItem(item, (float)currentDifficultyResourceMultiplier, twidgeMilestone.Key == item.Key);
			}

			UpdateStreakCountText();
			// Drops any tick left from an earlier Init so that only one expiry callback stays
			// scheduled.
			DisposeTick();
			var serverTime = _logic.TimeProvider.GetTime();
			if (eventData.streakExpires > serverTime)
			{
				_streakTimer.gameObject.SetActive(true);
				_streakTimer.StartTick(eventData.streakExpires - serverTime);
				_tick = _logic.GlobalTicks.AddAt(eventData.streakExpires, OnStreakExpires);
			}
			else
			{
				_streakTimer.gameObject.SetActive(false);
			}
		}

		private void OnStreakExpires()
		{
			_streakTimer.gameObject.SetActive(false);
			UpdateStreakCountText();
		}

		private void UpdateStreakCountText()
		{
			_streakCounterValue.text = Locale.TryGet("npcchain_streak_counter", _npcChains.GetActiveStreak(_eventSlotId));
		}

		private void CreateItem(KeyValuePair<int, string> milestone, float resourceRewardMultiplier, bool recieved)
		{
			var rewardDef = _logic.Defs.npcChains.rewards[milestone.Value];
			var reachMilestone = milestone.Key;
			var streakItem = _streakItemPrefab.gameObject.InstantiateInParent<StreakItem>(_itemsContainer, false);
			streakItem.Init(_logic, rewardDef, resourceRewardMultiplier, _spritesMap, reachMilestone, recieved);
		}

		private void DisposeTick()
		{
			if (_tick != null)
				_tick.Dispose();
			_tick = null;
		}

		public override void Clear()
		{
			_itemsContainer.RemoveAllChildren(z => z.GetComponent<StreakItem>() != null);
		}

		public override void Dispose()
		{
			DisposeTick();
			_itemsContainer.GetChildren(z => z.GetComponent<StreakItem>() != null, z => z.GetComponent<StreakItem>().Dispose());
		}
	}
}
