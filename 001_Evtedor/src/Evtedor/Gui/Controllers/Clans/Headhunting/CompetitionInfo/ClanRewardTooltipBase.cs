/*
 * Base for reward tooltips: it fills a card from a reward definition, and subclasses react to the
 * left and right arrows. Init first clears earlier children, keeping only the prefab templates. It
 * then places sorted resources in a two-column grid, with an odd last one in its own container.
 * Chests and consumables go in the first row, hero ability cards in the second, and a separator
 * shows only when both rows have items.
 */
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
	public abstract class ClanRewardTooltipBase : MonoBehaviour
	{
		[SerializeField] protected RectTransform _gridRewardItemContainer;
		[SerializeField] protected GameObject _gridRewardItemPrefab;
		[SerializeField] protected GameObject _rewardItemPrefab;
		[SerializeField] protected RectTransform _lastRewardItemContainer;
		[SerializeField] protected GameObject _separator;
		[SerializeField] protected GameObject _firstRewardRow;
		[SerializeField] protected GameObject _secondRewardRow;
		[SerializeField] protected RewardElement _heroItemPrefab;
		[SerializeField] protected RewardElement _chestLikeItemPrefab;
		[SerializeField] protected WorkshopAbilitiesCardElement _abilityItemPrefab;

		[SerializeField] protected Button _leftArrow;
		[SerializeField] protected Button _rightArrow;
		[SerializeField] protected SpritesMap _sprites;
		protected ISharedLogic Logic { get; set; }

		/// <summary>
		/// Wires the arrows and then calls OnAwake, the startup hook for subclasses.
		/// </summary>
		protected void Awake()
		{
			_leftArrow.onClick.AddListener(LeftClicked);
			_rightArrow.onClick.AddListener(RightClicked);
			OnAwake();
		}

		protected virtual void OnAwake()
		{
		}

		protected void Init(ISharedLogic logic, CommonRewardDef rewardsDef)
		{
			Logic = logic;
			// The predicates keep the template prefabs that sit inside these containers, so they
			// can still be cloned below.
			_lastRewardItemContainer.RemoveAllChildren(go => go != _rewardItemPrefab);
			_gridRewardItemContainer.RemoveAllChildren(go => go != _gridRewardItemPrefab);
			if (rewardsDef.resources != null)
			{
				InitResourceReward(PlayerResources.Create(rewardsDef.resources).GetDataSorted());
			}
			int rewardCount = 0;
			_firstRewardRow.transform.RemoveAllChildren();
			if (rewardsDef.chests != null)
			{
				foreach (var chest in rewardsDef.chests)
				{
					var chestElement = _chestLikeItemPrefab.gameObject.InstantiateInParent<RewardElement>(_firstRewardRow, false);
					var chestData = Logic.Defs.chests[chest.Key];
					chestElement.Init(chestData.icon, chest.Value);
					rewardCount++;
				}
			}
			if (rewardsDef.consumables != null)
			{
				foreach (var consumable in rewardsDef.consumables)
				{
					var consumableElement = _chestLikeItemPrefab.gameObject.InstantiateInParent<RewardElement>(_firstRewardRow, false);
					var consumableData = Logic.Defs.heroBoostConsumables[consumable.Key];
					consumableElement.Init(consumableData.icon, consumable.Value);
					rewardCount++;
				}
			}
			// The row is hidden when there are no chests or consumables.
			_firstRewardRow.gameObject.SetActive(rewardCount > 0);
			int itemCount = 0;
			_secondRewardRow.transform.RemoveAllChildren();
			if (rewardsDef.heroAbilities != null)
			{
				foreach (var ability in rewardsDef.heroAbilities)
				{
					var abilityElement = _abilityItemPrefab.gameObject.InstantiateInParent<WorkshopAbilitiesCardElement>(_secondRewardRow, false);
					var abilityData = Logic.Defs.heroAbilityCards[ability.defId];
					abilityElement.SetCommonEnvironment(Logic);
					abilityElement.Init(new Evtedor.Data.WorkshopAbilitiesCardData(ability.defId, ability.level, ability.count, abilityData.abilityType, Logic, false, false, false));
					itemCount++;
				}
			}
			_secondRewardRow.gameObject.SetActive(itemCount > 0);
			_separator.gameObject.SetActive(rewardCount > 0 && itemCount > 0);
		}

		/// <summary>
		/// With an odd count the last resource goes to the separate container; for example with 3
		/// resources the first two fill the grid and the third sits alone. With 4, all go to the
		/// grid.
		/// </summary>
		private void InitResourceReward(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, int>> resources)
		{
			int i = 0;
			foreach (var resource in resources)
			{
				BattleEndDialogIconCountItem item;
				if (resources.Count%2 != 0 && i == resources.Count - 1)
				{
					item = _rewardItemPrefab.InstantiateInParent<BattleEndDialogIconCountItem>(_lastRewardItemContainer);
					item.Init(_sprites.GetSprite(resource.Key), resource.Value, 0);
					_lastRewardItemContainer.gameObject.SetActive(true);
				}
				else
				{
					item = _gridRewardItemPrefab.InstantiateInParent<BattleEndDialogIconCountItem>(_gridRewardItemContainer);
					item.Init(_sprites.GetSprite(resource.Key), resource.Value, 0);
				}
				// Any resource other than "real" that has no entry in the player's resource limits
				// is marked as not available.
				if (resource.Key != "real" && !Logic.Data.self.resourceLimits.ContainsKey(resource.Key))
				{
					item.SetAsNotAvailableReward();
				}
				i++;
			}
		}

		protected virtual void LeftClicked()
		{
		}

		protected virtual void RightClicked()
		{
		}
	}
}
