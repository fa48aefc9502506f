/*
 * Fills a rewards dialog with one MilestoneItem for each point milestone of the current difficulty
 * of an npc chain event. It also shows the player's point total and a progress bar over the
 * milestone thresholds. Init reads the event's score and difficulty, builds the items in ascending
 * threshold order, configures the progress bar, and scrolls to the received items. Clear and
 * Dispose act only on container children that carry a MilestoneItem.
 */
using System.Linq;
using Evtedor.Gui.Controllers.Elements;
using UnityEngine;
using lanvetor;
using lanvetor.evtedor.gameData;
using Elravan.Locale;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Evtedor.Gui.Controllers.NpcChain
{
	public class MilestoneRewardsContent : RewardsContent
	{
		[SerializeField] MilestoneItem _itemPrefab;
		[SerializeField] Text _totalPointsCounter;
		[SerializeField] RewardsInfoProgress _rewardInfoProgress;
		[SerializeField] ColorsMap _colorsMap;

		NpcChainScore _score;
		
		public override string TitleKey
		{
			get { return "npcchain_milestone_reward_dialog_title"; }
		}

		public override void Init(Evtedor.SharedLogic.ISharedLogic logic, string eventSlotId, ChainEvent eventData, Evtedor.Models.NpcChainsModel npcChains)
		{
			_logic = logic;

			_score = _logic.Data.self.npcChainScores[eventSlotId];
			_totalPointsCounter.text = Elravan.Locale.Locale.TryGet("npcchain_points_counter", _score.points);
			
			var difficulty = _logic.Queries.NpcChain.GetCurrentDifficulty (eventSlotId);
			
			// A difficulty without a resource multiplier leaves resource amounts unscaled, at 1.
			var resourceRewardMultiplier = (double) (difficulty.resourceRewardMultiplier != null ? difficulty.resourceRewardMultiplier : 1d);

			// Maps each point threshold to a reward definition id. It is sorted ascending so items
			// and progress marks run from the lowest threshold.
			var ms = logic.Defs.npcChains.rewardTables [difficulty.pointMilestones];
			var sorted = ms.OrderBy(z => z.Key);
			
			foreach (var point in sorted) {
				CreateItem(point, (float)resourceRewardMultiplier);
			}

			var milestonesAmounts = new List<int>(sorted.Count());
			foreach (var ms1 in sorted) {
				milestonesAmounts.Add(ms1.Key);
			}

			// Spacing for the progress bar uses the preferred width of the item prefab's
			// LayoutElement, so marks line up with the items.
			_rewardInfoProgress.Init(milestonesAmounts.Count, milestonesAmounts, _itemPrefab.gameObject.GetComponent<LayoutElement>().preferredWidth, logic.Defs.npcChains.misc.milestoneStep);
			_rewardInfoProgress.SetValue(_score.points);
			
			ScrollToReceived();
		}
		
		void CreateItem(KeyValuePair<int, string> milestone, float resourceRewardMultiplier)
		{
			// A milestone counts as received once the points reach its threshold. With 150 points,
			// thresholds 100 and 200 give received and not received.
			bool received = _score.points >= milestone.Key;	
			MilestoneItem item = _itemPrefab.gameObject.InstantiateInParent<MilestoneItem>(_itemsContainer);

			item.Init(_logic, _spritesMap, milestone.Value, resourceRewardMultiplier, received);
			
			if (received){
				item.SetItemBackgroundColor(_colorsMap["received"]);
			}

			// Hero clicks from every item are forwarded to OnHeroClicked.
			item.HeroClicked += OnHeroClicked;

		}

		public override void Clear ()
		{
			_rewardInfoProgress.Clear();

			_itemsContainer.RemoveAllChildren(z => z.GetComponent<MilestoneItem>() != null);
		}
		
		public override void Dispose()
		{
			if (_itemsContainer != null) {
				_itemsContainer.GetChildren<MilestoneItem>(
					item => true,
					item => item.Dispose());
			}
			
		}
	}
}
