/*
 * Keeps the client-side model of one base map. It builds item models from the map data through a
 * factory, marks which items block the build grid and the battle map helper, tracks which slots
 * are still free, and raises events so views can follow. Init must run first, because it creates
 * the slots, the build-thread controller and the factory. Map data then arrives through the data's
 * mapChanged event, through DataInited via OnInit, or through InitClanMap. Every full load goes
 * through OnMapChanged, which rebuilds the location's obstacle grid before creating items, since
 * creating an item writes into that grid. Item state changes feed the build-thread controller, and
 * the headquarters model found among the items sets per-type item limits on clan maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Log;
using Evtedor.Fx.Chest;
using Evtedor.SharedLogic;
using UnityEngine;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Utils;
using evtedor.client;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Vector3 = UnityEngine.Vector3;

namespace Evtedor.Models
{
    public class MapModel
    {
        /// <summary>
        /// The flag is autoSelect: it is false for models created during a full map load or
        /// replayed by Reinit, and true for single items added through the live item collection.
        /// </summary>
        public event Action<IMapItemModel, bool> MapItemModelCreated;
        /// <summary>
        /// Raised after the model has been unsubscribed, disposed and removed from the item
        /// dictionary, so lookups by its id already fail.
        /// </summary>
        public event Action<IMapItemModel> MapItemModelDestroyed;
        /// <summary>
        /// The second argument is reloadMainPrefab: true from SetLocation and full map loads, false
        /// when a clan base location changes.
        /// </summary>
        public event Action<LocationDef, bool> LocationChanged;
        /// <summary>
        /// Raised at the end of each full map load, after items are created, the headquarters is
        /// found and the free slots are initialised.
        /// </summary>
        public event Action OnMapItemsInited;
        /// <summary>
        /// Forwarded from the build-thread controller; the model argument is null when the id is no
        /// longer in the item dictionary.
        /// </summary>
        public event Action<int, IMapItemModel> BuildThreadsChanged;
        /// <summary>
        /// SlotAdded carries the id of a slot freed by destroying the item in it; SlotRemoved
        /// carries the id of a slot taken by a newly created item.
        /// </summary>
        public event Action<string> SlotAdded;
        public event Action<string> SlotRemoved;
        /// <summary>
        /// Raised only when the own headquarters level rises above an already known level, never
        /// for the first value seen.
        /// </summary>
        public event Action<int> HeadquartersLevelChanged;
        public event Action SubscriptionChanged;
        public event Action OnMapModelInited;

        /// <summary>
        /// These ids are compared with item.State.stateId. Only the building and upgrade states
        /// make an item hold a build thread, and the training state drives the training speed-up
        /// methods.
        /// </summary>
        public const string IdleStateId = "idle";
        public const string BuildingStateId = "building";
        public const string UpgradeStateId = "upgrade";
        public const string TrainingStateId = "training";
        public const string ResearchingStateId = "researching";
        public const string ProcessingStateId = "processing";
        public const string CraftingStateId = "crafting";
        public const string ReadyStateId = "ready";
        public const string ExpiredStateId = "expired";

        public MapHeroEffectManager HeroEffectManager { get; private set; }

        /// <summary>
        /// Set from the map data's clanId on each load; null or empty means the map is not a clan
        /// map, which changes GetMapItemsLimit and IsPrimaryOwnedMap.
        /// </summary>
        public string ClanMapId { get; private set; }

        public string MapId
        {
            get { return _map.id; }
        }

        /// <summary>
        /// Key looked up in the player's levels table to track the own headquarters level.
        /// </summary>
        private const string _hqDefId = "headquarters";
        /// <summary>
        /// Set by UpdateSignificantDefs to the item whose def is a HeadquartersDef or
        /// ClanHeadquartersDef, and reset to null by DestroyItems.
        /// </summary>
        private IMapItemModel _headquarters;

        public int OwnHeadquartersLevel
        {
            get { return _ownHeadquartersLevel; }
        }

        private MapItemModelFactory _factory;
        /// <summary>
        /// -1 means no level has been seen yet; OnHqLevelChanged uses this so the first assignment
        /// raises no event.
        /// </summary>
        private int _ownHeadquartersLevel = -1;

        /// <summary>
        /// One model per map item, keyed by the item id from the map data's item collection.
        /// </summary>
        private readonly Dictionary<int, IMapItemModel> _mapItems = new Dictionary<int, IMapItemModel>();
        private readonly ISharedLogic _logic;
        private readonly IDataCenter _dataCenter;
        /// <summary>
        /// Holds only slots that are free: creating an item in a slot removes its entry, and
        /// destroying that item adds a new entry back.
        /// </summary>
        private readonly Dictionary<string, MapSlotModel> _slots = new Dictionary<string, MapSlotModel>();
        private MapData _map;
        private BuildThreadsController _buildThreads;
        private ObstaclesController _obstaclesMap;
        private string _locationId;
        private string _mapCellId;
        private LocationDef _locationDef;
        private MapItemLocation _mapItemLocation;
        /// <summary>
        /// Mirrors only items without a slot that are not ignored in battle, by id, size and
        /// integer-truncated coordinates.
        /// </summary>
        public readonly ClientMapHelper BattleMapHelper = new ClientMapHelper();
        public const string DockSlotType = "dock";
        private bool _isInitializing;

        private ClanDataBase _clan;
        /// <summary>
        /// Pending tick at the next subscription collect time; it is disposed and replaced whenever
        /// that time changes.
        /// </summary>
        private ITickEvent _subscriptionTick;

        /// <summary>
        /// Raised from the ApplyMineCapture command callback with the upgrades recorded for the
        /// current cell.
        /// </summary>
        public event Action<MineUpgrades> MineUpgrade;

        public MapModel(ISharedLogic logic, IDataCenter dataCenter)
        {
            _logic = logic;
            _dataCenter = dataCenter;
        }

        /// <summary>
        /// Occupied slots are not in the dictionary, so asking for an occupied or unknown slot id
        /// throws KeyNotFoundException.
        /// </summary>
        public MapSlotModel GetSlot(string id)
        {
            return _slots[id];
        }

        /// <summary>
        /// Linear scan over free slots only; returns a new list, empty when no free slot has the
        /// type.
        /// </summary>
        public List<MapSlotModel> GetSlotsWithType(string type)
        {
            var list = new List<MapSlotModel>();
            foreach (var value in _slots.Values)
            {
                if (value.Def.type == type)
                {
                    list.Add(value);
                }
            }
            return list;
        }

        public IEnumerable<MapSlotModel> Slots
        {
            get { return _slots.Values; }
        }

        public ObstaclesController GetObstaclesMap()
        {
            return _obstaclesMap;
        }

        /// <summary>
        /// Must run before any map data is applied, because OnMapChanged uses _buildThreads and
        /// CreateMapItemModel uses _factory.
        /// </summary>
        public void Init(string locationId, MapItemStatModifier statModifier, string mapCellId = null)
        {
            _mapCellId = mapCellId;
            _locationId = locationId;
            StatModifier = statModifier;
            // Starts with one free slot model per slot def; slots taken by items are removed again
            // while those items are created.
            foreach (var slotId in _logic.Defs.mapSlots.Keys)
            {
                _slots[slotId] = new MapSlotModel(slotId, _logic.Defs.mapSlots[slotId]);
            }
            _buildThreads = new BuildThreadsController();
            _buildThreads.Changed += OnBuildThreadsChanged;
            // When game data already exists, only later changes are subscribed here and no map is
            // loaded; otherwise OnInit does the subscribing and loads the current map once data
            // arrives.
            if (_logic.Data != null)
            {
                _logic.Data.self.levels.ItemChanged += OnHqLevelChanged;
                _logic.Data.mapChanged += OnMapChanged;
            }
            else
            {
                _logic.DataInited += OnInit;
            }
            // Item timers run on the global ticks when the game state is our carrier, and on the
            // map ticks otherwise.
            var tickEvent = GameStateTools.IsOurCarrier(GameStateManager.GameState) ? _logic.GlobalTicks : _logic.MapTicks;
            // The factory gets GetObstaclesMap as a delegate rather than the grid itself, so items
            // can reach the grid that OnLocationChanged creates later.
            _factory = new MapItemModelFactory(_logic, tickEvent, _dataCenter, GetObstaclesMap);
            _mapItemLocation = MapItemLocation.Create(GameStateManager.GameState, _logic, _dataCenter);
            HeroEffectManager = new MapHeroEffectManager(this, _dataCenter.HeroesModel, _logic);
            if (OnMapModelInited != null)
            {
                OnMapModelInited();
            }
        }

        /// <summary>
        /// Clan heroes come keyed by strings and are re-keyed as ints, so a non-numeric key makes
        /// int.Parse throw; the map then loads through the same path as an own map.
        /// </summary>
        public void InitClanMap(ClanDataBase clan)
        {
            _clan = clan;
            var heroes = new Dictionary<int, Hero>();
            if (_clan.heroes != null)
            {
                foreach (var kvp in _clan.heroes)
                {
                    heroes.Add(int.Parse(kvp.Key), kvp.Value);
                }
            }
            OnMapChanged(_clan.map, heroes);
            // Later base moves rebuild the obstacle grid and raise LocationChanged without
            // reloading the main prefab.
            _clan.clanBaseLocationChanged += OnClanBaseLocationChanged;
        }

        private void OnClanBaseLocationChanged(string locationDefId)
        {
            OnLocationChanged(locationDefId, false);
        }

        /// <summary>
        /// Runs when game data arrives after Init. It seeds the headquarters level before loading
        /// the map, so that first assignment starts from -1 and raises no HeadquartersLevelChanged.
        /// </summary>
        private void OnInit(GameData gameData)
        {
            gameData.self.subscriptionChanged += OnSubscriptionChanged;
            OnSubscriptionChanged(gameData.self.subscription);

            gameData.self.levels.ItemChanged += OnHqLevelChanged;
            gameData.mapChanged += OnMapChanged;
            // Drops models left from any earlier map before the new one is loaded.
            DestroyItems();
            if (gameData.self.levels.ContainsKey(_hqDefId))
            {
                var hqLevel = gameData.self.levels[_hqDefId];
                OnHqLevelChanged(_hqDefId, hqLevel);
            }
            OnMapChanged(gameData.map);
        }

        /// <summary>
        /// Runs at the scheduled collect time; rescheduling goes through OnSubscriptionTimeChanged,
        /// which reads the current nextCollectTime.
        /// </summary>
        private void OnSubscriptionTick()
        {
            if (_logic.Data.self.subscription != null)
            {
                OnSubscriptionTimeChanged(_logic.Data.self.subscription.nextCollectTime);
            }
        }

        /// <summary>
        /// Reads nextCollectTime from the player's subscription data rather than from the argument,
        /// and disposes any earlier tick first so at most one is pending. Example: time 100,
        /// nextCollectTime 160 schedules a tick at 160; if the value is still 160 when that tick
        /// runs, 160 &gt; 160 fails and nothing is scheduled. SubscriptionChanged is raised in
        /// either case.
        /// </summary>
        private void OnSubscriptionTimeChanged(double time)
        {
            if (_subscriptionTick != null)
            {
                _subscriptionTick.Dispose();
            }
            _subscriptionTick = null;
            var currentTime = _logic.TimeProvider.GetTime();
            var nextCollectTime = _logic.Data.self.subscription.nextCollectTime;
            if (nextCollectTime > currentTime)
            {
                _subscriptionTick = _logic.GlobalTicks.AddAt(nextCollectTime, OnSubscriptionTick);
            }
            if (SubscriptionChanged != null)
            {
                SubscriptionChanged();
            }
        }

        /// <summary>
        /// A null subscription subscribes nothing and raises no event.
        /// </summary>
        private void OnSubscriptionChanged(SubscriptionData subscriptionData)
        {
            if (subscriptionData == null)
            {
                return;
            }
            subscriptionData.nextCollectTimeChanged += OnSubscriptionTimeChanged;
            OnSubscriptionTimeChanged(subscriptionData.nextCollectTime);
        }

        /// <summary>
        /// Only the headquarters key matters. Example: old -1, new 3 stores 3 with no event; old 3,
        /// new 4 raises the event with 4; old 4, new 4 or lower stores the value silently.
        /// </summary>
        private void OnHqLevelChanged(string defId, int? i)
        {
            if(defId == _hqDefId)
            {
                var oldLevel = OwnHeadquartersLevel;
                var newLevel = (int) i;
                _ownHeadquartersLevel = newLevel;
                if (newLevel > oldLevel && oldLevel != -1 && HeadquartersLevelChanged != null)
                {
                    HeadquartersLevelChanged(OwnHeadquartersLevel);
                }
            }
        }

        /// <summary>
        /// Replays creation events for the existing models with autoSelect false, so a rebuilt view
        /// can recreate its objects without the models being rebuilt.
        /// </summary>
        public void Reinit()
        {
            foreach (var mapItem in _mapItems.Values)
            {
                if(MapItemModelCreated != null)
                {
                    MapItemModelCreated(mapItem, false);
                }
            }
        }

        /// <summary>
        /// Tears down what Init and the map loads set up. Items are destroyed while the obstacle
        /// grid and slots still exist, and the slot dictionary is emptied afterwards, so GetSlot
        /// fails until Init runs again.
        /// </summary>
        public void Clear()
        {
            _locationId = null;
            if (HeroEffectManager != null)
            {
                HeroEffectManager.Dispose();
            }
            DestroyItems();
            if (_logic.Data != null)
            {
                _logic.Data.self.levels.ItemChanged -= OnHqLevelChanged;
                _logic.Data.mapChanged -= OnMapChanged;
            }

            _logic.DataInited -= OnInit;
            if (_map != null)
            {
                _map.buildersChanged -= OnBuildersChanged;
                _map.items.ItemChanged -= OnItemChanged;
                _map = null;
            }
            if(_buildThreads != null)
            {
                _buildThreads.Changed -= OnBuildThreadsChanged;
            }
            if (_clan != null)
            {
                _clan.clanBaseLocationChanged -= OnClanBaseLocationChanged;
            }
            _clan = null;
            foreach (var mapSlotModel in _slots.Values)
            {
                mapSlotModel.Dispose();
            }
            _slots.Clear();
            // Assigning null to an event field from inside its class drops every subscriber at
            // once; the events not listed here keep their listeners.
            SlotAdded = SlotRemoved = null;
            MapItemModelCreated = null;
            MapItemModelDestroyed = null;
            LocationChanged = null;
            BuildThreadsChanged = null;
        }

        /// <summary>
        /// True only for a map without a clan id that the shared logic also reports as primary
        /// owned.
        /// </summary>
        public bool IsPrimaryOwnedMap()
        {
            return string.IsNullOrEmpty(ClanMapId) && _logic.Queries.IsPrimaryOwnedMap();
        }

        /// <summary>
        /// Before Init there is no controller, so this reports false with both outputs null.
        /// </summary>
        public bool GetCheapestSpeedUp(string resType, out IMapItemModel model, out PlayerResources cheapestCost)
        {
            if (_buildThreads == null)
            {
                model = null;
                cheapestCost = null;
                return false;
            }
            return _buildThreads.GetCheapestSpeedUp(resType, out model, out cheapestCost);
        }

        /// <summary>
        /// Asks the obstacle grid first, then checks overlap with item models that have no slot. An
        /// item whose coords lie within 0.1 units of originalCoords (squared distance below 0.01)
        /// is skipped so an item being moved does not block itself. Overlap needs both the x spans
        /// and the y spans to intersect. Example: an item at (10,10) of size 3 covers [10,13); a
        /// candidate at (12,13) of size 2 overlaps in x but not in y, so edges that only touch are
        /// allowed.
        /// </summary>
        public bool IsVacantPlace(int x, int y, int size, Vector2? originalCoords)
        {
            var result = _obstaclesMap.IsVacantPlace(x, y, size, originalCoords);
            if (result)
            {
                foreach (var mapItemModel in _mapItems.Values)
                {
                    if (!string.IsNullOrEmpty(mapItemModel.SlotId) ||
                        (originalCoords != null && (mapItemModel.Coords - originalCoords.Value).sqrMagnitude < 0.01f))
                    {
                        continue;
                    }
                    if (SegmentsIntersect(
                        mapItemModel.Coords.x, mapItemModel.Coords.x + mapItemModel.Size,
                        x, x + size))
                    {
                        if (SegmentsIntersect(
                            mapItemModel.Coords.y, mapItemModel.Coords.y + mapItemModel.Size,
                            y, y + size))
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Old positions are captured before the request. The success callback frees both old
        /// footprints before marking any new one, reading the models' Coords as their new
        /// positions, so one item's new cells are not cleared by removing the other's old ones.
        /// Unknown ids throw KeyNotFoundException.
        /// </summary>
        public void SwapMapItems(int itemId1, int x1, int y1, int itemId2, int x2, int y2)
        {
            IMapItemModel item1 = _mapItems[itemId1];
            IMapItemModel item2 = _mapItems[itemId2];
            var prevPos1 = item1.Coords;
            var prevPos2 = item2.Coords;
            
            Action successCB = () =>
                                   {
                                       _obstaclesMap.RemoveItemFromWorldMap(prevPos1, item1.Size, true);
                                       _obstaclesMap.RemoveItemFromWorldMap(prevPos2, item2.Size, true);
                                        
                                       _obstaclesMap.AddItemToWorldMap(item1.Coords, item1.Size, true);
                                       _obstaclesMap.AddItemToWorldMap(item2.Coords, item2.Size, true);
                                   };

            _mapItemLocation.SwapMapItems(itemId1, x1, y1, itemId2, x2, y2, successCB);
        }

        /// <summary>
        /// Treats both spans as half-open [start,end), so ends that only touch do not intersect.
        /// Example: a=[0,2), b=[2,5): aS &lt; bS and aE &gt; bS is 2 &gt; 2, which is false.
        /// </summary>
        private bool SegmentsIntersect(float aS, float aE, float bS, float bE)
        {
            if (aS < bS)
            {
                return aE > bS;
            }
            return bE > aS;
        }

        /// <summary>
        /// The point is truncated to ints before the grid search, so fractional positions round
        /// toward zero.
        /// </summary>
        public bool TryGetNearestFreeRect(Vector2 point, int size, out Vector2 rectPos)
        {
            var result = _obstaclesMap.GetNearestFreeRect((int) point.x, (int) point.y, size, out rectPos);
            return result;
        }

        /// <summary>
        /// Compares the def's type; GetMapItemsCountByMarketType below does the same count on
        /// marketType.
        /// </summary>
        public int GetMapItemsCountByType(string defType)
        {
            var countByType = 0;
            foreach (var mapItem in _mapItems)
            {
                if (mapItem.Value.MapItemDef.type == defType)
                {
                    countByType++;
                }
            }
            return countByType;
        }

        public int GetMapItemsCountByMarketType(string marketType)
	    {
		    var countByType = 0;
		    foreach (var mapItem in _mapItems)
		    {
			    if (mapItem.Value.MapItemDef.marketType == marketType)
			    {
				    countByType++;
			    }
		    }
		    return countByType;
	    }

        /// <summary>
        /// Maps without a clan id defer to the shared logic. On a clan map a ClanHeadquartersDef is
        /// capped at 1, and other types take their amount from the current headquarters level's
        /// mapItemsAmount, or 0 when the type is not listed or no headquarters is loaded.
        /// </summary>
        public int GetMapItemsLimit(string defType)
        {
            if (string.IsNullOrEmpty(ClanMapId))
            {
                return _logic.Queries.GetMapItemLimit(defType);
            }

            if (_logic.Defs.mapItems.ContainsKey(defType) && _logic.Defs.mapItems[defType] is ClanHeadquartersDef)
            {
                return 1;
            }

            if (_headquarters != null)
            {
                var level = _headquarters.MapItemLevelDef as HeadquartersLevelDef;
                if (level != null && level.mapItemsAmount.ContainsKey(defType))
                {
                    return level.mapItemsAmount[defType];
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the first free slot of the type in dictionary order, or null; since only free
        /// slots are kept, any id returned is unoccupied.
        /// </summary>
        public string GetAvailableSlot(string slotType)
        {
            foreach (var keyValuePair in _slots)
            {
                if (keyValuePair.Value.Def.type == slotType)
                {
                    return keyValuePair.Value.Id;
                }
            }
            return null;
        }

        //Для показа, сколько осталось до сруба нового однотипного обьекта
        public int GetRequiredHeadquartersLevel(string defType, int requiredCount)
        {
            // Negative counts and empty types are rejected, and a headquarters must be loaded.
            if (string.IsNullOrEmpty(defType) || requiredCount < 0)
            {
                throw new ArgumentException();
            }

            if (_headquarters == null)
            {
                throw new Exception("_headquarters is null in Map Model");
            }

            // Walks the headquarters levels from 0, carrying the last listed amount forward
            // through levels that do not list the type. Example: level 0 allows 1, level 1 lists
            // nothing, level 2 allows 3; requiredCount 2 gives counts 1, 1, 3 and returns 2. A
            // requiredCount of 0 returns 0, and if no level reaches the count the current
            // headquarters level is returned.
            var count = 0;
            var length = _headquarters.MapItemDef.levels.Length;
            for (int i = 0; i < length; i++)
            {
                var level = _headquarters.MapItemDef.levels[i] as HeadquartersLevelDef;
                if (level != null && level.mapItemsAmount.ContainsKey(defType))
                {
                    count = level.mapItemsAmount[defType];
                }
                if (count >= requiredCount)
                {
                    return i;
                }
            }
            return _headquarters.Level;
        }

        /// <summary>
        /// Same walk as GetRequiredHeadquartersLevel, but over the guerilla facility's levels,
        /// keyed by market type in mapItemsLimit; when no level reaches the count it falls back to
        /// the facility's current level.
        /// </summary>
        public int GetRequiredGuerillaFacilityLevelForCertainCountLimit(string marketType, int requiredCount)
        {
            var model = GetItemModel<GuerillaFacilityModel>();
            var def = model.Def;
            var count = 0;
            for (int i = 0; i < def.levels.Length; i++)
            {
                var level = def.levels[i] as GuerillaFacilityLevelDef;
                {
                    if (level.mapItemsLimit.ContainsKey(marketType))
                    {
                        count = level.mapItemsLimit[marketType];
                    }
                    if (count >= requiredCount)
                    {
                        return i;
                    }
                }
            }
            return GetGuerillaFacilityLevel();
        }

        /// <summary>
        /// Builds a new list of every model of type T, in dictionary order.
        /// </summary>
        public List<T> GetMapItems<T>() where T : class, IMapItemModel
        {
            var result = new List<T>();
            foreach (var mapItem in _mapItems)
            {
                var mItem = mapItem.Value as T;
                if (mItem != null)
                {
                    result.Add(mItem);
                }
            }
            return result;
        }

        public IEnumerable<IMapItemModel> GetMapItems()
        {
            return _mapItems.Values;
        }

        /// <summary>
        /// Scans only models of type T, so an id that belongs to another type gives null as well.
        /// </summary>
        public T GetMapItem<T>(int id) where T : class, IMapItemModel
        {
            var models = GetMapItems<T>();
            return models.FirstOrDefault(mapItem => mapItem.ItemId == id);
        }

        public bool IsMapItemExist<T>() where T : class, IMapItemModel
        {
            return _mapItems.Values.OfType<T>().Any();
        }

        /// <summary>
        /// Returns null for unknown ids instead of throwing.
        /// </summary>
        public IMapItemModel GetMapItem(int id)
        {
            if (_mapItems.ContainsKey(id))
            {
                return _mapItems[id];
            }
            return null;
        }

        /// <summary>
        /// Reads _logic.Data.map rather than the loaded models, so items skipped at load still
        /// count; returns -1 when no item has the def id.
        /// </summary>
        public int GetMaxLevelByDef(string defId)
        {
            var maxLevel = -1;
            foreach (var item in _logic.Data.map.items.Values)
            {
                if (item.defId == defId && item.level > maxLevel)
                {
                    maxLevel = item.level;
                }
            }
            return maxLevel;
        }

        public IMapItemModel HeadquartersModel
        {
            get { return _headquarters; }
        }

        public AcademyModel AcademyModel
        {
            get { return GetItemModel<AcademyModel>(); }
        }

        public AirportModel AirportModel
        {
            get { return GetItemModel<AirportModel>(); }
        }

        public WorkshopModel WorkshopModel
        {
            get { return GetItemModel<WorkshopModel>(); }
        }

        /// <summary>
        /// Returns the first match in dictionary order, so with several models of one type the
        /// result depends on that order; null when there is none.
        /// </summary>
        private T GetItemModel<T>() where T : class, IMapItemModel
        {
            foreach (var mapItem in _mapItems)
            {
                if (mapItem.Value is T)
                {
                    return (T) mapItem.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns -1 when no academy model is loaded.
        /// </summary>
        public int GetAcademyLevel()
        {
            return AcademyModel != null ? AcademyModel.Level : -1;
        }

        public int GetGuerillaFacilityLevel()
        {
            var model = GetItemModel<GuerillaFacilityModel>();
            return model != null ? model.Level : -1;
        }

        public string GetGuerillaFacilityDefId()
        {
            var model = GetItemModel<GuerillaFacilityModel>();
            return model.DefId;
        }

        /// <summary>
        /// These three properties read the build-thread controller that Init creates.
        /// </summary>
        public bool HasFreeBuilders
        {
            get { return _buildThreads.HasFreeBuilders; }
        }

        public int CurrentBuildThreads
        {
            get { return _buildThreads.CurrentThreads; }
        }

        public int MaxBuildThreads
        {
            get { return _buildThreads.MaxThreads; }
        }

        public MapItemStatModifier StatModifier { get; private set; }

        public Bounds GetBuildLocationBounds()
        {
            return _obstaclesMap.Bounds;
        }

        public LocationDef GetLocation()
        {
            return _locationDef;
        }

        public string GetTerrainType()
        {
            return _locationDef.terrainType;
        }

        /// <summary>
        /// Considers only storage defs whose id the current headquarters level lists in
        /// mapItemsAmount, and returns the first whose any level has a capacity entry for the
        /// resource. When none matches it returns a pair of nulls; a loaded headquarters is
        /// required.
        /// </summary>
        public KeyValuePair<string, ResourceStorageDef> GetStorageDefByResource(string resourceName)
        {
            var level = (HeadquartersLevelDef) _headquarters.MapItemLevelDef;
            foreach (var kvp in _logic.Defs.mapItems)
            {
                var def = kvp.Value as ResourceStorageDef;
                if(def != null && level.mapItemsAmount.ContainsKey(kvp.Key))
                {
                    foreach (var itemLevelDef in def.levels)
                    {
                        var levelDef = itemLevelDef as ResourceStorageLevelDef;
                        if (levelDef != null)
                        {
                            foreach (var capacityEntry in levelDef.capacity)
                            {
                                if(capacityEntry.Key == resourceName)
                                {
                                    return new KeyValuePair<string, ResourceStorageDef>(kvp.Key, def);
                                    
                                }
                                
                            }
                        }
                        
                    }
                }
            }
            return new KeyValuePair<string, ResourceStorageDef>(null, null);
        }

        /// <summary>
        /// The def is looked up by the same string that is compared with each item's type. True
        /// when any such item has reached the def's last level index; example: a def with 5 levels
        /// counts level 4 as max.
        /// </summary>
        public bool HasItemMaxLevel(string defType)
        {
            MapItemDef mapPostDef;
            if (!_dataCenter.Defs.mapItems.TryGetValue(defType, out mapPostDef))
            {
                return false;
            }

            foreach (var mapItem in _mapItems)
            {
                if (mapItem.Value.MapItemDef.type == defType)
                {
                    if (mapItem.Value.Level >= mapPostDef.levels.Count() - 1)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Compares DefId, not the def type, and stops at the first match.
        /// </summary>
        public bool IsDefExist(string defId)
        {
            foreach(var mapItem in _mapItems)
            {
                if (mapItem.Value.DefId == defId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Keys are copied first because DestroyMapItemModel removes entries while the loop runs;
        /// each destroy also frees grid cells and battle entries and restores slots. The
        /// headquarters reference is reset since its model is gone.
        /// </summary>
        public void DestroyItems()
        {
            var keys = new List<int>(_mapItems.Keys);
            foreach (var itemId in keys)
            {
                DestroyMapItemModel(itemId);
            }
            _mapItems.Clear();
            _headquarters = null;
        }

        public Texture GetBitmap()
        {
            return _obstaclesMap.Bitmap;
        }

        public Vector2 GetZeroPoint()
        {
            return _obstaclesMap.GetZeroPoint();
        }

        public Vector2 GetCenterPoint()
        {
            return _obstaclesMap.Bounds.center.Vector3ToVector2();
        }

        /// <summary>
        /// Builds a fresh obstacle grid from the location's build contour, marks the items that
        /// have no slot on it again, and hands every item the new grid, so footprints carry over to
        /// the new location. An unknown location id throws KeyNotFoundException.
        /// </summary>
        private void OnLocationChanged(string locationDefId, bool reloadMainPrefab)
        {
            _locationDef = _logic.Defs.locations[locationDefId];
            _obstaclesMap = new ObstaclesController(_locationDef.buildContour);
            foreach (var mapItemKV in _mapItems)
            {
                var mapItem = mapItemKV.Value;
                if (mapItem.SlotId == null)
                {
                    _obstaclesMap.AddItemToWorldMap(mapItem.Coords, mapItem.Size, true);
                }
                mapItem.SetObstacleController(_obstaclesMap);
            }
            if (LocationChanged != null)
            {
                LocationChanged(_locationDef, reloadMainPrefab);
            }
        }

        /// <summary>
        /// Heroes come from the player's own data when the player owns the map, and from the
        /// owner's data otherwise.
        /// </summary>
        private void OnMapChanged(MapData map)
        {
            DestroyItems();
            OnMapChanged(map, map.owner == _logic.Data.self.userId ? _logic.Data.self.heroes : _logic.Data.owner.heroes);
        }

        public void SetLocation(string locationId)
        {
            OnLocationChanged(locationId, true);
        }

        /// <summary>
        /// A null cell id counts as not NPC; otherwise the cell must be in openCells or the lookup
        /// throws.
        /// </summary>
        private bool IsCellNpc(string cellId)
        {
            return cellId != null && !string.IsNullOrEmpty(_logic.Data.self.globalMap.openCells[cellId].npcMapId);
        }

        private string GetLocation(string cellId)
        {
            return _logic.Queries.GetCurrentLocation(cellId);
        }

        /// <summary>
        /// Unsubscribing before subscribing keeps the handlers from being added twice when the same
        /// map data is loaded again.
        /// </summary>
        private void OnMapChanged(MapData map, Dictionary<int, Hero> heroes)
        {
            _map = map;
            ClanMapId = _map.clanId;

            _buildThreads.MaxThreads = map.builders ?? 0;
            _map.buildersChanged -= OnBuildersChanged;
            _map.buildersChanged += OnBuildersChanged;
            _map.items.ItemChanged -= OnItemChanged;
            _map.items.ItemChanged += OnItemChanged;

            // The location is resolved from the cell id once and reused by later loads until Clear
            // resets it.
            if (_locationId == null)
            {
                _locationId = GetLocation(_mapCellId);
            }
            
            //use case: user touches map while locationId is not loaded
            //in this case we still render counter loading location and data comes as expected without exceptions
            var locationId = _locationId ?? _logic.Data.self.primaryLocation;
            
            // The grid must exist before items are created, because CreateMapItemModel marks cells
            // on it.
            OnLocationChanged(locationId, true);

            // A hero place gets a model only when heroes are given and one of them has its heroId,
            // and, when the clan has a war with a dead-hero list, no hero assigned to this place
            // has its id in that list (keys compared as strings). Every other item gets a model.
            foreach (var mapItemKV in map.items)
            {
                var heroPlace = mapItemKV.Value as HeroPlace;
                if (heroPlace != null)
                {
                    if (heroes == null)
                    {
                        continue;
                    }
                    if (heroes.Values.All(h => h.heroId != heroPlace.heroId))
                    {
                        continue;
                    }
                    if (_clan != null && _clan.war != null && _clan.war.deadHeroes != null &&
                        heroes.Any(kvp => kvp.Value.mapItemId == heroPlace.itemId && kvp.Value.mapItemId != null &&
                                          _clan.war.deadHeroes.ContainsKey(kvp.Key.ToString())))
                    {
                        continue;
                    }
                }
                CreateMapItemModel(mapItemKV.Key, mapItemKV.Value, false);
            }

            // The headquarters is looked for only after all items exist; if several match, the
            // last one in dictionary order wins.
            foreach (var mapItemModelKv in _mapItems)
            {
                UpdateSignificantDefs(mapItemModelKv.Value);
            }

            // Only the slots still free after item creation are initialised with the restriction
            // manager.
            foreach (var mapSlotModel in _slots.Values)
            {
                mapSlotModel.Init(_dataCenter.RestrictionManager);
            }
            if (OnMapItemsInited != null)
            {
                OnMapItemsInited();
            }
        }

        /// <summary>
        /// A null item from the collection means the item was removed.
        /// </summary>
        private void OnItemChanged(int itemId, MapItem mapItem)
        {
            if (mapItem != null)
            {
                    CreateMapItemModel(itemId, mapItem, true);
            }
            else
            {
                DestroyMapItemModel(itemId);
            }
        }

        /// <summary>
        /// A null count keeps the previous maximum, while full loads treat a null count as 0.
        /// </summary>
        private void OnBuildersChanged(int? builders)
        {
            if(builders.HasValue)
            {
                _buildThreads.MaxThreads = builders.Value;
            }
        }

        private void UpdateSignificantDefs(IMapItemModel item)
        {
            if (item.MapItemDef is HeadquartersDef || item.MapItemDef is ClanHeadquartersDef)
            {
                _headquarters = item;
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate id, so the old model must be destroyed before an id
        /// is created again. Items without a slot occupy the grid and, unless ignored in battle,
        /// the battle helper; items with a slot take that slot out of the free set. The closing
        /// OnItemStateChanged gives an item that is already building or upgrading its build thread
        /// at once.
        /// </summary>
        private void CreateMapItemModel(int itemId, MapItem item, bool autoSelect)
        {
            var itemDef = _logic.Defs.mapItems[item.defId];
            var mapItemModel = _factory.Create(itemDef, item);
            mapItemModel.LevelChanged += OnItemLevelChanged;
            mapItemModel.StateChanged += OnItemStateChanged;
            _mapItems.Add(itemId, mapItemModel);

            if (item.slotId == null)
            {
                _obstaclesMap.AddItemToWorldMap(mapItemModel.Coords, mapItemModel.Size, true);
                if (!mapItemModel.IsMapItemIgnoredInBattle())
                {
                    BattleMapHelper.addItem(itemId, mapItemModel.Size, (int) mapItemModel.Coords.x,
                                            (int) mapItemModel.Coords.y);
                }                
            }
            else if(_slots.ContainsKey(item.slotId))
            {
                _slots[item.slotId].Dispose();
                _slots.Remove(item.slotId);
                if (SlotRemoved != null)
                {
                    SlotRemoved(item.slotId);
                }
            }
            if (MapItemModelCreated != null)
            {
                MapItemModelCreated(mapItemModel, autoSelect);
            }
            
            OnItemStateChanged(itemId);
        }

        /// <summary>
        /// Unknown ids are only logged. The state update after removal finds no model and so
        /// releases the item's build thread. For an item in a slot, a new free slot is created,
        /// initialised and announced unless one already exists.
        /// </summary>
        private void DestroyMapItemModel(int itemId)
        {
            if (!_mapItems.ContainsKey(itemId))
            {
                Tracer.LogWarning("No such model among map items " + itemId, TagType.Map);
                return;
            }
            
            var mapItem = _mapItems[itemId];
            _obstaclesMap.RemoveItemFromWorldMap(mapItem.Coords, mapItem.Size, true);
            
            var slotId = mapItem.SlotId;
            if (slotId == null)
            {
                if (!mapItem.IsMapItemIgnoredInBattle())
                {
                    BattleMapHelper.removeItem(itemId);
                }
            }
            DestroyItem(itemId, _mapItems);
            OnItemStateChanged(itemId);
            if (slotId != null)
            {
                if (!_slots.ContainsKey(slotId))
                {
                    var slot = new MapSlotModel(slotId, _logic.Defs.mapSlots[slotId]);
                    _slots[slotId] = slot;
                    slot.Init(_dataCenter.RestrictionManager);
                    if(SlotAdded != null)
                    {
                        SlotAdded(slotId);
                    }
                }
            }
        }

        /// <summary>
        /// Handlers are removed before Dispose so events raised during disposal do not reach this
        /// model; the destroyed event fires after the entry is gone.
        /// </summary>
        private void DestroyItem(int itemId, Dictionary<int, IMapItemModel> items)
        {
            var item = items[itemId];
            item.LevelChanged -= OnItemLevelChanged;
            item.StateChanged -= OnItemStateChanged;
            item.Dispose();
            items.Remove(itemId);
            if (MapItemModelDestroyed != null)
            {
                MapItemModelDestroyed(item);
            }
        }

        /// <summary>
        /// A level change may turn an item into the headquarters, so the check runs again.
        /// </summary>
        private void OnItemLevelChanged(int itemId)
        {
            UpdateSignificantDefs(_mapItems[itemId]);
        }

        /// <summary>
        /// Only the building and upgrade states hold a thread; any other state, or an id that is no
        /// longer present, removes it. Example: an item going from building to idle is removed from
        /// the controller.
        /// </summary>
        private void OnItemStateChanged(int itemId)
        {
            IMapItemModel item = null;
            if(_mapItems.ContainsKey(itemId))
            {
                item = _mapItems[itemId];
            }
            
            if (item != null)
            {
                switch (item.State.stateId)
                {
                    case UpgradeStateId:
                    case BuildingStateId:
                        _buildThreads.Add(itemId, item);
                        return;
                }
            }
            _buildThreads.Remove(itemId);
        }

        private void OnBuildThreadsChanged(int itemId)
        {
            if(BuildThreadsChanged != null)
            {
                BuildThreadsChanged(itemId, _mapItems.ContainsKey(itemId) ? _mapItems[itemId] : null);
            }
        }

        public BuildThreadsController GetBuildThreadsController()
        {
            return _buildThreads;
        }

        /// <summary>
        /// Adds the speed-up cost of each training ground that is training and the revive cost of
        /// each dead hero on a ground, so one ground can add both.
        /// </summary>
        public PlayerResources GetSpeedupTrainingCost()
        {
            var cost = new PlayerResources();
            var trainingGrounds = _dataCenter.MapModel.GetMapItems<TrainingGroundModel>();
            foreach (var model in trainingGrounds)
            {
                if(model.State.stateId == TrainingStateId)
                {
                    cost += model.GetTrainingSpeedUpCost();
                }
                if (model.Hero != null && model.Hero.Dead)
                {
                    cost += model.Hero.CalculateSpeedUpCost();
                }                
            }
            return cost;
        }

        /// <summary>
        /// Same selection as GetSpeedupTrainingCost, but runs the speed-ups instead of pricing
        /// them.
        /// </summary>
        public void SpeedupTraining()
        {
            var trainingGrounds = _dataCenter.MapModel.GetMapItems<TrainingGroundModel>();
            foreach (var model in trainingGrounds)
            {
                if (model.State.stateId == TrainingStateId)
                {
                    model.SpeedUp(null);
                }
                if (model.Hero != null && model.Hero.Dead)
                {
                    model.Hero.SpeedUp();
                }
            }
        }

        /// <summary>
        /// Acts only when the map has upgrades for its current cell; the event passes the upgrades
        /// read before the command ran.
        /// </summary>
        public void ApplyMineCapture()
        {
            MineUpgrades mineUpgrades;
            if (_logic.Data.map.mineUpgrades != null && _logic.Data.map.mineUpgrades.TryGetValue(_logic.Data.map.cellId, out mineUpgrades))
            {
                _logic.Commands.ApplyMineCapture(() =>
                                                     {
                                                         if (MineUpgrade != null)
                                                         {
                                                             MineUpgrade(mineUpgrades);
                                                         }
                                                     });
            }
        }

        /// <summary>
        /// True when subscriptions are enabled in the defs, or the player has a subscription whose
        /// end time is still ahead.
        /// </summary>
        public bool IsSubscriptionAvailable()
        {
            return _logic.Defs.subscription.enabled ||
                   (_logic.Data.self.subscription != null &&
                    _logic.Data.self.subscription.endTime > _logic.TimeProvider.GetTime());
        }

        public bool IsSubscriptionRewardAvailable()
        {
            return _logic.Queries.IsSubscriptionRewardAvailable(_logic.TimeProvider.GetTime());
        }

        /// <summary>
        /// A null chest just calls cb. Otherwise opening the chest is deferred 0.7 seconds by a
        /// timer while cb runs right away, so cb returns before the chest view opens.
        /// </summary>
        public void CollectSubscriptionReward(IGuiManager guiManager, Action cb)
        {
            _logic.Commands.CollectSubscriptionReward(chest =>
                                                          {
                                                              if (chest == null)
                                                              {
                                                                  if (cb != null)
                                                                  {
                                                                      cb();
                                                                  }
                                                                  return;
                                                              }
                                                              Timer.Create(0.7f, () =>
                                                                                     {
                                                                                         var openChestManager = new OpenChestManager(_logic, guiManager, _dataCenter);
                                                                                         openChestManager.OpenChest(chest);
                                                                                     }, false);
                                                              if (cb != null)
                                                              {
                                                                  cb();
                                                              }
                                                          });
        }
    }
}
