/*
 * Tracks the player's sales from shared logic data. After data initialization it keeps a copy of
 * the sales dictionary and schedules a global tick at each sale's end time, which calls
 * Commands.FinishSale. It raises per-slot events when sales, their type data or their bought state
 * change. Separate ticks follow the resource sale's end time and the gem end time of an inapp
 * sale. The query methods read the current time and ask shared logic for the first active sale in
 * a slot, then filter by usage count or gem end time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Evtedor.SharedLogic;
using Elravan.Common;
using lanvetor;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
    public class SalesModel
    {
        private const string SLOT_CHESTS = "chests";
        private const string SLOT_INAPPS = "inapps";
        private const string SLOT_UPGRADES = "upgrades";
        private const string SLOT_RESEARCH = "research";
        private const string SLOT_SKILL_RERANDOM = "skillRerandom";
        private const string SLOT_CRAFT = "craft";

        /// <summary>
        /// This holds a single gem end tick for the inapp gem sale, replaced each time a gem sale's
        /// tick is set up.
        /// </summary>
        private ITickEvent _gemEndTick;
        private ITickEvent _resourceSaleTick;

        /// <summary>
        /// There is one end-of-sale tick per sale id. InitSale disposes and removes any existing
        /// tick first, so Add never meets a duplicate key.
        /// </summary>
        private readonly Dictionary<string, ITickEvent> _saleTicks = new Dictionary<string, ITickEvent>();
        /// <summary>
        /// This is a snapshot of the sales dictionary keyed by sale id. It is null until sales data
        /// arrives and is read by InitSale and OnSalesItemChanged.
        /// </summary>
        private Dictionary<string, SaleData> _sales;
        private readonly ISharedLogic _logic;

        public event Action Updated;
        public event Action UpgradeSaleChanged;
        public event Action CraftSaleChanged;
        public event Action ResearchSaleChanged;
        public event Action SkillRerandomSaleChanged;
        public event Action InappSaleChanged;
        public event Action ResourceSaleChanged;

        /// <summary>
        /// Nothing else is wired up until DataInited fires, and Init makes all data subscriptions.
        /// </summary>
        public SalesModel(ISharedLogic logic)
        {
            _logic = logic;
            _logic.DataInited += Init;
        }

        private void Init(GameData gameData)
        {
            // If sales already exist they are initialized directly. Otherwise the model waits for
            // salesChanged, and in that case salesChanged is not subscribed at all.
            if (_logic.Data.self.sales != null)
            {
                InitSales(_logic.Data.self.sales);
            }
            else
            {
                _logic.Data.self.salesChanged += OnSalesChanged;
            }

            // The subscription comes before the initial call so that later replacements of the
            // resource sale reschedule its tick.
            _logic.Data.self.resourceSaleChanged += InitResourceSale;

            if (_logic.Data.self.resourceSale != null)
            {
                InitResourceSale(_logic.Data.self.resourceSale);
            }
        }

        /// <summary>
        /// This replaces any previous tick, and a null sale leaves none. ResourceSaleChanged is
        /// raised now and again when the end-time tick fires.
        /// </summary>
        private void InitResourceSale(ResourceSaleData resourceSale)
        {
            _resourceSaleTick?.Dispose();
            _resourceSaleTick = null;
            
            if (resourceSale != null)
            {
                _resourceSaleTick = _logic.GlobalTicks.AddAt(resourceSale.endTime, OnResourceSaleChanged);
            }
            OnResourceSaleChanged();
        }

        private void OnResourceSaleChanged()
        {
            ResourceSaleChanged?.Invoke();
        }

        /// <summary>
        /// Active means a resource sale exists and its endTime is strictly after the current time.
        /// </summary>
        public bool IsResourceSaleActive()
        {
            return _logic.Data.self.resourceSale != null && _logic.Data.self.resourceSale.endTime > _logic.TimeProvider.GetTime();
        }

        private void OnSalesChanged(DispatchingDictionary<string, SaleData, SaleData> sales)
        {
            InitSales(sales);

            Updated?.Invoke();
        }

        /// <summary>
        /// A null dictionary clears the snapshot. InitSale runs for each id while _sales still
        /// holds the previous snapshot (or null), so the gem tick is dropped only for ids whose
        /// previous sale sat in the inapps slot. The snapshot is rebuilt afterwards.
        /// </summary>
        private void InitSales(DispatchingDictionary<string, SaleData, SaleData> sales)
        {
            if (sales == null)
            {
                _sales = null;
                return;
            }
            sales.ItemChanged += OnSalesItemChanged;
            foreach (var saleId in sales.Keys)
            {
                InitSale(saleId, sales[saleId]);
            }

            _sales = new Dictionary<string, SaleData>();
            foreach (var sale in sales)
            {
                _sales.Add(sale.Key, sale.Value);
            }
        }

        private void OnSalesItemChanged(string saleId, SaleData sale)
        {
            // InitSale runs while _sales still holds the previous sale, so its gem tick check sees
            // the old slot.
            InitSale(saleId, sale);

            if (sale != null)
            {
                // The new sale is stored before the slot checks below read _sales[saleId]; an
                // existing id is overwritten.
                _sales[saleId] = sale;
            }

            // For a removal (sale is null) the old entry is still stored here, so its slot chooses
            // the event, and it is removed only at the end. Inapps and chests slots raise nothing
            // from this method.
            if (_sales[saleId].slot == SLOT_UPGRADES)
            {
                UpgradeSaleChanged?.Invoke();
            }

            if (_sales[saleId].slot == SLOT_CRAFT)
            {
                CraftSaleChanged?.Invoke();
            }

            if (_sales[saleId].slot == SLOT_RESEARCH)
            {
                ResearchSaleChanged?.Invoke();
            }

            if (_sales[saleId].slot == SLOT_SKILL_RERANDOM)
            {
                SkillRerandomSaleChanged?.Invoke();
            }

            if (sale == null)
            {
                _sales.Remove(saleId);
            }
        }

        private void InitSale(string saleId, SaleData sale)
        {
            // The old end tick is disposed first, so re-initializing an id never schedules two
            // finish calls.
            if (_saleTicks.ContainsKey(saleId))
            {
                _saleTicks[saleId].Dispose();
                _saleTicks.Remove(saleId);
            }

            if (_gemEndTick != null && _sales != null && _sales.ContainsKey(saleId) && _sales[saleId].slot == SLOT_INAPPS)
            {
                _gemEndTick.Dispose();
                _gemEndTick = null;
            }
            // A null sale only tears down ticks and gets no new one.
            if (sale == null)
            {
                return;
            }

            // Gem sales get both typeChanged and boughtChanged. Upgrade, research and skill
            // rerandom sales get only typeChanged, and product sales get only boughtChanged. Every
            // non-null sale then gets an end tick.
            if (sale.type.gem != null)
            {
                sale.typeChanged += OnSaleDataTypeChanged;
                sale.boughtChanged += OnSaleBoughtChanged;
                InitGemTick(sale.type.gem);
            }
            else if (sale.type.upgrades != null || sale.type.research != null || sale.type.skillRerandom != null)
            {
                sale.typeChanged += OnSaleDataTypeChanged;
            }
            else if (sale.type.products != null)
            {
                sale.boughtChanged += OnSaleBoughtChanged;
            }

            // The lambda captures saleId, so the tick finishes exactly this sale.
            _saleTicks.Add(saleId, _logic.GlobalTicks.AddAt(GetSaleEndTime(sale), () => FinishSale(saleId)));
        }

        private void InitGemTick(GemSaleCachedData gemSale)
        {
            _gemEndTick?.Dispose();
            _gemEndTick = null;
            // A tick is scheduled only for a gem end time in the future; a null or past time
            // leaves no tick.
            if (gemSale.gemEndTime != null && gemSale.gemEndTime > _logic.TimeProvider.GetTime())
            {
                _gemEndTick = _logic.GlobalTicks.AddAt(gemSale.gemEndTime.Value, () =>
                {
                    InappSaleChanged?.Invoke();
                    Updated?.Invoke();
                });
            }
        }

        private double GetSaleEndTime(SaleData sale)
        {
            // The end is start plus duration, pushed later by a later gem end time. For example,
            // start 1000 and duration 600 give 1600; a gemEndTime of 2000 gives 2000, while 1500
            // stays 1600.
            double d = sale.startTime + sale.duration;
            if (sale.type.gem != null)
            {
                if (sale.type.gem.gemEndTime != null)
                {
                    return Math.Max(sale.type.gem.gemEndTime.Value, d);
                }
            }

            return d;
        }

        public bool HasGem()
        {
            return GetActiveGemSale() != null;
        }

        public bool HasMarketSale()
        {
            return GetActiveInappSale() != null || GetFirstActiveChestSale() != null;
        }

        private void FinishSale(string saleId)
        {
            // Updated is raised only in the command's callback, not immediately.
            _logic.Commands.FinishSale(saleId, () =>
            {
                Updated?.Invoke();
            });
        }

        /// <summary>
        /// Only the first matching branch runs. A gem sale with an end time sends an
        /// EmeraldGainEvent tagged with the first inapps sale's group and reschedules the gem tick.
        /// A gem without an end time falls through to the other checks.
        /// </summary>
        private void OnSaleDataTypeChanged(SaleTypeData saleTypeData)
        {
            if (saleTypeData.gem != null && saleTypeData.gem.gemEndTime != null)
            {
                var eve = StatisticSystem.CreateEvent<EmeraldGainEvent>();
                var sale = GetFirstSaleBySlot(SLOT_INAPPS);
                if (sale != null)
                {
                    eve.CohortGroup = sale.group.ToString();
                }
                StatisticSystem.SendEvent(eve);
                InitGemTick(saleTypeData.gem);
                InappSaleChanged?.Invoke();
                Updated?.Invoke();
            }
            else if (saleTypeData.upgrades != null)
            {
                UpgradeSaleChanged?.Invoke();
            }
            else if (saleTypeData.craft != null)
            {
                CraftSaleChanged?.Invoke();
            }
            else if (saleTypeData.research != null)
            {
                ResearchSaleChanged?.Invoke();
            }
            else if (saleTypeData.skillRerandom != null)
            {
                SkillRerandomSaleChanged?.Invoke();
            }
        }

        /// <summary>
        /// The bought value is ignored; any change on a subscribed sale raises the inapp events.
        /// </summary>
        private void OnSaleBoughtChanged(bool? bought)
        {
            InappSaleChanged?.Invoke();
            Updated?.Invoke();
        }

        /// <summary>
        /// A non-gem inapp sale is returned as it is. A gem sale is returned only while gemEndTime
        /// is strictly after now.
        /// </summary>
        public SaleData GetActiveInappSale()
        {
            long time = _logic.TimeProvider.GetTime();
            var sale = _logic.Queries.GetFirstActiveSaleBySlot(SLOT_INAPPS, time);
            if (sale == null)
            {
                return null;
            }
            if (sale.type.gem == null)
            {
                return sale;
            }
            if (sale.type.gem.gemEndTime != null && sale.type.gem.gemEndTime.Value > time)
            {
                return sale;
            }

            return null;
        }

        /// <summary>
        /// Unlike the other getters, this one ignores whether the sale is active.
        /// </summary>
        public SaleData GetFirstSaleBySlot(string slot)
        {
            if (_logic == null)
            {
                return null;
            }

            var sale = _logic.Queries.GetFirstSaleBySlot(slot);
            return sale;
        }

        /// <summary>
        /// Unlike GetActiveInappSale, this returns only gem sales with an unexpired gem end time.
        /// </summary>
        public SaleData GetActiveGemSale()
        {
            long time = _logic.TimeProvider.GetTime();
            var sale = _logic.Queries.GetFirstActiveSaleBySlot(SLOT_INAPPS, time);
            if (sale != null && sale.type.gem != null)
            {
                if (sale.type.gem.gemEndTime != null && sale.type.gem.gemEndTime.Value > time)
                {
                    return sale;
                }
            }

            return null;
        }

        public SaleData GetFirstActiveChestSale()
        {
            return _logic.Queries.GetFirstActiveSaleBySlot(SLOT_CHESTS, _logic.TimeProvider.GetTime());
        }

        public SaleData GetActiveChestSale(string chestId)
        {
            return _logic.Queries.GetActiveChestSale(chestId, _logic.TimeProvider.GetTime());
        }

        /// <summary>
        /// A sale is returned only while usedCount is below maxCount; for example, 2 used of 2
        /// gives null.
        /// </summary>
        public SaleData GetActiveUpgradeSale()
        {
            var sale = _logic.Queries.GetFirstActiveSaleBySlot(SLOT_UPGRADES, _logic.TimeProvider.GetTime());
            if (sale != null && sale.type.upgrades.usedCount < sale.type.upgrades.maxCount)
            {
                return sale;
            }

            return null;
        }

        /// <summary>
        /// Same rule as upgrades, but using the research usage counters.
        /// </summary>
        public SaleData GetActiveResearchSale()
        {
            var sale = _logic.Queries.GetFirstActiveSaleBySlot(SLOT_RESEARCH, _logic.TimeProvider.GetTime());
            if (sale != null && sale.type.research.usedCount < sale.type.research.maxCount)
            {
                return sale;
            }

            return null;
        }

        /// <summary>
        /// Same rule, using the skill rerandom usage counters.
        /// </summary>
        public SaleData GetActiveSkillRerandomSale()
        {
            var sale = _logic.Queries.GetFirstActiveSaleBySlot(SLOT_SKILL_RERANDOM, _logic.TimeProvider.GetTime());
            if (sale != null && sale.type.skillRerandom.usedCount < sale.type.skillRerandom.maxCount)
            {
                return sale;
            }

            return null;
        }

        /// <summary>
        /// Same rule, using the craft usage counters.
        /// </summary>
        public SaleData GetActiveCraftSale()
        {

            var sale = _logic.Queries.GetFirstActiveSaleBySlot(SLOT_CRAFT, _logic.TimeProvider.GetTime());
            if (sale != null && sale.type.craft.usedCount < sale.type.craft.maxCount)
            {
                return sale;
            }

            return null;
        }
    }
}
