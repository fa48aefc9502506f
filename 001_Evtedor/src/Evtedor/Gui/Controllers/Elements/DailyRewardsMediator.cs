/*
 * Drives the daily-reward widget: it picks which day of the reward chain to show, marks that day
 * as ready or counting down, and hides itself once the whole chain is claimed. Init subscribes to
 * replacement of the player's chain data and to claimed-id and streak changes on it, and each of
 * these events rebuilds the view through InitItem. While a reward cannot yet be claimed, a global
 * tick fires at the next streak-day boundary and asks the shared logic to update the chain. Update
 * redraws the countdown every frame. Dispose, also run from OnDestroy, removes the subscriptions
 * and the tick.
 */
using System;
using System.Linq;
using Elravan.Locale;
using Evtedor.Gui.Controllers.NpcChain;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;
using DailyRewardsChainData = lanvetor.evtedor.gameData.DailyRewardsChainData;
using KeyValuePair = System.Collections.Generic.KeyValuePair<int, string>;
using Elravan.Common;

namespace Evtedor.Gui.Controllers.Elements
{
    public class DailyRewardsMediator : MonoBehaviour, IDisposable
    {
        /// <summary>
        /// One instance is reused for every tooltip reposition.
        /// </summary>
        private readonly TooltipRepositioner _repositioner = new TooltipRepositioner();

        [SerializeField]
        private Image _title;
        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private Image _content;
        [SerializeField]
        private Text _countdownText;
        [SerializeField]
        private GameObject _tooltip;
        [SerializeField]
        private Toggle _toggle;
        [SerializeField]
        private Material _rewardGlowMaterial;
        [SerializeField]
        private SpritesMap _spritesMap;
        [SerializeField]
        private DailyRewardItem _dailyRewardItem;
        private Sprite _originalTitleSprite;
        private Sprite _originalContentSprite;
        private ISharedLogic _logic;
        private ITickEvent _nextRewardTick;
        private IGuiManager _guiManager;
        /// <summary>
        /// Reward table ordered by day key; as a LINQ OrderBy result it is re-sorted each time it
        /// is enumerated.
        /// </summary>
        private IOrderedEnumerable<KeyValuePair> _sortedRewardTable;
        /// <summary>
        /// Chain data that the claimed and streak handlers were last attached to, so Unsubscribe
        /// can detach from it after the data is replaced.
        /// </summary>
        private DailyRewardsChainData _signeDailyRewardsChainData;

        /// <summary>
        /// 24 * 60 * 60 * 1000 = 86,400,000 ms in one day.
        /// </summary>
        private long _DAY_IN_MS = 24 * 60 * 60 * 1000;
        /// <summary>
        /// Extra whole days, in ms, added to the countdown; -1 means no countdown is drawn.
        /// </summary>
        private long _daysForNextDailyRewardIMS = -1;
        /// <summary>
        /// Blocks SignOnChanges from calling InitItem during Init, before the sorted table exists.
        /// </summary>
        private bool _inited;
        private string _countdownString;

        public void Init(ISharedLogic logic, IGuiManager guiManager)
        {
            _guiManager = guiManager;
            _logic = logic;
            _logic.Data.self.dailyRewardsChainDataChanged += SignOnChanges;
            // Runs the handler once by hand so the current data gets subscribed; _inited is still
            // false here, so no rebuild happens yet.
            SignOnChanges(_logic.Data.self.dailyRewardsChainData);
            _sortedRewardTable = _logic.Defs.dailyRewardsChain.rewardTable.OrderBy(z => z.Key);

            InitItem();
            _inited = true;
        }

        private void Unsubscribe()
        {
            // Nothing has been subscribed before the first SignOnChanges.
            if (_signeDailyRewardsChainData == null)
                return;
            _signeDailyRewardsChainData.claimedIdsChanged -= OnClaimedIdsChanged;
            _signeDailyRewardsChainData.streakCountChanged -= OnStreakCountChanged;
        }

        private void SignOnChanges(DailyRewardsChainData newData)
        {
            Unsubscribe();
            _signeDailyRewardsChainData = newData;
            _logic.Data.self.dailyRewardsChainData.claimedIdsChanged += OnClaimedIdsChanged;
            _logic.Data.self.dailyRewardsChainData.streakCountChanged += OnStreakCountChanged;
            if (_inited)
                InitItem();
        }

        private void SetupTick()
        {
            DisposeTick();

            var currentDateTime = _logic.TimeProvider.GetTime();
            // Milliseconds until the next streak-count day; the tick fires then and refreshes the
            // chain.
            var timeToReward = (long)_logic.Queries.GetTimeForNextDailyStreakCountDay(currentDateTime);
            _nextRewardTick = _logic.GlobalTicks.AddIn(timeToReward, UpdateDailyReward);
        }

        private void InitItem()
        {
            // Clears the item and cancels any tick so each rebuild starts from nothing.
            _dailyRewardItem.Clear();
            DisposeTick();

            var unclaimedRewards = _logic.Queries.GetAvailableFreeDailyRewards();
            var claimedRewardsIds = _logic.Data.self.dailyRewardsChainData.claimedIds;
            KeyValuePair currentReward;
            if (unclaimedRewards.Length == 0 && _logic.Data.self.dailyRewardsChainData != null)
            {
                // With nothing to claim, the first day not yet claimed is shown as upcoming.
                // Example: keys 1..7 with {1,2} claimed gives day 3; with all seven claimed, Last
                // gives 7.
                currentReward = _sortedRewardTable.Any(z => !claimedRewardsIds.Contains(z.Key)) ? _sortedRewardTable.First(z => !claimedRewardsIds.Contains(z.Key)) : _sortedRewardTable.Last();
            }
            else
            {
                // With rewards to claim, the highest unclaimed day is shown, so unclaimed {3,4}
                // gives 4. Last with a predicate throws when no table key matches.
                currentReward = _sortedRewardTable.Last(z => unclaimedRewards.Contains(z.Key));
            }

            // Reached only when the whole chain is claimed; the widget is hidden and nothing else
            // is set.
            if (unclaimedRewards.Length == 0 && claimedRewardsIds.Contains(currentReward.Key))
            {
                gameObject.SetActive(false);
                return;
            }
            gameObject.SetActive(true);
            var chainEventRewardDef = _logic.Defs.dailyRewardsChain.rewards[currentReward.Value];
            _dailyRewardItem.gameObject.SetActive(true);
            _dailyRewardItem.InitRewardItem(_logic, chainEventRewardDef, currentReward.Key, -1);
            _titleText.text = Locale.TryGet("daily_reward_item_day_label", currentReward.Key);
            // A day outside the unclaimed list is still ahead, so it gets a countdown; otherwise
            // it is shown as ready to claim.
            if (!unclaimedRewards.Contains(currentReward.Key))
            {
                SetUnavailableToClaim();
            }
            else
            {
                SetReadyToClaim();
            }
        }

        private void SetUnavailableToClaim()
        {
            SetupTick();

            var numDaysForNext = _logic.Queries.GetDaysForNextDailyReward();
            // Example: 3 days to the next reward gives (3 - 1) * 86,400,000 = 172,800,000 ms.
            // UpdateTime adds the live time to the next day boundary on top of this.
            _daysForNextDailyRewardIMS = (numDaysForNext - 1) * _DAY_IN_MS;
            _countdownString = Locale.TryGet("free_chest_countdown");
            // Removes the glow material that SetReadyToClaim may have applied.
            GuiEffect.Reset(_content.gameObject, this);
            _title.sprite = _spritesMap["default"];
            _content.sprite = _spritesMap["defaultContent"];
        }

        private void SetReadyToClaim()
        {
            // A negative value makes UpdateTime stop, so the ready label is not overwritten.
            _daysForNextDailyRewardIMS = -1;
            _countdownText.text = Locale.TryGet("daily_rewards_chain_take_daily_reward_label");
            _content.sprite = _spritesMap["readyContent"];
            _title.sprite = _spritesMap["ready"];
            GuiEffect.SetCustomMaterial(_content.gameObject, this, _rewardGlowMaterial, true);
        }


        public void ToogleHandler()
        {
            // Only switching the toggle on while a reward is claimable opens the dialog; in that
            // case the tooltip is left unchanged.
            if (_dailyRewardItem.IsReadyToClaim && _toggle.isOn)
            {
                GoToDailyRewardDialog();
            }
            else
            {
                StartCoroutine(TooltipTailReposition(_content.rectTransform));
                _tooltip.SetActive(_toggle.isOn);
            }
        }

        private System.Collections.IEnumerator TooltipTailReposition(RectTransform tailTarget)
        {
            // The coroutine runs up to this yield right away, so the reposition happens at the end
            // of the frame, after the caller has activated the tooltip.
            yield return new WaitForEndOfFrame();

            // Expects the tooltip's first child to be the part that gets moved.
            Transform tooltipContent = _tooltip.gameObject.transform.GetChild(0);
            _repositioner.Reposition(tooltipContent, tailTarget);
        }

        public void GoToDailyRewardDialog()
        {
            var dialog = _guiManager.ShowDialog<DailyRewardDialog>();
            dialog.Init();
        }

        private void UpdateDailyReward()
        {
            // The callback rebuilds the item after the command completes.
            _logic.Commands.UpdateDailyRewardsChain(() => InitItem());
        }

        private void Update()
        {
            UpdateTime();
        }

        private void UpdateTime()
        {
            if (_daysForNextDailyRewardIMS < 0)
                return;

            var currentDateTime = _logic.TimeProvider.GetTime();
            // Example: 172,800,000 ms of extra days plus 3,600,000 ms to the boundary gives
            // 176,400,000 ms for the formatter.
            var deltaTime = _daysForNextDailyRewardIMS + (long)_logic.Queries.GetTimeForNextDailyStreakCountDay(currentDateTime);
            var result = Converter.MsToFormatedString(deltaTime, false, false, false);
            // Places the formatted time into the localized countdown format string.
            _countdownText.text = string.Format(_countdownString, result);
        }

        private void OnClaimedIdsChanged(int[] ids)
        {
            InitItem();
        }

        private void OnStreakCountChanged(int count)
        {
            InitItem();
        }

        private void DisposeTick()
        {
            if (_nextRewardTick != null)
            {
                _nextRewardTick.Dispose();
            }
            _nextRewardTick = null;
        }

        public void Dispose()
        {
            // Stops a pending tooltip reposition.
            StopAllCoroutines();
            DisposeTick();
            Unsubscribe();
            if (_logic != null)
            {
                // Also detaches from the current chain data and from the replacement event itself.
                _logic.Data.self.dailyRewardsChainData.claimedIdsChanged -= OnClaimedIdsChanged;
                _logic.Data.self.dailyRewardsChainData.streakCountChanged -= OnStreakCountChanged;
                _logic.Data.self.dailyRewardsChainDataChanged -= SignOnChanges;
            }
        }

        void OnDestroy()
        {
            Dispose();
        }
    }
}
