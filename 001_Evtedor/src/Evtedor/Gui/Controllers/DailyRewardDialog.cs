/*
 * Shows the daily reward chain as rows of reward items and lets the player claim rewards that are
 * ready. Init builds one item per reward table key, starts a scroll to the last claimable item,
 * sets the streak title and subscribes to streak changes. Clicking a claimable item sends the
 * claim command and plays chest or resource feedback locally. Clicking any other item only
 * presents its hero, if it has one. OnDispose stops the scroll coroutine and unsubscribes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Elravan.Gui;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Fx.Chest;
using Evtedor.Gui.Controllers.NpcChain;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.Locale;

namespace Evtedor.Gui.Controllers
{
	[Resource("Gui/DailyRewardDialog")]
	public class DailyRewardDialog : GuiController,IScrollLockable
	{
		[SerializeField]
		private DailyRewardItem _commonItemPrefab;

		[SerializeField]
		private DailyRewardItem _heroItemPrefab;

		[SerializeField]
		private GameObject _rowPrefab;

		[SerializeField]
		private RectTransform _rowsContainer;

		[SerializeField]
		private ScrollRect _scroll;

		[SerializeField]
		private Text _title;

		[SerializeField]
		private RectTransform _itemsContainer;

		[SerializeField]
		private float _scrollToAnimationTime = 0.18f;

		private DailyRewardsChain _dailyrewardsDef;

		private GameObject _lastRow;

		/// <summary>
		/// Maximum number of items per row.
		/// </summary>
		private const int _itemsPerRow = 7;

		private OpenChestManager _openChestManager;

		private List<DailyRewardItem> _items;

		private DailyRewardsChainData _signeDailyRewardsChainData;

		public void Init()
		{
			_openChestManager = new OpenChestManager(_logic, _guiManager, _dataCenter);
			_dailyrewardsDef = _logic.Defs.dailyRewardsChain;
			_items = new List<DailyRewardItem>();
			// Items are created in reward table key order, which also sets their row placement.
			foreach (int key in _dailyrewardsDef.rewardTable.Keys)
			{
				CreateItem(key);
			}
			StartCoroutine(ScrollToLastAvailableItem());
			_signeDailyRewardsChainData = _logic.Data.self.dailyRewardsChainData;
			SetTitle();
			if (_signeDailyRewardsChainData == null)
			{
				return;
			}
			// Removing the handler first keeps a repeated Init from subscribing twice.
			_signeDailyRewardsChainData.streakCountChanged -= OnStreakCountChanged;
			_signeDailyRewardsChainData.streakCountChanged += OnStreakCountChanged;
		}

		public IEnumerator ScrollToLastAvailableItem()
		{
			// Sizes are read only after the end of the frame in which the items were created.
			yield return new WaitForEndOfFrame();
			MovementAnimation scrollAnimationHelper = new MovementAnimation(this);
			DailyRewardItem item = _items.LastOrDefault((DailyRewardItem z) => z.IsReadyToClaim);
			if (item != null)
			{
				// With a 600 high scroll view and 200 high items this gives ceil(-3) = -3; a row
				// index of 5 then yields (200 + 10) * 2 = 420, and any negative target is clamped
				// to 0.
				int rowOffset = Mathf.CeilToInt(0f - _scroll.gameObject.RectTransform().rect.height / _heroItemPrefab.RectTransform().rect.height);
				int rowIndex = item.RowIndex;
				float targetY = (_heroItemPrefab.RectTransform().rect.height + 10f) * (rowIndex + rowOffset);
				Vector3 targetPosition = new Vector3(_itemsContainer.anchoredPosition.x, (targetY < 0f) ? 0f : targetY, 0f);
				scrollAnimationHelper.MoveAnimated(_itemsContainer.anchoredPosition, targetPosition, _scrollToAnimationTime, SetCurrentLookPoint, true);
			}
		}

		private void SetCurrentLookPoint(Vector3 targetPos)
		{
			_itemsContainer.anchoredPosition = targetPos;
		}

		private void CreateItem(int rewardKeyInTable)
		{
			DailyRewardItem dailyRewardItem = null;
			// Opens a new row when none exists or the current one holds 7 items, so 10 rewards
			// give rows of 7 and 3.
			if (_lastRow == null || _lastRow.transform.childCount >= _itemsPerRow)
			{
				_lastRow = _rowPrefab.InstantiateInParent(_rowsContainer, false);
			}
			ChainEventRewardDef chainEventRewardDef = _dailyrewardsDef.rewards[_dailyrewardsDef.rewardTable[rewardKeyInTable]];
			// Rewards with heroes use the hero prefab; all others use the common one.
			dailyRewardItem = ((chainEventRewardDef.heroes == null) ? _commonItemPrefab.gameObject.InstantiateInParent<DailyRewardItem>(_lastRow) : _heroItemPrefab.gameObject.InstantiateInParent<DailyRewardItem>(_lastRow));
			dailyRewardItem.ClickCallback += ItemClicked;
			// The current row count is passed as the item's row number.
			dailyRewardItem.InitRewardItem(_logic, chainEventRewardDef, rewardKeyInTable, _rowsContainer.childCount);
			_items.Add(dailyRewardItem);
		}

		private void ItemClicked(DailyRewardItem item)
		{
			// Items that cannot be claimed only open the presentation of their first hero boost,
			// if they have one.
			if (!item.IsReadyToClaim)
			{
				if (item.RewardDef.heroes != null)
				{
					HeroBoostRewardDef heroBoost = item.RewardDef.heroes.First();
					_guiManager.TryGetOrCreate<ScreenHeroPresentation>(DisplayMode.DialogAddFront, true)
						.Init(heroBoost);
				}
				return;
			}
			// The result arrives through OnClaimed; the chest or resource feedback below starts
			// without waiting for it.
			_logic.Commands.ClaimDailyReward(item.RewardId, OnClaimed);
			if (item.RewardDef.chests != null)
			{
				OpenChests(item.RewardDef);
			}
			else if (item.RewardDef.resources != null)
			{
				item.ShowRealRewardAnimation();
			}
			item.CheckItemState(_logic);
		}

		private void OnClaimed(OpenChestResult[] result)
		{
			// Null or empty results show nothing.
			if (result != null && result.Length != 0)
			{
				_openChestManager.ShowChestResult(result);
			}
		}

		private void OpenChests(ChainEventRewardDef def)
		{
			// Opens the given count of each chest id in the reward.
			foreach (KeyValuePair<string, int> chest in def.chests)
			{
				_openChestManager.OpenChests(chest.Key, chest.Value);
			}
		}

		public void LockScroll(bool locked)
		{
			_scroll.enabled = !locked;
		}

		private void SetTitle()
		{
			_title.text = Locale.TryGet("daily_rewards_dialog_streak_counter", new object[]
			{
				_logic.Data.self.dailyRewardsChainData.streakCount
			}).ToUpperInvariant();
		}

		/// <summary>
		/// Every item re-checks its claim state and the title shows the new streak.
		/// </summary>
		private void OnStreakCountChanged(int newStreak)
		{
			foreach (DailyRewardItem item in _items)
			{
				item.CheckItemState(_logic);
			}
			SetTitle();
		}

		protected override void OnDispose()
		{
			base.OnDispose();
			// Stops the scroll coroutine so it cannot read items after the list is cleared.
			StopAllCoroutines();
			_items.Clear();
			if (_signeDailyRewardsChainData != null)
			{
				_signeDailyRewardsChainData.streakCountChanged -= OnStreakCountChanged;
			}
		}
	}
}
