/*
 * Shows what a chest can contain and lets the player claim it free or buy one chest or a pack.
 * Init reads the chest def and gathers its reward categories (for the free chest, only those of
 * the player's current league). It merges them into one entry per def id, orders and lock-checks
 * those entries, and fills the carousel. InitFree and InitBuy each call Init first and then set up
 * the buttons. The free-chest and sale-end ticks re-run that setup when the time comes, and
 * OnDispose cancels both ticks. A confirmed purchase sends the buy command and, once it completes,
 * queues one open-chest task per chest bought.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Extension;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Elements.Market;
using Evtedor.Gui.Data;
using Evtedor.Models;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.ChestInfo
{
    [Resource("Gui/ChestInfoDialog")]
    public class ChestInfoDialog : GuiController
    {
        [SerializeField] private Text _title;
        [SerializeField] private Text _description;

        [SerializeField] private Button _claimButton;
        [SerializeField] private PriceButton _oneButton;
        [SerializeField] private PriceButton _multipleButton;

        [SerializeField] private GameObject _heroCardPrefab;
        [SerializeField] private GameObject _heroConsumableCardPrefab;
        [SerializeField] private ChestInfoCarousel _content;

        [SerializeField] private PremiumItemPriceElement _timer;

        [SerializeField] private GridLayoutSettings _consumablesSettings;
        [SerializeField] private GridLayoutSettings _heroesSettings;

        /// <summary>
        /// Id of the chest last passed to Init; buy, claim and the sale-end refresh all use it.
        /// </summary>
        private string _chestId;
        private ChestDef _chestDef;
        /// <summary>
        /// Pending callback for the moment the free chest becomes available; null when none is
        /// scheduled.
        /// </summary>
        private ITickEvent _freeChestTick;
        /// <summary>
        /// Set only by InitFree, and refreshed after a free chest is claimed when present.
        /// </summary>
        private PremiumElement _premiumItem;

        private SimpleDialog _buyDialog;
        private ITickEvent _saleTick;
        /// <summary>
        /// This chest's entry in the active sale, or null when no sale covers it; BuyOne and
        /// BuyPack read their prices from it when it is set.
        /// </summary>
        private ChestSaleDef _chestSale;

        protected override void OnDispose()
        {
            // Ticks are disposed so their callbacks cannot re-run button setup on a dialog that is
            // gone.
            if (_freeChestTick != null)
            {
                _freeChestTick.Dispose();
            }

            _freeChestTick = null;
            _content.Clear();

            if (_saleTick != null)
            {
                _saleTick.Dispose();
            }

            _saleTick = null;

            base.OnDispose();
        }

        internal void InitFree(string chestId, PremiumElement premiumItem)
        {
            _premiumItem = premiumItem;
            InitOnlyFree(chestId);
            SetupFree();
        }

        /// <summary>
        /// Hides both buy buttons. The timer shows only while the free chest time lies in the
        /// future, e.g. chest time 1500 and now 1200 shows 300 remaining.
        /// </summary>
        private void InitOnlyFree(string chestId)
        {
            Init(chestId);
            _oneButton.gameObject.SetActive(false);
            _multipleButton.gameObject.SetActive(false);

            double freeChestTime = _logic.Queries.GetFreeChestTime();
            double now = _logic.TimeProvider.GetTime();

            if (freeChestTime > now)
            {
                long time = (long)(freeChestTime - now);
                _timer.gameObject.SetActive(true);
                _timer.InitTime("Time", time, Locale.TryGet("free"));
            }
        }

        /// <summary>
        /// Either shows the claim button now or schedules a tick at the free chest time that runs
        /// this method again.
        /// </summary>
        private void SetupFree()
        {
            long timestamp = _logic.TimeProvider.GetTime();
            double chestTime = _logic.Queries.GetFreeChestTime();

            if (_logic.Queries.IsFreeChestAvailable(timestamp))
            {
                _timer.gameObject.SetActive(false);
                _claimButton.gameObject.SetActive(true);
                _claimButton.interactable = true;
                _oneButton.gameObject.SetActive(false);
            }
            else if (!_logic.Queries.IsFreeChestAvailable(timestamp) || _logic.Data.self.freeChest == null)
            {
                _freeChestTick = _logic.GlobalTicks.AddAt(chestTime, delegate
                {
                    SetupFree();
                    _freeChestTick = null;
                });
            }
        }

        /// <summary>
        /// Prices come from the active sale when it has an entry for this chest, otherwise from the
        /// chest def.
        /// </summary>
        public void InitBuy(string chestId)
        {
            Init(chestId);
            _claimButton.gameObject.SetActive(false);

            SaleData chestSaleData = _dataCenter.SalesModel.GetActiveChestSale(chestId);
            _chestSale = chestSaleData != null && chestSaleData.type.chests.values.ContainsKey(chestId)
                ? chestSaleData.type.chests.values[chestId]
                : null;

            // Undiscounted price of a pack bought one chest at a time, e.g. buyCost 50 and
            // packAmount 10 give 500.
            int buyCost = _chestDef.buyCost["real"] * (int)_chestDef.packAmount;
            int packCost = _chestDef.packCost["real"];

            if (_chestSale != null)
            {
                // Integer arithmetic truncates before the float conversion, e.g. def 30 and sale
                // 20 gives 100 - 2000/30 = 100 - 66 = 34.
                float buyDiscount =
                    100 - _chestSale.buyCost["real"]*100/_chestDef.buyCost["real"];
                int packCostSale = _chestSale.packCost["real"];
                // During a sale, the reference pack price is the sale's pack amount at the regular
                // single price, e.g. 50 * 12 = 600; a sale pack cost of 450 then gives a 25%
                // discount.
                packCost = _chestDef.buyCost["real"] * _chestSale.packAmount;
                float packDiscount = 100f - (packCostSale * 100f) / packCost;

                // Equal prices use the plain Init; otherwise InitSale also receives the regular
                // price.
                if (_chestSale.buyCost["real"] == _chestDef.buyCost["real"])
                {
                    _oneButton.Init(Locale.TryGet("chest_info_chest_amount", 1),
                        _chestSale.buyCost["real"].ToString(), 0);
                }
                else
                {
                    _oneButton.InitSale(Locale.TryGet("chest_info_chest_amount", 1),
                        _chestSale.buyCost["real"].ToString(), _chestDef.buyCost["real"].ToString(),
                        (int)Mathf.Round(buyDiscount));
                }

                if (packCostSale == packCost)
                {
                    _multipleButton.Init(Locale.TryGet("chest_info_chest_amount", _chestSale.packAmount), packCostSale.ToString(), (int)Mathf.Round(packDiscount));
                }
                else
                {
                    _multipleButton.InitSale(Locale.TryGet("chest_info_chest_amount", _chestSale.packAmount), packCostSale.ToString(), packCost.ToString(), (int)Mathf.Round(packDiscount));
                }

                // When the sale ends, any open buy dialog is closed and InitBuy runs again, which
                // rebuilds the content and rereads the prices.
                _saleTick = _logic.GlobalTicks.AddAt(chestSaleData.startTime + chestSaleData.duration, () =>
                {
                    if (_buyDialog != null)
                    {
                        _guiManager.Close(_buyDialog);
                    }
                    _buyDialog = null;
                    InitBuy(_chestId);
                });
            }
            else
            {
                // Without a sale, the pack discount compares the pack cost with buying the same
                // count singly, e.g. 400 against 500 gives 20.
                float packDiscount = 100f - (packCost * 100f) / buyCost;
                _oneButton.Init(Locale.TryGet("chest_info_chest_amount", 1), _chestDef.buyCost["real"].ToString(), 0);

                _multipleButton.Init(Locale.TryGet("chest_info_chest_amount", _chestDef.packAmount),
                    packCost.ToString(), (int)Mathf.Round(packDiscount));
            }
        }

        /// <summary>
        /// Merges reward categories into one entry per def id, where the first category seen fixes
        /// an entry's type and UI order. Heroes keep the highest fusion counter and ability cards
        /// the highest level across duplicates; hero parts and boost consumables keep only the
        /// first. The result is ordered by UI order, then fuse count ascending, then satisfied
        /// consumable restrictions before unsatisfied ones.
        /// </summary>
        private IEnumerable<KeyValuePair<string, ChestElement>> GetChestElementsFromRewardCategories(List<ChestRewardCategory> rewardCategories)
        {
            var chestElements = new Dictionary<string, ChestElement>();

            foreach (ChestRewardCategory category in rewardCategories)
            {
                if (category.reward.hero != null)
                {
                    int heroFuseCount = 0;

                    if (category.reward.hero.boost != null)
                    {
                        if (category.reward.hero.boost.fusionCounter.HasValue)
                        {
                            heroFuseCount = category.reward.hero.boost.fusionCounter.Value;
                        }
                    }

                    if (!chestElements.ContainsKey(category.reward.hero.defId))
                    {
                        // A missing uiOrder sorts as 0.
                        chestElements[category.reward.hero.defId] = new ChestElement(category.reward.hero.defId, category.uiOrder ?? 0, ChestElementType.fullCard, heroFuseCount);
                    }
                    else if (heroFuseCount > chestElements[category.reward.hero.defId].FuseCount)
                    {
                        chestElements[category.reward.hero.defId].FuseCount = heroFuseCount;
                    }
                }

                if ((category.reward.heroPart != null) && !chestElements.ContainsKey(category.reward.heroPart.defId))
                {
                    chestElements[category.reward.heroPart.defId] = new ChestElement(category.reward.heroPart.defId, category.uiOrder ?? 0, ChestElementType.halfCard);
                }

                if ((category.reward.heroBoostConsumable != null) && !chestElements.ContainsKey(category.reward.heroBoostConsumable.defId))
                {
                    chestElements[category.reward.heroBoostConsumable.defId] = new ChestElement(category.reward.heroBoostConsumable.defId, category.uiOrder ?? 0, ChestElementType.consumableCard);
                }

                if ((category.reward.heroAbilityCard != null))
                {
                    if (!chestElements.ContainsKey(category.reward.heroAbilityCard.defId))
                    {
                        chestElements[category.reward.heroAbilityCard.defId] = new ChestElement(category.reward.heroAbilityCard.defId, category.uiOrder ?? 0, ChestElementType.consumableCard, 0, category.reward.heroAbilityCard.level);
                    }
                    else if (category.reward.heroAbilityCard.level > chestElements[category.reward.heroAbilityCard.defId].Level)
                    {
                        chestElements[category.reward.heroAbilityCard.defId].Level = category.reward.heroAbilityCard.level;
                    }
                }
            }


            // OrderBy is deferred, so the restriction checks run when Init enumerates the result;
            // sorting a bool in descending order puts true first.
            return chestElements.OrderBy(a => a.Value.UiOrder).ThenBy(a => a.Value.FuseCount).ThenByDescending(z => CheckIfConsumableRestrictionsSatisfied(z.Key));
        }

        private void Init(string chestId)
        {
            // The carousel is cleared before it is rebuilt, so calling Init again for another
            // chest replaces the items.
            _content.Clear();

            _chestId = chestId;
            _chestDef = _logic.Defs.chests[chestId];
            _title.text = _chestDef.name.TryGet().ToUpper();
            _description.text = _chestDef.desc.TryGet();

            List<ChestRewardCategory> allCategories = new List<ChestRewardCategory>();

            // The free chest shows only the categories listed in its league reward logic for the
            // player's current league; with no league logic, every category is skipped and the
            // carousel is empty.
            bool isFreeChest = chestId == _logic.Queries.GetFreeChestId();

            IEnumerable<string> chestLeagueDefIds = null;

            if (_chestDef.rewardLogic != null && _chestDef.rewardLogic.league != null)
            {
                chestLeagueDefIds = _chestDef.rewardLogic.league[_dataCenter.Tournament.League].Keys;
            }

            foreach (var rewardCategory in _chestDef.rewardCategories)
            {
                if (isFreeChest && (chestLeagueDefIds == null || !chestLeagueDefIds.Contains(rewardCategory.Key)))
                {
                    continue;
                }

                allCategories.AddRange(rewardCategory.Value);
            }

            IEnumerable<KeyValuePair<string, ChestElement>> chestElementsFromRewardCatgories =
                GetChestElementsFromRewardCategories(allCategories);

            List<ChestItemData> data = new List<ChestItemData>();

            foreach (var chestElementsFromRewardCatgory in chestElementsFromRewardCatgories)
            {
                ChestItemData chestItemData = new ChestItemData()
                {
                    DefId = chestElementsFromRewardCatgory.Key,
                    FuseCount = chestElementsFromRewardCatgory.Value.FuseCount,
                    HeroLevel = chestElementsFromRewardCatgory.Value.Level
                };

                // IsLocked writes the restriction message straight into the data's field.
                chestItemData.IsLocked = IsLocked(chestItemData.DefId,
                    chestElementsFromRewardCatgory.Value.Type, out chestItemData.ItemRestrictionMessage);

                data.Add(chestItemData);
            }

            // All returns true on an empty list, so a chest with no categories uses the hero
            // prefab and layout.
            bool isHeroesChest = allCategories.All(a => a.reward.hero != null);
            GameObject prefab = isHeroesChest ? _heroCardPrefab : _heroConsumableCardPrefab;
            GridLayoutSettings layoutSettings = isHeroesChest ? _heroesSettings : _consumablesSettings;

            _content.Init(_logic, _guiManager, data, prefab, layoutSettings);
        }

        /// <summary>
        /// Only consumable-type elements (boost consumables and ability cards) can be locked, and
        /// only for chests without league reward logic; short-circuiting leaves the message null
        /// when the check does not run.
        /// </summary>
        private bool IsLocked(string defId, ChestElementType type, out string itemRestrictionMessage)
        {
            itemRestrictionMessage = null;
            return (_chestDef.rewardLogic == null || _chestDef.rewardLogic.league == null) && type == ChestElementType.consumableCard &&
                   !CheckIfChestItemRestrictionSatisfied(defId, out itemRestrictionMessage);
        }

        private bool CheckIfConsumableRestrictionsSatisfied(string item)
        {
            // Ids that are not boost consumables, such as heroes and ability cards, count as
            // satisfied for sorting.
            if (!_logic.Defs.heroBoostConsumables.ContainsKey(item))
            {
                return true;
            }

            RestrictionsDef restrictionsDef = _logic.Defs.heroBoostConsumables[item].restriction;
            return _dataCenter.RestrictionManager.IsRestrictionSatisfied(restrictionsDef);
        }

        private bool CheckIfChestItemRestrictionSatisfied(string item, out string lockedItemRestrictionMessage)
        {
            RestrictionFlags flag;
            // Ability cards are looked up first, and any other id is read as a boost consumable;
            // only consumable-type elements reach this method.
            RestrictionsDef restrictionsDef = _logic.Defs.heroAbilityCards.ContainsKey(item)
                ? _logic.Defs.heroAbilityCards[item].restriction
                : _logic.Defs.heroBoostConsumables[item].restriction;

            bool isRestrictionSatisfedByPlayer = _dataCenter.RestrictionManager.IsRestrictionSatisfied(restrictionsDef,
                out flag);
            // Satisfied items get an empty message rather than null.
            lockedItemRestrictionMessage = string.Empty;

            if (restrictionsDef != null && !isRestrictionSatisfedByPlayer)
            {
                switch (flag)
                {
                    case RestrictionFlags.BuildingsLevel:
                        int levelDelta;
                        // An academy restriction takes priority over a headquarters one, and if
                        // neither is present the message stays empty; these messages and the
                        // player level one show the stored value plus one.
                        if (restrictionsDef.HasAcademyRestriction(out levelDelta))
                        {
                            lockedItemRestrictionMessage = Locale.TryGet("need_to_upgrade_academy", levelDelta + 1);
                        }
                        else if (restrictionsDef.HasHeadquartersRestriction(out levelDelta))
                        {
                            lockedItemRestrictionMessage = Locale.TryGet("need_to_upgrade_clanheadquarters", levelDelta + 1);
                        }
                        break;
                    case RestrictionFlags.OpenCell:
                        lockedItemRestrictionMessage = Locale.TryGet("open_cell_desc");
                        break;
                    case RestrictionFlags.CaptureCell:
                        lockedItemRestrictionMessage = Locale.TryGet("capture_cell_desc");
                        break;
                    case RestrictionFlags.PlayerLevel:
                        lockedItemRestrictionMessage = Locale.TryGet("need_player_level", restrictionsDef.playerLevel.Value + 1);
                        break;
                    default:
                        // Flags not listed above get this fixed string without localisation.
                        lockedItemRestrictionMessage = "item_locked_no_message";
                        break;
                }
            }

            return isRestrictionSatisfedByPlayer;
        }

        public void BuyOne()
        {
            // The sale price takes precedence when this chest is in the active sale; the cost goes
            // through the shared confirm dialog before the buy command is sent.
            var cost = PlayerResources.Create(_chestSale != null ? _chestSale.buyCost : _chestDef.buyCost);
            string message = Locale.TryGet("buy_chest_dialog_question", _chestDef.name.TryGet(), cost["real"]);

            SpeedupDialog.ConfirmBuy(_dataCenter, _logic, _guiManager, cost,
                new StringsEntry("buy_buff_dialog_title", message, string.Empty),
                () =>
                {
                    // Opening starts only after the buy command reports completion.
                    _logic.Commands.BuyChest(_chestId, () => { InitOpenChestQueue(1); });
                });
        }

        public void BuyPack()
        {
            var cost = PlayerResources.Create(_chestSale != null ? _chestSale.packCost : _chestDef.packCost);
            // Pack size comes from the same source as the price, e.g. 10 chests queue 10 open
            // tasks.
            int packAmount = _chestSale != null ? _chestSale.packAmount : (int)_chestDef.packAmount;
            string message = Locale.TryGet("buy_chest_pack_dialog_question", _chestDef.name.TryGet(), packAmount,
                cost["real"]);

            SpeedupDialog.ConfirmBuy(_dataCenter, _logic, _guiManager, cost,
                new StringsEntry("buy_buff_dialog_title", message, string.Empty),
                () =>
                {
                    _logic.Commands.BuyChestPack(_chestId, () => { InitOpenChestQueue(packAmount); });
                });
        }

        /// <summary>
        /// Each task is set up for the same chest id, and the whole list goes to the open-chest
        /// sequence in one call.
        /// </summary>
        private void InitOpenChestQueue(int packAmount)
        {
            List<OpenChestTask> tasks = new List<OpenChestTask>();

            for (int i = 0; i < packAmount; i++)
            {
                var task = new OpenChestTask(_logic, _guiManager, _dataCenter);
                task.InitOpenChest(_chestId);
                tasks.Add(task);
            }

            ViewModel.ModelUse<IOpenChestSequence>().Start(tasks);
        }

        public void ClaimFreeChest()
        {
            // The button is disabled first so repeated taps cannot send the claim twice; it stays
            // disabled on the early returns.
            _claimButton.interactable = false;

            // If the free chest id no longer matches this dialog's chest, the dialog just closes.
            if (_chestId != _logic.Queries.GetFreeChestId())
            {
                Close();
                return;
            }

            var now = _logic.TimeProvider.GetTime();
            var freeChestTime = _logic.Queries.GetFreeChestTime();

            if (now < freeChestTime)
            {
                return;
            }

            _logic.Commands.ClaimFreeChest(_logic, _guiManager, _dataCenter, _chestId, oct =>
            {
                // On completion, the premium element's free chest entry is refreshed, if present,
                // before the dialog closes.
                oct.Complete += completedTask =>
                {
                    if (_premiumItem != null && _premiumItem.ChestInitHandler != null)
                        _premiumItem.ChestInitHandler.InitFreeChestItem();
                    Close();
                };
            });
        }

        protected void Update()
        {
            // Holding the primary mouse button pauses carousel autoscroll, and releasing it
            // resumes.
            if (UnityEngine.Input.GetMouseButtonDown(0))
            {
                _content.StopAutoscroll();
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0))
            {
                _content.StartAutoscroll();
            }
        }

        /// <summary>
        /// fullCard marks heroes, halfCard marks hero parts, and consumableCard covers both boost
        /// consumables and ability cards.
        /// </summary>
        private enum ChestElementType
        {
            fullCard,
            halfCard,
            consumableCard
        }

        private class ChestElement
        {
            /// <summary>
            /// FuseCount and Level are mutable so merging can raise them; UiOrder and Type stay as
            /// the first category set them.
            /// </summary>
            public int FuseCount;
            public int Level;
            public readonly int UiOrder;
            public readonly ChestElementType Type;

            public ChestElement(string id, int uiOrder, ChestElementType type, int fuseCount = 0, int level = 0)
            {
                FuseCount = fuseCount;
                Level = level;
                Type = type;
                UiOrder = uiOrder;
            }
        }
    }
}
