/*
 * Shows a preview of the reward at the player's next point milestone in an NPC chain event. Init
 * stores the logic, data centre and event id and resets the view. ShowMilestoneRewardPreview then
 * finds the next milestone, writes the points still needed and builds reward elements in the
 * preview container, up to _maxRewardsPreviewCount. Each element it builds hides the
 * no-more-rewards hint; Clear shows the hint again and hides the rewards container. Init must run
 * before ShowMilestoneRewardPreview, which reads _logic, _eventId and _dataCenter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Evtedor.Gui.Controllers.Elements;
using Elravan.Common.Resources;
using Elravan.Locale;
using lanvetor.evtedor.defData;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	[PublicAPI]
	public class NpcScreenRewardsPreview : MonoBehaviour
	{
		[SerializeField]
		private GameObject _rewardsContainerObject;
		[SerializeField]
		private Text _noMoreRewardsHint;
		[SerializeField]
		private Text _pointsLeftForNextRewardValue;
		[SerializeField]
		private Text _pointsLeftForNextRewardLabel;
		[SerializeField]
		private RectTransform _specialRewardPreviewContainer;
		[SerializeField]
		private RewardElement _specialRewardPrefab;
		[SerializeField]
		private WorkshopAbilitiesCardElement _heroAbilitiesCardElement;
		[Range(1, 5)]
		[SerializeField]
		private int _maxRewardsPreviewCount = 1;
		[SerializeField]
		private Image _pointsIcon;
		[SerializeField]
		private SpritesMap _spritesMap;
		[SerializeField]
		private RewardElement _chestlikeItem;
		[SerializeField]
		private AnimatedHeroStars _stars;
		
		private string _eventId;
		private ISharedLogic _logic;
		private IResource<Sprite> _spriteLoader;
		private IDataCenter _dataCenter;

		public void Init(
			ISharedLogic logic,
			IDataCenter dataCenter,
			string eventId,
			SpritesMap overrideSpritesMap = null)
		{
			// Clear runs first so that elements from an earlier event are removed before the new
			// state is set.
			Clear();
			
			_dataCenter = dataCenter;
			gameObject.SetActive(true);
			_eventId = eventId;
			_logic = logic;
			if (overrideSpritesMap != null)
			{
				// A null override keeps the serialized map.
				_spritesMap = overrideSpritesMap;
			}
		}

		public void ShowMilestoneRewardPreview(string hintKey = null, bool showIfNoRewards = false)
		{
			var currentPoints = _logic.Data.self.npcChainScores[_eventId].points;
			var currentDifficulty = _logic.Queries.NpcChain.GetCurrentDifficulty(_eventId);
			// The table maps point thresholds to reward ids and is chosen through the current
			// difficulty's milestone table.
			var rewardTable = _logic.Defs.npcChains.rewardTables[currentDifficulty.pointMilestones];
			// When no threshold is above the current points, the hint is shown only if requested
			// and the container is assigned; otherwise the view stays as Clear left it.
			if (!rewardTable.Any(z => z.Key > currentPoints))
			{
				if (showIfNoRewards && _rewardsContainerObject != null)
				{
					_rewardsContainerObject.SetActive(false);
					_noMoreRewardsHint.gameObject.SetActive(true);
				}
				return;
			}

			// Takes the first threshold above the points in the table's enumeration order. For
			// example, 120 points with a next key of 200 gives left = 80.
			var pair = rewardTable.First(z => z.Key > currentPoints);
			var left = pair.Key - currentPoints;
			InitPreviewNextMilestoneElements(pair.Value, left, true, _dataCenter.NpcChainsModel.GetRewardMultiplier(_eventId), hintKey);
		}

		private void Clear()
		{
			if (_noMoreRewardsHint != null)
			{
				_noMoreRewardsHint.gameObject.SetActive(true);
			}
			
			if (_rewardsContainerObject != null)
			{
				_rewardsContainerObject.SetActive(false);
			}

			// Only active children that carry a RewardElement are removed, so inactive objects
			// under the container remain.
			_specialRewardPreviewContainer.transform.RemoveAllChildren(z =>
				z.activeSelf && z.GetComponent<RewardElement>() != null);
		}

		private void InitPreviewNextMilestoneElements(string nextMilestoneRewardId, int left, bool showPointsIcon, float resourceRewardMultiplier, string hintKey = null)
		{
			if (_rewardsContainerObject != null)
			{
				_rewardsContainerObject.SetActive(true);
			}
			_pointsIcon.gameObject.SetActive(showPointsIcon);
			var rewardDef = _logic.Defs.npcChains.rewards[nextMilestoneRewardId];
			
			// A null hintKey falls back to the default label key.
			_pointsLeftForNextRewardLabel.text = Locale.TryGet(hintKey?? "npcchain_reward_preview_first_row_message", string.Empty);
			_pointsLeftForNextRewardValue.text = Formatter.SplitNumber(left);


			// counter counts the elements built for heroes, hero parts, chests and consumables.
			// Reaching the cap returns at once and skips every later reward kind.
			var counter = 0;
			if (rewardDef.heroes != null)
			{
				foreach (var reward in rewardDef.heroes)
				{
					var def = _logic.Defs.heroes[reward.defId];
					// Heroes show their fusion counter as stars instead of a number, with zero
					// stars when no boost is set.
					LoadAndSetChestRewardIconWithCounter(def.smallIcon, reward.boost?.fusionCounter ?? 0, true, true);
					if (++counter >= _maxRewardsPreviewCount)
						return;
				}
			}

			if (rewardDef.heroParts != null)
			{
				foreach (var reward in rewardDef.heroParts)
				{
					var def = _logic.Defs.heroes[reward.Key];
					LoadAndSetChestRewardIconWithCounter(def.smallIcon, reward.Value, false, true);
					if (++counter >= _maxRewardsPreviewCount)
						return;
				}
			}

			// The ability card is filled from the first entry only and does not add to counter.
			if (rewardDef.heroAbilities != null && _heroAbilitiesCardElement != null)
			{
				_heroAbilitiesCardElement.gameObject.SetActive(true);
				_heroAbilitiesCardElement.Init(_logic, rewardDef.heroAbilities.First().defId, rewardDef.heroAbilities.First().level);
				_heroAbilitiesCardElement.SetQuantity(rewardDef.heroAbilities.First().count);
				if (_noMoreRewardsHint != null)
					_noMoreRewardsHint.gameObject.SetActive(false);
			}
			
			if (rewardDef.chests != null)
			{
				foreach (var reward in rewardDef.chests)
				{
					var def = _logic.Defs.chests[reward.Key];
					SetupChestReward(def, reward.Value);
					if (++counter >= _maxRewardsPreviewCount)
						return;
				}
			}

			if (rewardDef.consumables != null)
			{
				foreach (var reward in rewardDef.consumables)
				{
					CreateSpecialRewardPreview(
						new KeyValuePair<string, int>(_logic.Defs.heroBoostConsumables[reward.Key].icon,
							reward.Value), multiplier: 1f);
					if (++counter >= _maxRewardsPreviewCount)
						return;
				}
			}
			
			if (rewardDef.resources != null)
			{
				// Resources need at least two free slots. With a cap of 3 and two elements already
				// built, 3 - 2 = 1, so the method returns and the refill below is skipped too.
				if (_maxRewardsPreviewCount - counter < 2)
					return;
				var rewardValue = rewardDef.resources.First();
				// Only the first resource entry is previewed, scaled by the event's reward
				// multiplier.
				CreateSpecialRewardPreview(rewardValue, resourceRewardMultiplier, _spritesMap[rewardValue.Key]);
			}
			
			if (rewardDef.refill.HasValue)
			{
				// A sprite is passed here, so the key is not used as an icon id.
				CreateSpecialRewardPreview(new KeyValuePair<string, int>(String.Empty, rewardDef.refill.Value), 1f, _spritesMap["refill"]);
			}
		}

		private void CreateSpecialRewardPreview(KeyValuePair<string, int> reward,
			float                                 multiplier, Sprite sprite = null)
		{
			if (_noMoreRewardsHint != null)
			{
				_noMoreRewardsHint.gameObject.SetActive(false);
			}

			if (sprite == null)
			{
				// Without a sprite, the key is passed to Init as the icon id. Amounts are scaled
				// and truncated, so 15 at 1.5 gives 22.
				_specialRewardPrefab.gameObject.InstantiateInParent<RewardElement>(_specialRewardPreviewContainer)
					.Init(reward.Key, 
						(int) (reward.Value * multiplier)); 
			}
			else
			{
				_specialRewardPrefab.gameObject.InstantiateInParent<RewardElement>(_specialRewardPreviewContainer)
					.Init(sprite, 
						(int) (reward.Value * multiplier)); 
			}
		}

		private void LoadAndSetChestRewardIconWithCounter(string iconId, int count, bool countAsStars = false, bool showBackground = false)
		{
			var element = _chestlikeItem.gameObject.InstantiateInParent<RewardElement>(_specialRewardPreviewContainer);
			// With countAsStars no number is shown; instead the count drives an AnimatedHeroStars
			// instance added as a child of the element.
			if (countAsStars)
				element.Init(iconId, null);
			else
				element.Init(iconId, count);
			element.ShowIconBackground(showBackground);
			if (countAsStars)
			{
				var stars = _stars.gameObject.InstantiateInParent<AnimatedHeroStars>(element.gameObject);
				stars.Init(count, TextAnchor.MiddleCenter, new Vector2(10, 10));
			}
			if (_noMoreRewardsHint!=null)
				_noMoreRewardsHint.gameObject.SetActive(false);
		}

		private void SetupChestReward(ChestDef def, int count)
		{
			LoadAndSetChestRewardIconWithCounter(def.icon, count);
		}
	}
}
