/*
 * Dialog describing the subscription: whether it is active, the time to the next collection, the
 * daily "real" bonus, and either days left or earned points. It also shows a bar of bonus tiers.
 * Init reads state from the shared logic data and selects a tier on the bar, and the bar reports
 * each selection to OnSelected. OnSelected rebuilds up to three reward elements from that tier's
 * chest. OnActivateClicked closes this dialog and opens the premium market on the subscription
 * offer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Services.ViewServices;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Locale;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/SubscriptionDialog")]
    public class SubscriptionDialog : GuiController
    {
        [SerializeField] private SubscriptionPointsBarElement _bar;
        [SerializeField] private GameObject _activeSubscriptionPanel;
        [SerializeField] private GameObject _inactiveSubscriptionPanel;

        [SerializeField] private TimeProgressBar _timer;
        [SerializeField] private Text _realBonusText;
        [SerializeField] private Text _daysLeft;

        [SerializeField] private Text _rewardsText;
        [SerializeField] private Text _pointsEarned;
        [SerializeField] private Transform _rewardsContainer;
        [SerializeField] private SubscriptionRewardElement _rewardItemPrefab;

        /// <summary>
        /// Reward elements currently shown; they are destroyed and replaced each time a tier is
        /// selected.
        /// </summary>
        private List<SubscriptionRewardElement> _rewards = new List<SubscriptionRewardElement>();

        public void Init()
        {
            var time = _logic.TimeProvider.GetTime();
            var subscription = _logic.Data.self.subscription;
            // The subscription counts as active when it exists and its end time is still ahead of
            // the current time.
            var isActive = subscription != null && subscription.endTime > time;
            _inactiveSubscriptionPanel.gameObject.SetActive(!isActive);
            _activeSubscriptionPanel.gameObject.SetActive(isActive);
            var points = _logic.Data.self.subscription != null ? _logic.Data.self.subscription.points : 0;

            if (isActive)
            {
                long nextCollectTime = (long)subscription.nextCollectTime;
                // A collect time already in the past is clamped to now, so the timer starts at
                // zero rather than at a negative value.
                if (nextCollectTime <= time)
                {
                    nextCollectTime = time;
                }
                _timer.StartTick(nextCollectTime - time);
                _realBonusText.text = subscription.dailyResources["real"].ToString();
                int daysCount = 0;
                long endTime = nextCollectTime;
                // Each pass moves endTime on with GetNextDayStartTime in the subscription's time
                // zone until it reaches the end time. If each step lands on the next day start, a
                // next collect at a day start with the end two and a half days later takes three
                // passes and shows 3.
                while (endTime < subscription.endTime)
                {
                    endTime = (long)_logic.Queries.GetNextDayStartTime(endTime, subscription.timeZone);
                    daysCount++;
                }

                _daysLeft.text = daysCount.ToString();
            }
            else
            {
                _pointsEarned.text = points.ToString();
            }

            _bar.Init(_logic, OnSelected);
            var subscriptionDef = _logic.Defs.subscription;
            // With no points the last tier is selected. Otherwise the last tier in order whose
            // threshold is met is selected, or index 0 when none is met. For example, thresholds
            // 10, 50 and 100 with 60 points select index 1.
            if (points == 0)
            {
                _bar.SetSelected(subscriptionDef.bonusRewards.Length - 1);
            }
            else
            {
                var maxDefIndex = 0;
                for (int i = 0; i < subscriptionDef.bonusRewards.Length; i++)
                {
                    if (points >= subscriptionDef.bonusRewards[i].points)
                    {
                        maxDefIndex = i;
                    }
                }

                _bar.SetSelected(maxDefIndex);
            }
        }

        public void OnActivateClicked()
        {
            Close();
            var screen = _guiManager.TryGetOrCreate<ScreenPlayerMarket>();
            screen.Init(MarketType.Premium, DefTools.GetSubscriptionInAppDefId(_logic.Defs));
        }

        private void OnSelected(SubscriptionBonusDef subscriptionBonusDef)
        {
            foreach (var r in _rewards)
            {
                Destroy(r.gameObject);
            }

            _rewards = new List<SubscriptionRewardElement>();
            // A tier without its own description falls back to the shared localization key.
            _rewardsText.text = Elravan.Locale.Locale.TryGet(subscriptionBonusDef.desc ?? "subscription_rewards_desc");
            if (subscriptionBonusDef.chestId != null)
            {
                var chestDef = _logic.Defs.chests[subscriptionBonusDef.chestId];
                List<ChestRewardCategory> rewardCategories = new List<ChestRewardCategory>();
                // Rewards from all categories are merged into one list. Only hero parts and hero
                // boost consumables are collected, keyed by def id, so the first entry for an id
                // wins.
                foreach (var value in chestDef.rewardCategories.Values)
                {
                    rewardCategories.AddRange(value);
                }

                Dictionary<string, RewardData> rewards = new Dictionary<string, RewardData>();
                foreach (var reward in rewardCategories)
                {
                    if (reward.reward.heroPart != null && !rewards.ContainsKey(reward.reward.heroPart.defId))
                    {
                        // The count label is "xN" when min equals max and "xMin-Max" otherwise;
                        // for example, min 2 and max 5 give "x2-5".
                        var counts = reward.reward.heroPart.min == reward.reward.heroPart.max ? $"x{reward.reward.heroPart.max}" : $"x{reward.reward.heroPart.min}-{reward.reward.heroPart.max}";
                        rewards[reward.reward.heroPart.defId] = new RewardData(RewardData.ChestRewardType.HeroPart, reward.reward.heroPart.defId, reward.uiOrder ?? 0, counts);
                    }

                    if (reward.reward.heroBoostConsumable != null && !rewards.ContainsKey(reward.reward.heroBoostConsumable.defId))
                    {
                        rewards[reward.reward.heroBoostConsumable.defId] = new RewardData(RewardData.ChestRewardType.Consumable, reward.reward.heroBoostConsumable.defId, reward.uiOrder ?? 0, null);
                    }
                }

                // Only the three rewards with the lowest UiOrder are shown, and a missing uiOrder
                // counts as 0.
                rewards.OrderBy(a => a.Value.UiOrder).Take(3).ForEach(e =>
                {
                    var rewardElement = _rewardItemPrefab.gameObject.InstantiateInParent<SubscriptionRewardElement>(_rewardsContainer, false);
                    switch (e.Value.Type)
                    {
                        case RewardData.ChestRewardType.Consumable:
                            rewardElement.Init(_logic.Defs.heroBoostConsumables[e.Value.Id].icon, false, false, e.Value.Counts);
                            break;
                        case RewardData.ChestRewardType.HeroPart:
                            HeroDef heroDef = _logic.Defs.heroes[e.Value.Id];
                            // Hero part elements open the hero info dialog with the hero's boost
                            // when clicked; consumables get no click action.
                            rewardElement.Init(_logic.Defs.heroes[e.Value.Id].smallIcon, true, heroDef.uniqueSubscriptionHero ?? false, e.Value.Counts, () => _guiManager.ShowDialog<InfoHeroDialog>().Init(e.Value.Id, heroDef.boost));
                            break;
                    }

                    _rewards.Add(rewardElement);
                });
            }
        }

        /// <summary>
        /// Read-only entry for one chest reward to display: its kind, def id, count label (null for
        /// consumables) and sort order.
        /// </summary>
        private class RewardData
        {
            public readonly ChestRewardType Type;
            public readonly string Id;
            public readonly string Counts;
            public readonly int UiOrder;

            public RewardData(ChestRewardType type, string id, int uiOrder, string counts)
            {
                Type = type;
                Id = id;
                UiOrder = uiOrder;
                Counts = counts;
            }

            public enum ChestRewardType
            {
                HeroPart,
                Consumable
            }
        }
    }
}
