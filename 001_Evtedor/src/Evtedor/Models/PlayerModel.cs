/*
 * Mirrors the local player's state from the shared logic's game data and re-raises it as change
 * events. The constructor subscribes Init to DataInited. Init seeds each value from the loaded
 * data and then subscribes to that value's change event, so later updates flow through the private
 * Set methods into properties whose setters fire events. Dispose detaches those handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Auth;
using Elravan.Locale;
using Elravan.Evtedor.Resources;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
    public class PlayerModel : IDisposable
    {
        /// <summary>
        /// Holds the current amounts, written by SetResource from the game data's resource
        /// dictionary.
        /// </summary>
        public PlayerResources Resources { get; private set; }

        private readonly ISharedLogic _logic;

        public event Action<int> ExpChanged;
        public event Action<int> LevelChanged;
        public event Action<int> FreeExpertisePointsChanged;
        public event Action<int> ExpertiseCardsChanged;
        public event Action<int> RatingChanged;
        public event Action HeadquarterLevelChanged;

        public event Action<string> NameChanged;
        public event Action<string, int> ResourceChanged;
        public event Action<string, int> ResourceLimitChanged;
        public event Action<string> NewResourceTypeAvailable;

        public event Action<Dictionary<string, int>> ClanWarRewardGot;

        /// <summary>
        /// The last limits dictionary received; its keys define which resource types are available.
        /// </summary>
        private Dictionary<string, int> _resourceLimits;

        public string Name
        {
            // Falls back to the localized "player" text when no name is set.
            get { return string.IsNullOrEmpty(_name) ? Elravan.Locale.Locale.TryGet("player") : _name; }
            // Unlike the other setters, this one raises NameChanged even when the name is
            // unchanged. Init writes _name directly, so loading raises no event.
            private set
            {
                _name = value;
                if (NameChanged != null)
                {
                    NameChanged(_name);
                }
            }
        }

        public int BattleRating
        {
            get { return _rating; }
            private set
            {
                if (_rating != value)
                {
                    _rating = value;
                    if (RatingChanged != null)
                    {
                        RatingChanged(_rating);
                    }
                }
            }
        }
    
        public int FreeExpertisePoints
        {
            get { return _freeExpertisePoints; }
            private set
            {
                if (_freeExpertisePoints != value)
                {
                    _freeExpertisePoints = value;
                    if (FreeExpertisePointsChanged != null)
                    {
                        FreeExpertisePointsChanged(_freeExpertisePoints);
                    }
                }
            }
        }
    
        public int ExpertiseCards
        {
            get { return _expertiseCards; }
            private set
            {
                if (_expertiseCards == value)
                {
                    return;
                }
                // Keeps the old count so the event receives the change: going from 3 to 5 passes
                // 2, and a drop passes a negative number.
                var diff = _expertiseCards;
                _expertiseCards = value;
                if (ExpertiseCardsChanged != null)
                {
                    ExpertiseCardsChanged(_expertiseCards - diff);
                }
            }
        }

        public int Experience
        {
            get { return _exp; }
            private set
            {
                if (_exp != value)
                {
                    _exp = value;
                    if (ExpChanged != null)
                    {
                        ExpChanged(_exp);
                    }
                }
            }
        }

        public int CurLevelExperience
        {
            get
            {
                // Returns -1 without shared logic. Otherwise it reads the table row at Level - 1,
                // so level 3 reads row 2, and level 0 gives 0.
                if (_logic == null)
                {
                    return -1;
                }
                var levelIndex = Level - 1;
                return levelIndex < 0 ? 0 : _logic.Defs.playerLevelsTable[levelIndex].exp;
            }
        }

        public string PlayerId { get { return _logic.Data.self.userId; } }

        public int NextLevelExperience
        {
            get
            {
                // Reads row Level, one past the current level's row, and returns -1 when that row
                // doesn't exist, as for a 10-row table at level 10.
                if (_logic == null || _logic.Defs.playerLevelsTable.Length <= Level)
                {
                    return -1;
                }
                return _logic.Defs.playerLevelsTable[Level].exp;
            }
        }

        public int Level
        {
            get { return _level; }
            private set
            {
                if (_level == value)
                {
                    return;
                }

                var prevLevel = _level;
                _level = value;
                // The first assignment from 0 is the initial load, so it stores the value but
                // skips the statistics event and LevelChanged.
                if (prevLevel == 0)
                {
                    return;
                }
                var evnt = Evtedor.Statistic.StatisticSystem.CreateEvent<Evtedor.Statistic.Events.UserLevelupEvent>(false);
                evnt.Level = _level;
                Evtedor.Statistic.StatisticSystem.LevelUpEvent(evnt);
                if (LevelChanged != null)
                {
                    LevelChanged(_level);
                }
            }
        }

        public int AttackCost
        {
            get
            {
                // Indexes by Level clamped to the last row, so levels past the table reuse its
                // final entry.
                var levelIndex = Math.Min(Level, _logic.Defs.playerLevelsTable.Length - 1);
                return _logic.Defs.playerLevelsTable[levelIndex].attackCost;
            }
        }

        public Dictionary<string, int> DockResources { get { return _logic.Data.self.dockResources; } }

        private int _exp;

        private int _freeExpertisePoints;
        private int _expertiseCards;

        private int _level;

        private int _rating;

        private int? _mercenaryCenterLevel;

        private int? _headquarterLevel;

        private string _name;

        public PlayerModel(ISharedLogic logic)
        {
            _logic = logic;
            Resources = new PlayerResources();
    
            // Every other subscription waits until the data exists; Init attaches them.
            _logic.DataInited += Init;
        }

        /// <summary>
        /// Detaches every handler Init attached, and clears the subscribers of the exp, level,
        /// resource and resource-limit events.
        /// </summary>
        public void Dispose()
        {
            if (_resourceLimits != null)
            {
                _resourceLimits.Clear();
                _resourceLimits = null;
            }
            ExpChanged = null;
            LevelChanged = null;
            ResourceChanged = null;
            ResourceLimitChanged = null;

            _logic.DataInited -= Init;
            _logic.Data.self.player.nameChanged -= SetName;
            _logic.Data.self.player.expChanged -= SetExp;
            _logic.Data.self.freeExpertisePointsChanged -= SetFreeExpertisePoints;
            _logic.Data.self.player.ratingChanged -= SetBattleRating;
            _logic.Data.self.levels.ItemChanged -= OnMapItemLevelChanged;
            _logic.Data.self.player.resources.ItemChanged -= SetResource;
            _logic.Data.self.resourceLimitsChanged -= SetResourceLimits;
            _logic.Data.self.dockResourcesChanged -= OnDockResourcesChanged;
        }

        /// <summary>
        /// Check if resources enough to take it
        /// deficitResources - difference between required resources and player resources
        /// </summary>
        public bool IsResourcesEnough(PlayerResources requireResources, out PlayerResources deficitResources)
        {
            return Resources.IsEnough(requireResources, out deficitResources);
        }

        /// <summary>
        /// Check if resources enough to take it
        /// </summary>
        public bool IsResourcesEnough(PlayerResources requireResources)
        {
            return Resources.IsEnough(requireResources);
        }

        /// <summary>
        /// Replaces the stored limits and compares them with the old set. A new key raises
        /// NewResourceTypeAvailable and then ResourceLimitChanged, while a known key with a new
        /// value raises only ResourceLimitChanged. Keys that disappear raise nothing, and a null
        /// dictionary is stored with no events.
        /// </summary>
        private void SetResourceLimits(Dictionary<string, int> limits)
        {
            var prevLimits = _resourceLimits;
            _resourceLimits = limits;

            if (limits == null)
            {
                return;
            }

            foreach (var item in limits)
            {
                if (prevLimits == null || !prevLimits.ContainsKey(item.Key))
                {
                    if (NewResourceTypeAvailable != null)
                    {
                        NewResourceTypeAvailable(item.Key);
                    }
                    if (ResourceLimitChanged != null)
                    {
                        ResourceLimitChanged(item.Key, item.Value);
                    }
                }
                else
                {
                    if (prevLimits[item.Key] != item.Value)
                    {
                        if (ResourceLimitChanged != null)
                        {
                            ResourceLimitChanged(item.Key, item.Value);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// The stored dictionary only gates availability; the capacity itself comes from the shared
        /// logic query, and unknown resources give 0.
        /// </summary>
        public int GetCapacity(string resourceName)
        {
            if (_resourceLimits == null || !_resourceLimits.ContainsKey(resourceName))
            {
                return 0;
            }
            return _logic.Queries.GetPlayerResourceLimit(resourceName);
        }

        public IEnumerable<string> GetAvailableResources()
        {
            // Returns null when no limits were received, whereas GetOrderedAvailableResources
            // returns an empty list in that case.
            return _resourceLimits != null ? _resourceLimits.Keys : null;
        }

        /// <summary>
        /// For each amount to add, computes free space as capacity minus the current amount and
        /// reports the excess. With capacity 100 and 80 held, adding 30 gives 10, adding 20 gives
        /// an entry of 0, and adding 10 gives no entry. A resource with no limit has capacity 0, so
        /// the reported excess is the whole amount plus the holdings.
        /// </summary>
        public Dictionary<string, int> GetResourcesOverhead(Dictionary<string, int> resourcesToCheck)
        {
            var result = new Dictionary<string, int>();
            foreach (var res in resourcesToCheck)
            {
                var tempOverhead = GetCapacity(res.Key) - Resources.GetResource(res.Key);                    
                if (tempOverhead > res.Value)
                {
                    continue;
                }
                result.Add(res.Key, res.Value - tempOverhead);
            }

            return result;
        }
        public IEnumerable<string> GetOrderedAvailableResources()
        {
            return _resourceLimits == null ? new List<string>() : _resourceLimits.Keys.OrderBy(k => k, Comparers.PlayerResources).ToList();
        }

        /// <summary>
        /// Each value is applied before its change handler is attached, so the initial load goes
        /// through the same setters and raises the same events. Resources are copied entry by
        /// entry, raising ResourceChanged for each one.
        /// </summary>
        private void Init(GameData gameData)
        {
            _name = gameData.self.player.name;
            _logic.Data.self.player.nameChanged += SetName;
            SetExp(gameData.self.player.exp);
            gameData.self.player.expChanged += SetExp;
            
            SetFreeExpertisePoints(gameData.self.freeExpertisePoints);
            gameData.self.freeExpertisePointsChanged += SetFreeExpertisePoints;

            SetBattleRating(gameData.self.player.rating);
            gameData.self.player.ratingChanged += SetBattleRating;

            _logic.Data.self.levels.ItemChanged += OnMapItemLevelChanged;

            SetResourceLimits(gameData.self.resourceLimits);
            gameData.self.resourceLimitsChanged += SetResourceLimits;

            foreach (var item in gameData.self.player.resources)
            {
                SetResource(item.Key, item.Value);
            }
            gameData.self.player.resources.ItemChanged += SetResource;

            // Runs the handler once on load, so a non-null dock dictionary that is already present
            // raises ClanWarRewardGot.
            OnDockResourcesChanged(gameData.self.dockResources);
            gameData.self.dockResourcesChanged += OnDockResourcesChanged;
        }

        public PlayerResources GetResourcesCost(PlayerResources res)
        {
            if(res == null)
            {
                throw new System.ArgumentException("res == null");
            }

            // Converts the resources to the shared logic's raw form, queries the cost with the
            // "default" argument, and wraps the result in a new PlayerResources.
            return PlayerResources.Create(_logic.Queries.GetResourcesCost(res.GetData(), "default"));
        }

        public int GetResource(string resourceName)
        {
            return Resources.GetResource(resourceName);
        }

        /// <summary>
        /// A null value is passed to Resources as is, while ResourceChanged receives 0.
        /// </summary>
        private void SetResource(string resourceName, int? value)
        {
            Resources.SetResource(resourceName, value);
            if (ResourceChanged != null)
            {
                ResourceChanged(resourceName, value.GetValueOrDefault());
            }
        }

        private void SetName(string name)
        {
            Name = name;
        }

        private void SetExp(int? exp)
        {
            if (!exp.HasValue)
            {
                return;
            }
            // Level is set before Experience, so LevelChanged handlers still read the previous
            // Experience value.
            Level = GetLevelFromExp(exp.Value);
            Experience = exp.Value;
        }

        private void SetFreeExpertisePoints(int? points)
        {
            if (!points.HasValue)
            {
                return;
            }
            // The same order applies here: the card count updates and fires before
            // FreeExpertisePoints does.
            ExpertiseCards = GetExpertiseCardsFromPoints(points.Value);
            FreeExpertisePoints = points.Value;
        }

        public int GetExpertiseCardsFromPoints(int points)
        {
            return _logic.Queries.GetExpertiseCards(points);
        }
        public int GetLevelFromExp(int exp)
        {
            return _logic.Queries.GetLevel(exp);
        }

        private void SetBattleRating(int? rating)
        {
            // A null rating becomes 0.
            BattleRating = rating ?? 0;
        }

        public int GetMapItemLevel(string defId)
        {
            // Returns -1 for a def the player has no level entry for.
            return _logic.Data.self.levels.ContainsKey(defId) ? _logic.Data.self.levels[defId] : -1;
        }

        public int MercenaryCenterLevel { get { return GetMapItemLevel("mercenaryCenter"); } }

        private void OnMapItemLevelChanged(string defId, int? level)
        {
            // Only the headquarters def raises an event, and the new level isn't passed; handlers
            // can read it with GetMapItemLevel.
            if (defId == "headquarters" && HeadquarterLevelChanged != null)
            {
                HeadquarterLevelChanged();
            }
        }

        public void CollectClanWarReward()
        {
            // Only sends the command with a null argument; ClanWarRewardGot fires from
            // OnDockResourcesChanged, not here.
            _logic.Commands.CollectDockResources(null);
        }

        private void OnDockResourcesChanged(Dictionary<string, int> resources)
        {
            if (resources == null)
            {
                return;
            }

            if (ClanWarRewardGot != null)
            {
                ClanWarRewardGot(resources);
            }
        }
    }
}
