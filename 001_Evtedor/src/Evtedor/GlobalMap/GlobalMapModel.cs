/*
 * Keeps a client-side view of the player's open global map cells and keeps it in step with the
 * shared logic's game data. When that data reports ready, the model rebuilds one GlobalMapItem per
 * open cell, subscribes to cell changes and to the last enemy spawn time, and raises
 * GlobalMapInitialized. After that, each changed cell is replaced wholesale, and creation,
 * destruction and owner events are raised for listeners. A single pending tick sends a spawn
 * command once the spawn interval has passed. Other methods answer map, reward and tribute
 * questions by reading the open cells or forwarding to the shared logic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.SharedLogic;
using Evtedor.GlobalMap.HeroPartsCell;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.Common;


namespace Evtedor.GlobalMap
{
    /// <summary>
    /// Call Uninit before dropping an instance: the constructor subscribes to the shared logic, and
    /// only Uninit removes that handler and disposes the pending spawn tick.
    /// </summary>
    public class GlobalMapModel
    {
        /// <summary>
        /// Items keyed by cell id; the dictionary is rebuilt on each data init, and an entry is
        /// replaced whenever the shared data reports a cell change.
        /// </summary>
        private readonly Dictionary<string, GlobalMapItem> _openCells;
        private readonly ISharedLogic _logic;
        private readonly IDataCenter _dataCenter;
        private readonly GlobalMapItemFactory _factory;
        /// <summary>
        /// The one pending spawn timer; it is disposed before any reschedule, so at most one is
        /// live.
        /// </summary>
        private ITickEvent _tickEvent;

        public GlobalMapModel(ISharedLogic logic, IDataCenter dataCenter)
        {
            _logic = logic;
            _dataCenter = dataCenter;
            _factory = new GlobalMapItemFactory(_logic, _dataCenter, _logic.GlobalTicks);
            _openCells = new Dictionary<string, GlobalMapItem>();

            // Nothing is loaded here; the map fills only when DataInited fires, so Initialized
            // stays false until then.
            _logic.DataInited += OnInit;
        }

        public event Action<GlobalMapItem> MapItemCreated;
        public event Action<string> MapItemDestroyed;
        public event Action GlobalMapInitialized;
        public event Action<string, string> MapItemOwnerChanged;
        public event Action<string, string> MapItemStateChanged;

        public bool Initialized { get; private set; }

        private void OnInit(GameData gameData)
        {
            // Disposes items left from an earlier init before the rebuild.
            ClearItems();

            if (gameData.self.globalMap != null)
            {
                gameData.self.globalMap.lastSpawnTimeChanged += GlobalMapOnLastSpawnTimeChanged;
                // Called directly with the current value so the spawn timer is scheduled now, not
                // only on the next change.
                GlobalMapOnLastSpawnTimeChanged(gameData.self.globalMap.lastSpawnTime);

                gameData.self.globalMap.openCells.ItemChanged += ItemChanged;

                foreach (var keyValue in gameData.self.globalMap.openCells)
                {
                    // Each SetItem raises MapItemCreated, so listeners see every cell before
                    // GlobalMapInitialized fires.
                    SetItem(keyValue.Key, keyValue.Value);
                }
            }

            // Set even when the data has no global map, in which case the model is initialized
            // with no cells.
            Initialized = true;

            if (GlobalMapInitialized != null)
            {
                GlobalMapInitialized();
            }
        }

        public string[] GetAvailableToOpenCells(string cellId)
        {
            return _logic.Defs.globalMap.cells[cellId].openCells;
        }

        private void GlobalMapOnLastSpawnTimeChanged(double d)
        {
            if (_tickEvent != null)
            {
                _tickEvent.Dispose();
                _tickEvent = null;
            }

            // Adds the spawn interval, converted from seconds to milliseconds, to the last spawn
            // time: a last spawn at 10000 with secondsToSpawn 30 fires at 40000.
            _tickEvent = _logic.GlobalTicks.AddAt(d + _logic.Defs.spawnSettings.secondsToSpawn * 1000d, OnComplete);
        }

        private void OnComplete()
        {
            if (_tickEvent != null)
            {
                _tickEvent.Dispose();
                _tickEvent = null;
            }

            // No new timer is set here; the next one is scheduled when lastSpawnTimeChanged calls
            // the handler again.
            _logic.Commands.SpawnEnemy(null);
        }

        private void ClearItems()
        {
            foreach (var globalMapItem in _openCells.Values)
            {
                globalMapItem.Dispose();
            }
            _openCells.Clear();
        }

        public void Uninit()
        {
            ClearItems();

            if (_logic != null)
            {
                _logic.DataInited -= OnInit;
                if (_logic.Data != null && _logic.Data.self.globalMap != null)
                {
                    _logic.Data.self.globalMap.openCells.ItemChanged -= ItemChanged;
                    _logic.Data.self.globalMap.lastSpawnTimeChanged -= GlobalMapOnLastSpawnTimeChanged;
                }
            }
            // Only these two event lists are dropped; handlers on the other events stay attached.
            MapItemCreated = null;
            MapItemDestroyed = null;

            if (_tickEvent != null)
            {
                _tickEvent.Dispose();
                _tickEvent = null;
            }

            Initialized = false;
        }

        public GlobalMapItem GetOpenCell(string cellId)
        {
            return _openCells.ContainsKey(cellId) ? _openCells[cellId] : null;
        }

        public GlobalMapItem GetOpenCell(int x, int y)
        {
            // Linear scan over open items by their def coordinates; the result is null when no
            // open cell sits at those coordinates.
            var globalMapItem = _openCells.Values.FirstOrDefault(c => c.Def.coords.x == x && c.Def.coords.y == y);
            if (globalMapItem != null)
            {
                return GetOpenCell(globalMapItem.CellId);
            }
            return null;
        }

        public List<GlobalMapItem> GetOpenCells()
        {
            // Returns a new list, so callers can change it without affecting the model.
            return _openCells.Values.ToList();
        }

        private void ItemChanged(string id, GlobalMapCell cell)
        {
            var newItem = SetItem(id, cell);
            // Fires for every change to an owned cell, even when the owner is the same as before;
            // a change to an unowned cell raises nothing here.
            if (newItem.PlayerId != null)
            {
                OnCellOwnerChanged(newItem.CellId, newItem.PlayerId);
            }
        }

        private GlobalMapItem SetItem(string id, GlobalMapCell cell)
        {
            if (_openCells.ContainsKey(id))
            {
                // Replacing an existing cell raises MapItemDestroyed and then MapItemCreated for
                // the same id.
                RemoveItem(id);
            }

            var cellItem = _factory.Create(cell);
            _openCells[id] = cellItem;

            cellItem.PlayerIdChanged += OnCellOwnerChanged;

            if (MapItemCreated != null)
            {
                MapItemCreated(cellItem);
            }

            return cellItem;
        }

        private void RemoveItem(string id)
        {
            var removeItem = _openCells[id];
            // Unsubscribes before disposing. The id must be present, since the indexer above
            // throws otherwise.
            removeItem.PlayerIdChanged -= OnCellOwnerChanged;
            removeItem.Dispose();
            _openCells.Remove(id);

            if (MapItemDestroyed != null)
            {
                MapItemDestroyed(id);
            }
        }

        private void OnCellOwnerChanged(string cellId, string playerId)
        {
            if (MapItemOwnerChanged != null)
            {
                MapItemOwnerChanged(cellId, playerId);
            }
        }

        public string GetCellId(int x, int y)
        {
            // Index keys join the coordinates with an "x", so (3, -2) is looked up as "3x-2";
            // coordinates missing from the index give null.
            string id = x + "x" + y;
            return _logic.Defs.globalMapCellIndex.ContainsKey(id) ? _logic.Defs.globalMapCellIndex[id] : null;
        }

        public bool IsOurCell(string cellId)
        {
            string userId = _logic.Data.self.userId;
            // False for any cell that is not open, whatever its owner in the defs.
            return _openCells.ContainsKey(cellId) && _openCells[cellId].PlayerId == userId;
        }

        public List<HeroPartsCellAvailableRewardData> GetAvailableDataForHeroCellReward(GlobalMapCellHeroPartsDef_heroCellReward heroCellReward, out KeyValuePair<string, int>? mainElementData, string cellId, BattleRewardAtStake_heroCellReward battleReward = null)
        {
            List<HeroPartsCellAvailableRewardData> availableData = new List<HeroPartsCellAvailableRewardData>();

            // Hero parts take priority; the abilities branch runs only when parts is null and then
            // requires abilities to be set.
            if (heroCellReward.parts != null)
            {
                heroCellReward.parts.heroPartsPack.ForEach(z => availableData.Add(new HeroPartsCellAvailableRewardData(_logic.Defs.heroes[z.Key].smallIcon, z.Value.min, z.Value.max)));

                // A battle reward with parts overrides the cell's main hero, and its amount
                // replaces the main hero's minimum.
                var defString = battleReward != null && battleReward.parts != null ? battleReward.parts.defId : heroCellReward.parts.mainHero.defId;
                var defValue = battleReward != null && battleReward.parts != null ? battleReward.parts.amount : heroCellReward.parts.mainHero.min;

                var icon = _logic.Defs.heroes[defString].smallIcon;

                // For parts, the pair's key is the hero's small icon, not its def id.
                mainElementData = new KeyValuePair<string, int>(icon, defValue);
            }
            else
            {
                foreach (Dictionary<string, HeroCellHeroAbilitiesReward_heroAbilitiesPack_element_value> ability in heroCellReward.abilities.heroAbilitiesPack)
                {
                    // Abilities have one level, so it is passed as both minimum and maximum.
                    ability.ForEach(z => availableData.Add(new HeroPartsCellAvailableRewardData(z.Key, z.Value.level, z.Value.level)));
                }
                var defString = battleReward != null && battleReward.abilities != null ? battleReward.abilities.defId : heroCellReward.abilities.mainAbility.defId;
                var defValue = battleReward != null && battleReward.abilities != null ? battleReward.abilities.level : heroCellReward.abilities.mainAbility.level;

                // For abilities, the pair's key is the ability def id itself.
                mainElementData = new KeyValuePair<string, int>(defString, defValue);
            }

            return availableData;
        }

        public bool IsCellOpen(string cellId)
        {
            return _openCells.ContainsKey(cellId);
        }

        public bool IsCellLocked(string cellId)
        {
            return _logic.Queries.IsCellLocked(cellId);
        }

        public bool IsCellBuyable(string cellId)
        {
            return _logic.Queries.IsCellBuyable(cellId);
        }

        public bool IsCellOpen(int x, int y)
        {
            string cellId = GetCellId(x, y);
            if (cellId != null)
            {
                return IsCellOpen(cellId);
            }
            return false;
        }

        public void OpenCell(string cellId, bool spendReal)
        {
            _logic.Commands.OpenGlobalMapCell(cellId, spendReal, null);
        }

        public void CollectTribute(string resType, Action<bool> cb)
        {
            // Read before the command so the callback can tell whether the tribute granted the
            // first gem.
            bool hadGem = _dataCenter.SalesModel.HasGem();

            _logic.Commands.CollectTribute(resType, () =>
            {
                if (cb != null)
                {
                    // True only when the player had no gem before and has one once the command
                    // completes.
                    cb(hadGem == false && _dataCenter.SalesModel.HasGem());
                }
            });
        }

        /// <summary>
        /// The player's own perk bonus to a mine's production of resType, the one the shared logic
        /// adds when the mine produces.
        /// </summary>
        public float GetMineProducePerksValue(string resType)
        {
            return (float) _dataCenter.PerkManager.GetSelfPerkProvider()
                .getValue(evtedor.modules.perks.PerkProviderBase.getMineProduceEffectId(resType));
        }

        public bool IsStorageFilledForTribute(string resType, int value)
        {
            return _logic.Queries.IsStorageFilledFor(resType, value);
        }

        public int GetResTributeRate(string res)
        {
            return _logic.Queries.GetResTributeRate(res);
        }

        public long GetTributeDelay()
        {
            // Times are treated as milliseconds, matching the hour-to-millisecond factors below.
            long timeNow = _logic.TimeProvider.GetTime();
            long delay = 0;
            int minTributeAmount = _logic.Defs.commonVariables.minTributeAmount;
            string ourPlayerId = _logic.Data.self.userId;

            var totalPerHourRates = new Dictionary<string, int>();
            var currTributeAmounts = new Dictionary<string, long>(); //unchecked amounts from last tribute time.

            foreach (GlobalMapItem item in _openCells.Values)
            {
                if (item.PlayerId != ourPlayerId) { continue; }
                GlobalMapCellMineDef mine = item.Def as GlobalMapCellMineDef;
                if (mine == null) { continue; }

                // Uses the first entry of the mine's rate table, so a mine with an empty rate
                // table makes First throw.
                var key = mine.rate.First(pair => true).Key;
                if (totalPerHourRates.ContainsKey(key) == false)
                {
                    totalPerHourRates.Add(key, 0);
                }
                if (currTributeAmounts.ContainsKey(key) == false)
                {
                    currTributeAmounts.Add(key, 0);
                }
                int rate = mine.rate[key];
                totalPerHourRates[key] += rate;
                // Integer division truncates each mine's share: rate 10 with 30 minutes elapsed
                // gives 10 * 1800000 / 3600000 = 5.
                currTributeAmounts[key] += (rate * (timeNow - item.LastTributeTime)) / (3600 * 1000);
            }

            TributeData tributeData = _logic.Queries.GetZoneTribute(timeNow);
            int zoneRate = _logic.Queries.GetZonesTributeRate(tributeData.cellCount);

            // Time for zone tribute to reach the minimum at the zone rate: minimum 100, tribute 40
            // and rate 60 per hour give 3600000 ms.
            delay = Math.Max(delay, (long)(60 * 60 * 1000f * (minTributeAmount - tributeData.tribute) / zoneRate));
            foreach (string key in currTributeAmounts.Keys)
            {
                // A resource already at or above the minimum gives a zero or negative term, and
                // delay starting at 0 keeps the result non-negative.
                delay = Math.Max(delay, (60 * 60 * 1000L * (minTributeAmount - currTributeAmounts[key]) / totalPerHourRates[key]));
            }
            // The longest wait, so zones and every mine resource have all reached the minimum by
            // then.
            return delay;
        }

        public IEnumerable<string> GetTributeResources()
        {
            List<string> resources = new List<string>();

            // Resources with a positive sale pickup come first, ahead of any from owned cells.
            if (_logic.Data.self.resourceSalePickupRes != null)
            {
                foreach (string res in _logic.Data.self.resourceSalePickupRes.Keys)
                {
                    if (_logic.Data.self.resourceSalePickupRes[res] > 0)
                    {
                        resources.Add(res);
                    }
                }
            }
            string ourPlayerId = _logic.Data.self.userId;
            foreach (var kvp in _openCells)
            {
                if (kvp.Value.PlayerId != ourPlayerId) { continue; }
                GlobalMapCellZoneDef zone = kvp.Value.Def as GlobalMapCellZoneDef;
                if (zone != null)
                {
                    // Any number of owned zones adds "bucks" only once.
                    if (resources.Contains("bucks") == false)
                    {
                        resources.Add("bucks");
                    }
                    continue;
                }

                GlobalMapCellMineDef mine = kvp.Value.Def as GlobalMapCellMineDef;
                if (mine != null)
                {
                    // Mines contribute the first key of their capacity table, not of their rate
                    // table; the Contains check prevents duplicates.
                    var key = mine.capacity.First(pair => true).Key;
                    if (resources.Contains(key) == false)
                    {
                        resources.Add(key);
                    }
                }
            }
            return resources;
        }

        public string GetFirstPlayerEnemyBaseCellId()
        {
            return _logic.Queries.GetFirstPlayerEnemyBaseCellId();
        }

        public string GetLastCapturedCell(string cellType)
        {
            return _logic.Queries.GetLastCapturedCell(cellType);
        }
    }
}
