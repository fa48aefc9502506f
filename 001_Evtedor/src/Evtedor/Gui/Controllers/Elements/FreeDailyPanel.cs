/*
 * Builds the panel of claimable entries: the regular free chest when it is available and due, plus
 * one entry for the highest available daily reward chain reward. Any change rebuilds the panel
 * from scratch, whether a free chest replacement, a replacement of the chain data object, or a
 * change to its claimed ids or streak count. The panel hides itself when it has no entry or a
 * tutorial is active. SignOnChanges moves the claim and streak handlers to each new chain data
 * object, and Dispose destroys the items and removes the handlers.
 */
using System;
using Elravan.Utils;
using Evtedor.Gui.Controllers.NpcChain;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace Evtedor.Gui.Controllers.Elements
{
    public class FreeDailyPanel : MonoBehaviour, IDisposable
    {
        [SerializeField]
        private DailyRewardItem _chestItemPrefab;
        private ISharedLogic _logic;
        private IDataCenter _dataCenter;
        private IGuiManager _guiManager;
        /// <summary>
        /// The chain data object the handlers were last attached to, so Unsubscribe can detach from
        /// it after it is replaced.
        /// </summary>
        private DailyRewardsChainData _signeDailyRewardsChainData;
        /// <summary>
        /// Stays false during the first Init, so the SignOnChanges call made there does not build
        /// items before Init's own InitItems.
        /// </summary>
        private bool _inited;

        private readonly List<DailyRewardItem> _dailyItems = new List<DailyRewardItem>();

        public void Init(ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter)
        {
            _logic = logic;
            _guiManager = guiManager;
            _dataCenter = dataCenter;
            // Removing the handler before adding it keeps a single free chest subscription if Init
            // runs more than once.
            _logic.Data.self.freeChest.regularChanged -= OnFreeChestChanged;
            _logic.Data.self.freeChest.regularChanged += OnFreeChestChanged;
            _logic.Data.self.dailyRewardsChainDataChanged += SignOnChanges;
            SignOnChanges(_logic.Data.self.dailyRewardsChainData);
            InitItems();
            _inited = true;
        }

        public void OnStreakCountChanged(int streak)
        {
            InitItems();
        }

        public void OnClaimedIdsChanged(int[] ids)
        {
            InitItems();
        }

        private void Unsubscribe()
        {
            if (_signeDailyRewardsChainData == null)
                return;
            _signeDailyRewardsChainData.claimedIdsChanged -= OnClaimedIdsChanged;
            _signeDailyRewardsChainData.streakCountChanged -= OnStreakCountChanged;
        }

        private void SignOnChanges(DailyRewardsChainData newData)
        {
            // Detaches from the previous chain data object before attaching to the new one.
            Unsubscribe();
            _signeDailyRewardsChainData = newData;
            _logic.Data.self.dailyRewardsChainData.claimedIdsChanged += OnClaimedIdsChanged;
            _logic.Data.self.dailyRewardsChainData.streakCountChanged += OnStreakCountChanged;
            if (_inited)
                InitItems();
        }

        public void Dispose()
        {
            ClearItems();
            if (_logic != null)
            {
                _logic.Data.self.freeChest.regularChanged -= OnFreeChestChanged;
                _logic.Data.self.dailyRewardsChainDataChanged -= SignOnChanges;
                _logic.Data.self.dailyRewardsChainData.claimedIdsChanged -= OnClaimedIdsChanged;
                _logic.Data.self.dailyRewardsChainData.streakCountChanged -= OnStreakCountChanged;
            }
            Unsubscribe();
        }

        private void OnFreeChestChanged(FreeChestData_regular a)
        {
            InitItems();
        }

        private void InitItems()
        {
            // Every rebuild starts from an empty panel, so entries never pile up.
            ClearItems();
            var active = false;

            var nowTime = _logic.TimeProvider.GetTime();
			if (_logic.Queries.IsFreeChestAvailable(nowTime))
            {
                var regularFreeChestId = _logic.Queries.GetFreeChestId();
				var nextChestTime = (long)_logic.Queries.GetFreeChestTime();
                // Uses >=, so the chest counts as due at exactly the next chest time.
                if (nowTime >= nextChestTime)
                {
                    active = true;
                    var chestItem = CreateItem();
                    chestItem.InitPanelChestItem(_logic, regularFreeChestId);
                    // The click claims the chest id captured when this item was built.
                    chestItem.ClickCallback += (item) =>
                    {
                        _logic.Commands.ClaimFreeChest(_logic, _guiManager, _dataCenter, regularFreeChestId);
                    };
                }
            }

            // The |= keeps the panel active if the chest entry already made it so.
            active |= InitDailyRewardChainItem();

            // An active tutorial hides the panel even when entries exist.
            if (_dataCenter.Tutorial.IsTutorActive)
                active = false;

            gameObject.SetActive(active);
        }


        private bool InitDailyRewardChainItem()
        {
            var available = _logic.Queries.GetAvailableFreeDailyRewards();
            // An empty result adds no entry and does not make the panel active.
            if (available.Length <= 0)
                return false;
            var rewardItem = CreateItem();
            // Only the highest id is shown. For example, available ids {2, 5} show reward 5, and
            // the click opens the full daily reward dialog.
            rewardItem.InitPanelRewardItem(_logic, available.Max());
            rewardItem.ClickCallback += lastItem =>
            {
				_guiManager.ShowDialog<DailyRewardDialog>().Init();
            };
            return true;
        }

        private void ClearItems()
        {
            foreach (var item in _dailyItems)
            {
                // Skips items that Unity already destroyed, which compare equal to null.
                if (item == null)
                    continue;
                Destroy(item.gameObject);
            }
            _dailyItems.Clear();
        }

        private DailyRewardItem CreateItem()
        {
            // Each created item is recorded in _dailyItems so ClearItems can destroy it on the
            // next rebuild or on Dispose.
            var daily = _chestItemPrefab.gameObject.InstantiateInParent<DailyRewardItem>(gameObject.transform);
            _dailyItems.Add(daily);
            return daily;
        }
    }
}
