/*
 * Shows a purchasable offer dialog with up to four offers as tabs, filling the selected offer's
 * price, countdown, real-currency amounts and reward list. InitLocal or InitGlobal picks and
 * orders the active offers, then Init builds the tabs and selects one through SetCurTab, which
 * rebuilds all content in InitContent. _current is the shared state that price lookup, rewards,
 * statistics and purchase all read, so it must be set before any of them run. Buying subscribes to
 * payment events and locks hero buttons until the purchase either fails or succeeds, and OnDispose
 * unsubscribes, stops timers and coroutines and reports a closed revenue wall.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Elravan.Gui;
using Elravan.Log;
using Elravan.Payments;
using Elravan.Common;
using Elravan.Locale;
using Elravan.SharedLogic;
using Evtedor.Extension;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/OfferDialog")]
    public class OfferDialog : GuiController
    {
        [SerializeField] private Text _realRewardText;
        [SerializeField] private Text _realBonusText;
        [SerializeField] private GameObject _realBonusObject;
        [SerializeField] private Text _profitLabelText;
        [SerializeField] private Text _timeLimitText;
        [SerializeField] private Text _priceText;
        [SerializeField] private GameObject _priceThrobber;
        [SerializeField] private ScrollRect _scrollRect;
        [SerializeField] private RectTransform _scrollRoot;
        [SerializeField] private ContentSizeFitter _sizeFitter;
        [SerializeField] private GameObject _lineItemPrefab;
        [SerializeField] private GameObject _rewardItemPrefab;
        [SerializeField] private GameObject _rewardAbilitySetPrefab;
        [SerializeField] private GameObject _tabsObject;
        [SerializeField] private OfferDialogTab[] _tabs;
        [SerializeField] private SpritesMap _sprites;

        private double _offerEndTime;
        private ITickEvent _offerEndTick;
        private List<OfferData> _offers;
        private OfferData _current;
        /// <summary>
        /// Starts at -1 so the first SetCurTab call is never skipped as a repeat of the current
        /// tab.
        /// </summary>
        private int _curTab = -1;
        private Coroutine _coroutine;

        /// <summary>
        /// Hero reward items from the last InitRewards, kept so their hero buttons can be locked
        /// while a purchase is in progress.
        /// </summary>
        private readonly List<OfferRewardItem> _heroRewardItems = new List<OfferRewardItem>();

        /// <summary>
        /// Wall id last reported as displayed to the revenue service, or null; used to send a
        /// matching wall-closed notification.
        /// </summary>
        private string _lastWallId;

        public static void TryToShowForcedDialog(ISharedLogic logic, IDataCenter dataCenter, IGuiManager guiManager)
        {
            // Nothing is shown when there are no active offers or a tutorial is running.
            OfferData[] offers = logic.Queries.GetActiveOffers(logic.TimeProvider.GetTime());
            if (offers.Length == 0 || (dataCenter.Tutorial != null && dataCenter.Tutorial.IsTutorActive)) return;

            int forceShowAtSession = logic.Defs.offerSettings.local.forceShowAtSession;

            // An offer is forced every forceShowAtSession sessions counted from its startSession;
            // e.g. with startSession 3 and forceShowAtSession 5 it is forced at sessions 3, 8, 13,
            // but not at 10, where (10-3)%5 is 2.
            var forceOffers = offers.Where(o => (logic.Data.self.sessionNumber - o.startSession) % forceShowAtSession == 0).ToList();
            if (forceOffers.Count <= 0) return;

            // A single forced global offer makes the whole dialog global; otherwise the local
            // dialog opens on the first forced offer's tier.
            if (forceOffers.FirstOrDefault(o => o.type == "global") != null)
            {
                guiManager.ShowDialog<OfferDialog>().InitGlobal();
            }
            else
            {
                guiManager.ShowDialog<OfferDialog>().InitLocal(forceOffers[0].tier);
            }
        }

        public void InitLocal(string tier = null, string slot = null)
        {
            List<OfferData> offers = _logic.Queries.GetActiveLocalOffers(_logic.TimeProvider.GetTime()).ToList();
            // Offers are sorted by price descending, and equal prices by offerSlot descending, so
            // the most expensive offer comes first and its index matches tab 0.
            offers.Sort((o1, o2) =>
            {
                int comparationResult = -(o1.GetPrice(_logic.Defs).CompareTo(o2.GetPrice(_logic.Defs)));
                if (comparationResult == 0)
                {
                    return -(o1.offerSlot.CompareTo(o2.offerSlot));
                }
                else
                {
                    return comparationResult;
                }
            });

            int idx = 0;
            // Without a tier, or when no offer matches the tier and optional slot, the dialog
            // opens on index 0.
            if (tier != null)
            {
                OfferData offerData = offers.FirstOrDefault(o => o.tier == tier && (slot == null || o.offerSlot == slot));
                if (offerData != null)
                {
                    idx = offers.IndexOf(offerData);
                }
            }

            Init(offers, idx);
        }

        public void InitGlobal()
        {
            Init(_logic.Queries.GetActiveGlobalOffers(_logic.TimeProvider.GetTime()).ToList(), 0);
        }

        private void Init(List<OfferData> offers, int selectedIdx = 0)
        {
            // Init needs at least one offer, since _current and the selected tab are taken from
            // the list by index.
            if (offers == null || offers.Count == 0)
                throw new ArgumentException("offers");
            _offers = offers;
            _current = _offers[selectedIdx];
            InitTabs();
            // The tab's Id is parsed as an int in SetCurTab and used as an index into _offers, so
            // tab Ids must be the numeric positions of the tabs.
            SetCurTab(_tabs[selectedIdx].Id);
        }

        protected override void OnDispose()
        {
            // A revenue wall that was reported displayed is reported closed when the dialog goes
            // away, pairing the earlier NotifyOfferWallDisplayed.
            if (_lastWallId != null)
            {
                IScientificRevenueService srService = ViewModel.ModelUse<IScientificRevenueService>();
                srService.Notifier.NotifyWallClosed();
            }

            if (_coroutine != null)
                StopCoroutine(_coroutine);
            _coroutine = null;

            if (_offers != null)
            {
                _offers.Clear();
                _offers = null;
            }
            // Disposing the end tick keeps the scheduled Close from firing on a disposed dialog.
            if (_offerEndTick != null)
                _offerEndTick.Dispose();
            _offerEndTick = null;
            CloseOverlay();
            _payments.PurchaseFailed -= OnPurchaseFailed;
            _payments.PurchaseSucceeded -= OnPurchaseSucceeded;
            _payments.PricesInited -= TrySetPrice;
            base.OnDispose();
        }

        /// <summary>
        /// Prices come from the payment service; until they are ready the throbber is shown and
        /// TrySetPrice runs on PricesInited.
        /// </summary>
        private void InitPrice()
        {
            if (_payments.PricesInitialized)
            {
                TrySetPrice();
            }
            else
            {
                // Removing before adding keeps the handler subscribed once even when InitPrice
                // runs again on each tab switch.
                _payments.PricesInited -= TrySetPrice;
                _payments.PricesInited += TrySetPrice;
                SetPriceLabel(null);
            }
        }

        /// <summary>
        /// A null price shows the loading throbber with an empty label; any other value hides the
        /// throbber and shows the text.
        /// </summary>
        private void SetPriceLabel(string price)
        {
            if (price == null)
            {
                _priceThrobber.SetActive(true);
                _priceText.text = string.Empty;
            }
            else
            {
                _priceThrobber.SetActive(false);
                _priceText.text = price;
            }
        }

        private void TrySetPrice()
        {
            // The throbber is shown first, so when no store item is found the label stays in the
            // loading state and only errors are logged.
            SetPriceLabel(null);
            InAppItem item = GetPurchasableItemForOffer();
            if (item == null)
            {
                Tracer.Log("Error for tier=" + _current.tier + " and offerSlot=" + _current.offerSlot, TagType.Assets);
                Tracer.LogError("No iap item for offer found", TagType.Assets);
                return;
            }
            SetPriceLabel(item.PriceLabel);
        }

        private InAppItem GetPurchasableItemForOffer()
        {
            // Revenue-service offers carry their own sku; other offers use the product definition
            // whose valueId equals the tier and whose offerSlot matches, and First throws if none
            // does.
            string productId =
                _current.IsScientificRevenueOffer() ? _current.srData.sku :
                _logic.Defs.products.First(p => p.Value.valueId == _current.tier && p.Value.offerSlot == _current.offerSlot).Key;
            // Returns null when the payment service has no loaded item with that product id.
            return _payments.InAppItems.FirstOrDefault(i => i.ProductId == productId);
        }

        private void UpdateTime()
        {
            // Remaining time is the offer end time minus the current time provider time; it is
            // refreshed from FixedUpdate.
            long timeLeft = (long)_offerEndTime - _logic.TimeProvider.GetTime();
            _timeLimitText.text = Converter.MsToFormatedString(timeLeft, false, false, false);
        }

        private void InitTabs()
        {
            int count = _offers.Count;
            // The layout has four tab slots, so one to four offers are accepted.
            if (count < 1 || count > 4)
                throw new Exception("Only tab count between 1 and 4 is supported");
            bool multiTab = count > 1;
            _tabsObject.gameObject.SetActive(multiTab);
            // A single offer hides the tab strip and moves the animated panel to horizontal zero.
            if (!multiTab)
            {
                var animRect = _gentleAnimation.gameObject.RectTransform();
                animRect.anchoredPosition = new Vector2(0, animRect.anchoredPosition.y);
                return;
            }

            RectTransform tabsRt = _tabsObject.gameObject.RectTransform();
            //Шоб була рівно посередені, по дизайну
            tabsRt.anchoredPosition = new Vector2(tabsRt.anchoredPosition.x, 60 * (4 - count));
            // Tab slots from the last one down to index count are hidden, e.g. with 2 offers slots
            // 3 and 2.
            for (int i = 3; i >= count; i--)
            {
                _tabs[i].gameObject.SetActive(false);
            }
            // Distinct tiers are ordered by ascending USD price, so the cheapest tier gets sprite
            // "0", the next "1", and offers sharing a tier share a sprite.
            List<string> tierSorted = _offers.Select(o => o.tier).Distinct().ToList();
            tierSorted.Sort((t1, t2) => _logic.Defs.productValues[t1].usdPrice.CompareTo(_logic.Defs.productValues[t2].usdPrice));

            Dictionary<string, Sprite> spriteTier = new Dictionary<string, Sprite>();
            for (int i = 0; i < tierSorted.Count; i++)
            {
                spriteTier[tierSorted[i]] = _sprites.GetSprite(i.ToString());
            }

            for (int i = 0; i < count; i++)
            {
                // Tabs are labelled from count down to 1, e.g. with 3 offers tab 0 shows "3" and
                // tab 2 shows "1".
                _tabs[i].Init(spriteTier[_offers[i].tier], (count - i).ToString());
            }
        }

        public void OnTab(string tabId)
        {
            SetCurTab(tabId);
        }

        /// <summary>
        /// Without a store item for the current offer the tap does nothing.
        /// </summary>
        public void OnBuy()
        {
            InAppItem purchasableItem = GetPurchasableItemForOffer();
            if (purchasableItem == null) return;

            // Hero buttons are locked so the hero presentation can't be opened while the purchase
            // overlay is up; failure unlocks them, success closes the dialog.
            LockHeroButtons();

            BlockingOverlay.Show(_guiManager, Locale.TryGet("blocking_overlay_purchase"));
            string productId = purchasableItem.ProductId;
            // Remove-then-add keeps one subscription per handler even after repeated taps.
            _payments.PurchaseFailed -= OnPurchaseFailed;
            _payments.PurchaseFailed += OnPurchaseFailed;
            _payments.PurchaseSucceeded -= OnPurchaseSucceeded;
            _payments.PurchaseSucceeded += OnPurchaseSucceeded;
            // Payment data is saved first and the store purchase starts only from its callback.
            _logic.Commands.SavePaymentData(productId, () => { _payments.Purchase(productId); });
        }

        private void CloseOverlay()
        {
            BlockingOverlay.Hide(_guiManager);
        }

        private void OnPurchaseFailed(IPayment payment)
        {
            CloseOverlay();
            _guiManager.ShowAlert(Locale.TryGet("purchasing_item_error"));
            UnlockHeroButtons();
        }

        private void LockHeroButtons()
        {
            foreach (OfferRewardItem item in _heroRewardItems)
            {
                item.LockHeroButton();
            }
        }

        private void UnlockHeroButtons()
        {
            foreach (OfferRewardItem item in _heroRewardItems)
            {
                item.UnlockHeroButton();
            }
        }

        private void OnPurchaseSucceeded(IPayment payment)
        {
            CloseOverlay();
            Close();
            _guiManager.ShowWarning(Locale.TryGet("purchasing_item_success"), -1);
        }

        /// <summary>
        /// Selecting the already current tab is ignored, otherwise the whole content would be
        /// rebuilt.
        /// </summary>
        private void SetCurTab(string tabId)
        {
            int id = int.Parse(tabId);
            if (id == _curTab)
                return;
            _curTab = id;
            _current = _offers[id];
            // Tab visuals are only updated when the tab strip is shown, i.e. for more than one
            // offer.
            if (_tabsObject.gameObject.activeInHierarchy)
            {
                var selected = _tabs.FirstOrDefault(t => tabId == t.Id);

                if (selected == null)
                    throw new Exception("Can't find DialogTab for id : " + tabId);
                foreach (var dialogTab in _tabs)
                {
                    dialogTab.Selected = (selected == dialogTab);
                }

                // Tabs left of the selected one go to the end of the sibling order and tabs right
                // of it to the front; e.g. with 4 tabs and tab 2 selected the order becomes
                // 3,2,0,1, then 3,0,1,2 after the next step, so the selected tab is last and is
                // drawn on top.
                for (int i = 0; i < _tabs.Length; i++)
                {
                    if (i < _curTab)
                    {
                        _tabs[i].transform.SetAsLastSibling();
                    }
                    else if (i > _curTab)
                    {
                        _tabs[i].transform.SetAsFirstSibling();
                    }
                }
                selected.transform.SetAsLastSibling();

                foreach (var tab in _tabs)
                {
                    // The selected tab's button is disabled so it can't be pressed again.
                    tab.Button.enabled = tab != selected;
                }
            }
            InitContent();
        }

        private void NotifySrOnSlotChanged()
        {
            IScientificRevenueService srService = ViewModel.ModelUse<IScientificRevenueService>();

            string wallId = _current.IsScientificRevenueOffer() ? _current.srData.wallId : null;
            // Switching from a revenue wall to a different wall, or to an offer without one,
            // closes the previous wall before the new one is reported.
            if (_lastWallId != null && _lastWallId != wallId)
            {
                srService.Notifier.NotifyWallClosed();
            }

            _lastWallId = wallId;
            if (wallId != null)
            {
                srService.Notifier.NotifyOfferWallDisplayed(wallId);
            }
        }

        /// <summary>
        /// Rebuilds everything for _current: revenue notification, price, end timer, profit, real
        /// amounts, rewards and a window-open statistic event.
        /// </summary>
        private void InitContent()
        {
            NotifySrOnSlotChanged();

            InitPrice();
            _offerEndTime = _current.endTime;
            if (_offerEndTick != null)
                _offerEndTick.Dispose();
            // The dialog closes itself when the offer ends; the previous offer's tick is disposed
            // first so only the current offer's end time applies.
            _offerEndTick = _logic.GlobalTicks.AddAt(_offerEndTime, Close);
            UpdateTime();
            bool showProfit;
            // When the offer type has no showProfit entry, TryGetValue leaves showProfit false and
            // the profit label is hidden.
            _logic.Defs.offerSettings.local.showProfit.TryGetValue(_current.type, out showProfit);
            _profitLabelText.transform.parent.gameObject.SetActive(showProfit);

            if (showProfit)
            {
                _profitLabelText.text = _current.profit + "%";
                // With the profit label visible the bonus row's right edge is pulled in by 100
                // units; without it the row reaches the right edge.
                _realBonusObject.transform.parent.gameObject.RectTransform().offsetMax = new Vector2(-100, 0);
            }
            else
            {
                _realBonusObject.transform.parent.gameObject.RectTransform().offsetMax = new Vector2(0, 0);
            }
            _realRewardText.text = _current.BaseRealsAmout(_logic.Defs).ToString();
            // A missing or zero real bonus hides the bonus object.
            int realBonus = _current.rewards.realBonus.GetValueOrDefault(0);
            _realBonusObject.SetActive(realBonus != 0);
            if (realBonus != 0)
                _realBonusText.text = realBonus.ToString();
            InitRewards();

            OpenWindowEvent e = StatisticSystem.CreateEvent<OpenWindowEvent>();
            InAppItem inAppItem = GetPurchasableItemForOffer();
            // Currency and price are only added to the event when the store item is loaded.
            if (inAppItem != null)
            {
                e.RealCurrencyType = inAppItem.Currency;
                e.RealCurrencyAmount = inAppItem.Price;
            }
            e.ReasonType = "packWindow";
            e.SetOfferData(_current, _logic.Defs);
            e._revenue = _logic.Data.self.moneySpentIapPurchased;
            StatisticSystem.SendEvent(e);
        }

        private void InitRewards()
        {
            // Children are collected first because detaching them while looping by index would
            // shift the remaining indices.
            List<GameObject> destroyList = new List<GameObject>();
            for (int i = 0; i < _scrollRoot.transform.childCount; i++)
            {
                destroyList.Add(_scrollRoot.transform.GetChild(i).gameObject);
            }
            foreach (var o in destroyList)
            {
                // Detaching before Destroy removes the child from the layout at once, since
                // Destroy only takes effect at the end of the frame.
                o.transform.SetParent(null);
                Destroy(o);
            }

            OfferRewardDef reward = _current.rewards;

            _heroRewardItems.Clear();

            // Detailed rewards are built first and the rest after, each pass pairing its own items
            // into lines.
            InitRewards(reward, true);
            InitRewards(reward, false);

            if (_coroutine != null)
                StopCoroutine(_coroutine);

            // Content is hidden until ShowRewards runs at the end of the frame, when the layout
            // has sizes to measure.
            CanvasGroup canvasGroup = _scrollRect.GetComponent<CanvasGroup>();
            canvasGroup.alpha = 0.0f;
            _coroutine = StartCoroutine(ShowRewards(canvasGroup));
        }

        IEnumerator ShowRewards(CanvasGroup cg)
        {
            yield return new WaitForEndOfFrame();
            cg.alpha = 1.0f;
            _scrollRect.StopMovement();

            // Scrolling is only enabled when content is taller than the viewport; then content is
            // docked to the top, otherwise centred, e.g. 800 units of content in a 600 unit
            // viewport scroll from the top.
            bool enableScroll = _scrollRoot.rect.height > _scrollRect.RectTransform().rect.height;
            _scrollRect.enabled = enableScroll;
            Vector2 dockTo = enableScroll ? new Vector2(0.5f, 1.0f) : new Vector2(0.5f, 0.5f);
            _scrollRoot.anchorMin = _scrollRoot.anchorMax = dockTo;
            _scrollRoot.pivot = dockTo;
            _scrollRoot.anchoredPosition = Vector2.zero;
        }

        private void InitRewards(OfferRewardDef reward, bool detailed)
        {
            // The ability set goes straight into the scroll root, not into a paired line, and only
            // in the detailed pass.
            if (reward.heroAbilityCardSet != null && detailed)
            {
                AbilitySetItem item = _rewardAbilitySetPrefab.InstantiateInParent<AbilitySetItem>(_scrollRoot, false);
                item.Init(_logic,
                    reward.heroAbilityCardSet.id,
                    reward.heroAbilityCardSet.rank);
            }

            List<OfferRewardItem> items = new List<OfferRewardItem>();

            if (reward.heroes != null && detailed)
            {
                // The index and a copy of the offer list are captured so closing the hero screen
                // can reopen the dialog on the same offer, even after OnDispose clears _offers.
                int index = _offers.IndexOf(_current);
                List<OfferData> otherOffers = new List<OfferData>(_offers);

                foreach (HeroOfferRewardDef heroReward in reward.heroes)
                {
                    // Items are created under the dialog and reparented into line rows at the end
                    // of this method.
                    OfferRewardItem item = _rewardItemPrefab.InstantiateInParent<OfferRewardItem>(transform, false);
                    item.InitHero(_logic, heroReward.id, heroReward.boost, heroReward.titleText, heroReward.descText);

                    // A local copy gives each click handler its own reward's boost.
                    HeroOfferRewardDef currentHeroReward = heroReward;
                    item.HeroClicked += heroDefId =>
                    {
                        ScreenHeroPresentation screenHeroPresentation =
                            _guiManager.TryGetOrCreate<ScreenHeroPresentation>(DisplayMode.Screen);
                        screenHeroPresentation.Init(heroDefId, currentHeroReward.boost, false);
                        screenHeroPresentation.CloseCallback += () =>
                            _guiManager.ShowDialog<OfferDialog>()
                                .Init(otherOffers, index);
                    };
                    _heroRewardItems.Add(item);
                    items.Add(item);
                }
            }

            if (reward.chests != null)
            {
                foreach (ChestOfferRewardDef chestReward in reward.chests)
                {
                    // Chests without a detailed flag count as not detailed and appear in the
                    // second pass.
                    if (detailed != chestReward.detailed.GetValueOrDefault(false))
                        continue;

                    OfferRewardItem item = _rewardItemPrefab.InstantiateInParent<OfferRewardItem>(transform, false);

                    ChestDef chestDef = _logic.Defs.chests[chestReward.id];
                    item.InitChest(chestDef, chestReward.count, detailed, chestReward.titleText, chestReward.descText);
                    items.Add(item);
                }
            }

            if (reward.heroBoostConsumables != null)
            {
                var consumableRewards = reward.heroBoostConsumables.ToList();
                // Consumables are ordered material, then medal, then clan material; each
                // consumable's type must be a key here, since the indexer is used.
                Dictionary<string, int> typeWeight = new Dictionary<string, int>
                {
                    {"material", 0},
                    {"medal", 1},
                    {"clanmaterial", 2},
                };
                consumableRewards.Sort((c1, c2) =>
                {
                    HeroBoostConsumableDef def1 = _logic.Defs.heroBoostConsumables[c1.id];
                    HeroBoostConsumableDef def2 = _logic.Defs.heroBoostConsumables[c2.id];
                    int comparationResult = typeWeight[def1.type].CompareTo(typeWeight[def2.type]);
                    if (comparationResult != 0)
                        return comparationResult;
                    // Medals of the same type are ordered by ascending exp, a missing exp counting
                    // as 0.
                    if (def1.type == "medal")
                    {
                        return def1.exp.GetValueOrDefault().CompareTo(def2.exp.GetValueOrDefault());
                    }
                    // Materials are ordered by the headquarters level read from their restriction.
                    if (def1.type == "material")
                    {
                        int level1 = 0;
                        int level2 = 0;

                        RestrictionExtension.HasHeadquartersRestriction(def1.restriction, out level1);
                        RestrictionExtension.HasHeadquartersRestriction(def2.restriction, out level2);

                        return level1.CompareTo(level2);
                    }

                    return 0;
                });
                foreach (HeroBoostConsumableOfferRewardDef chestReward in consumableRewards)
                {
                    if (detailed != chestReward.detailed.GetValueOrDefault(false))
                        continue;

                    OfferRewardItem item = _rewardItemPrefab.InstantiateInParent<OfferRewardItem>(transform, false);

                    HeroBoostConsumableDef heroBoostConsumableDef =
                        _logic.Defs.heroBoostConsumables[chestReward.id];
                    item.InitBoostConsumable(heroBoostConsumableDef, chestReward.count, detailed, chestReward.titleText, chestReward.descText);
                    items.Add(item);
                }
            }

            // The builder reward appears only in the detailed pass and only while the first
            // builders base reports it can still be upgraded.
            if (reward.builders != null && detailed && _dataCenter.MapModel.GetMapItems<BuildersBaseModel>()[0].IsUpgradable)
            {
                OfferRewardItem item = _rewardItemPrefab.InstantiateInParent<OfferRewardItem>(transform, false);
                item.InitBuilder(reward.builders.titleText, reward.builders.descText);
                items.Add(item);
            }

            // code for double line items
            GameObject line = null;
            // Items are paired two per line: a new line starts on each even index, so 5 items fill
            // lines of 2, 2 and 1.
            for (int i = 0; i < items.Count; i++)
            {
                if (i % 2 == 0)
                {
                    line = _lineItemPrefab.InstantiateInParent(_scrollRoot, false);
                }
                items[i].transform.SetParent(line.transform);
            }
        }

        /// <summary>
        /// Refreshes the countdown text on every fixed update.
        /// </summary>
        private void FixedUpdate()
        {
            UpdateTime();
        }
    }
}
