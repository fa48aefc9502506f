/*
 * Mirrors the player's unit, action and mine research items from shared logic data, and raises
 * UnitChanged, ActionChanged or MineChanged when one of them changes. Each time data is
 * initialised, the three collections are copied into local dictionaries. Handlers are attached
 * both to collection replacement and to per-item changes, and the item handlers update the copies
 * before raising the matching event. Upgrade queries and the Try commands look for the first item
 * in the upgrade state, checking units, then actions, then mines, and act only on that one. Levels
 * are read through shared logic queries, not from the copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.SharedLogic;
using Evtedor.Extension;
using Evtedor.SharedLogic;
using lanvetor;
using EvtedorApi = lanvetor.evtedor;

namespace Evtedor.Models
{
    public class ResearchModel
    {
        public const string IdleState = "idle";
        public const string UpgradeState = "upgrade";

        /// <summary>
        /// Local copies keyed by definition id; the Set methods replace them whole, and
        /// OnResearchItemLevelChanged updates them one item at a time.
        /// </summary>
        private Dictionary<string, EvtedorApi.gameData.ResearchItem> _units = new Dictionary<string, EvtedorApi.gameData.ResearchItem>();
        private Dictionary<string, EvtedorApi.gameData.ResearchItem> _actions = new Dictionary<string, EvtedorApi.gameData.ResearchItem>();
        private Dictionary<string, EvtedorApi.gameData.ResearchItem> _mines = new Dictionary<string, EvtedorApi.gameData.ResearchItem>();
        /// <summary>
        /// The collections that currently carry this model's ItemChanged handlers, kept so a
        /// handler can be removed when its collection is replaced or in Dispose.
        /// </summary>
        private DispatchingDictionary<string, EvtedorApi.gameData.ResearchItem, EvtedorApi.gameData.ResearchItem> _unitsSource;
        private DispatchingDictionary<string, EvtedorApi.gameData.ResearchItem, EvtedorApi.gameData.ResearchItem> _actionsSource;
        private DispatchingDictionary<string, EvtedorApi.gameData.ResearchItem, EvtedorApi.gameData.ResearchItem> _minesSource;
        /// <summary>
        /// Entries are disposed and the list is emptied on every data init and in Dispose.
        /// </summary>
        private readonly List<IRestrictionEntry> _watchedRestrictions = new List<IRestrictionEntry>();
        private readonly ISharedLogic _logic;

        public ResearchModel(ISharedLogic logic)
        {
            _logic = logic;
            // Until this event fires the copies are empty, so upgrade lookups give null or 0 and
            // HasNewActions gives false.
            _logic.DataInited += OnDataInited;
        }

        public event Action<string, EvtedorApi.gameData.ResearchItem> ActionChanged;
        public event Action<string, EvtedorApi.gameData.ResearchItem> UnitChanged;
        public event Action<string, EvtedorApi.gameData.ResearchItem> MineChanged;

        private void OnDataInited(EvtedorApi.gameData.GameData gameData)
        {
            ClearRestrictions();

            // Each collection is copied first and the replacement handler is attached after, so
            // the current data is in place before any later replacement arrives.
            SetUnits(gameData.self.units);
            gameData.self.unitsChanged += SetUnits;
            SetActions(gameData.self.actions);
            gameData.self.actionsChanged += SetActions;
            SetMines(gameData.self.mines);
            gameData.self.minesChanged += SetMines;
        }

        public void Dispose()
        {
            ClearRestrictions();
            if (_unitsSource != null) _unitsSource.ItemChanged -= OnUnitLevelChanged;
            if (_actionsSource != null) _actionsSource.ItemChanged -= OnActionLevelChanged;
            if (_minesSource != null) _minesSource.ItemChanged -= OnMineLevelChanged;
            _unitsSource = null;
            _actionsSource = null;
            _minesSource = null;
            _units.Clear();
            _actions.Clear();
            _mines.Clear();
            // Detaches from the shared logic events; the collection-replacement handlers are
            // removed from whatever data _logic.Data holds at this moment.
            _logic.DataInited -= OnDataInited;
            _logic.Data.self.unitsChanged -= SetUnits;
            _logic.Data.self.actionsChanged -= SetActions;
            _logic.Data.self.minesChanged -= SetMines;
            // Clearing the events drops every outside subscriber, so nothing more is notified
            // after disposal.
            ActionChanged = null;
            UnitChanged = null;
            MineChanged = null;
        }

        private void ClearRestrictions()
        {
            foreach (var restriction in _watchedRestrictions)
            {
                restriction.Dispose();
            }
            _watchedRestrictions.Clear();
        }

        public bool HasNewActions()
        {
            // A null isNew counts as not new.
            return _actions.Values.Any((action) => action.isNew.HasValue && action.isNew.Value);
        }

        public int GetUnitLevel(string defId)
        {
            return _logic.Queries.GetUnitResearchLevel(defId);
        }

        public int GetActionLevel(string defId)
        {
            return _logic.Queries.GetActionResearchLevel(defId);
        }

        public int GetMineLevel(string defId)
        {
            return _logic.Queries.GetMineResearchLevel(defId);
        }

        /// <summary>
        /// Each of these three returns the id of the first item in the upgrade state within its
        /// kind, or null.
        /// </summary>
        public string GetUpgradingAction()
        {
            return GetUpgradingItem(_actions);
        }

        public string GetUpgradingUnit()
        {
            return GetUpgradingItem(_units);
        }

        public string GetUpgradingMine()
        {
            return GetUpgradingItem(_mines);
        }

        /// <summary>
        /// Returns null when nothing is upgrading.
        /// </summary>
        public string GetUpgradingItemName()
        {
            // Only one handler runs, so the name comes from the first upgrading kind in the order
            // units, actions, mines.
            string name = null;
            GetUpgradingDef(
                (defId, def) =>
                {
                    name = def.name;
                },
                (defId, def) =>
                {
                    name = def.name;
                }, (defId, def) =>
                {
                    name = def.name;
                });
            return name;
        }

        /// <summary>
        /// Indexes levels by the current research level, which throws if that level has no entry;
        /// returns 0 when nothing is upgrading.
        /// </summary>
        /// <summary>
        /// The Try* calls act on whatever unit, action or mine is upgrading, and do nothing when
        /// none is.
        /// </summary>
        public void TrySpeedUpUpgrade()
        {
            GetUpgradingDef((id, def) => _logic.Commands.SpeedUpUnitUpgrade(id),
                (id, def) => _logic.Commands.SpeedUpActionUpgrade(id),
                (id, def) => _logic.Commands.SpeedUpMineUpgrade(id));
        }

        /// <summary>
        /// Same routing as TrySpeedUpUpgrade, sending the abort command for the kind that is
        /// upgrading.
        /// </summary>
        public void TryAbortUpgrade()
        {
            GetUpgradingDef((id, def) => _logic.Commands.AbortUnitUpgrade(id),
                (id, def) => _logic.Commands.AbortActionUpgrade(id),
                (id, def) => _logic.Commands.AbortMineUpgrade(id));
        }

        /// <summary>
        /// Same routing, sending the finish command.
        /// </summary>
        public void TryFinishUpgrade()
        {
            GetUpgradingDef((id, def) => _logic.Commands.FinishUnitUpgrade(id),
                (id, def) => _logic.Commands.FinishActionUpgrade(id),
                (id, def) => _logic.Commands.FinishMineUpgrade(id));
        }

        public int GetUpgradeItemDuration()
        {
            EvtedorApi.defData.UpgradeDef upgradeDef = null;
            GetUpgradingDef(
                (defId, def) =>
                    {
                        upgradeDef = def.levels[GetUnitLevel(defId)].upgrade;
                    },
                (defId, def) =>
                    {
                        upgradeDef = def.levels[GetActionLevel(defId)].upgrade;
                    }, (defId, def) =>
                          {
                              upgradeDef = def.levels[GetMineLevel(defId)].upgrade;
                          });
            // Also gives 0 when the level entry has no upgrade definition.
            return (upgradeDef != null) ? (int)upgradeDef.duration : 0;
        }

        /// <summary>
        /// Leaves out units whose hidden flag is true, while a null flag keeps the unit. Units with
        /// no restriction sort first, and the rest sort by headquarters value in ascending order.
        /// Example: A unrestricted, B at 3 and C at 1 give A, C, B. Ties have no guaranteed order,
        /// because List.Sort is unstable.
        /// </summary>
        public List<string> GetSortedUnits()
        {
            var units = new List<string>();

            foreach (var def in _logic.Defs.units)
            {
                if (def.Value.hidden.HasValue && def.Value.hidden.Value)
                {
                    continue;
                }
                units.Add(def.Key);
            }

            units.Sort((first, second) =>
                       {
                           var leftDef = _logic.Defs.units[first].restriction;
                           var rightDef = _logic.Defs.units[second].restriction;
                           if (leftDef == null && rightDef == null)
                           {
                               return 0;
                           }

                           if (leftDef == null)
                           {
                               return -1;
                           }

                           if (rightDef == null)
                           {
                               return 1;
                           }

                           int firstResult;
                           int secondResult;
                           // Any compared unit whose restriction lacks a headquarters value makes
                           // the whole sort throw, so every restricted unit definition needs that
                           // value.
                           if ((!leftDef.HasHeadquartersRestriction(out firstResult)) || (!rightDef.HasHeadquartersRestriction(out secondResult)))
                           {
                               throw new Exception("Unit restriction must have headquarters value");
                           }

                           return firstResult.CompareTo(secondResult);
                       });

            return units;
        }

        /// <summary>
        /// Checks units, then actions, then mines, and calls the handler for the first kind that
        /// has an upgrading item, then returns; no handler runs when nothing is upgrading. Mine ids
        /// are looked up among the map item definitions.
        /// </summary>
        private void GetUpgradingDef(Action<string, EvtedorApi.defData.UnitDef> unitsHandler, Action<string, EvtedorApi.defData.ActionDef> actionsHandler, Action<string, EvtedorApi.defData.MapItemDef> minesHandler)
        {
            var defId = GetUpgradingItem(_units);
            if (!String.IsNullOrEmpty(defId))
            {
                unitsHandler(defId, _logic.Defs.units[defId]);
                return;
            }

            defId = GetUpgradingItem(_actions);
            if (!String.IsNullOrEmpty(defId))
            {
                actionsHandler(defId, _logic.Defs.actions[defId]);
                return;
            }

            defId = GetUpgradingItem(_mines);
            if (!String.IsNullOrEmpty(defId))
            {
                minesHandler(defId, _logic.Defs.mapItems[defId]);
            }
        }

        private string GetUpgradingItem(Dictionary<string, EvtedorApi.gameData.ResearchItem> items)
        {
            foreach (var item in items)
            {
                // If several items in one collection are upgrading, the one returned depends on
                // dictionary enumeration order.
                if (item.Value.stateId == ResearchModel.UpgradeState)
                {
                    return item.Key;
                }
            }
            return null;
        }

        private bool TryDo(Action<string, Action> function, Dictionary<string, EvtedorApi.gameData.ResearchItem> items)
        {
            string upgradeDef = GetUpgradingItem(items);
            if (String.IsNullOrEmpty(upgradeDef))
            {
                return false;
            }

            try
            {
                function(upgradeDef, null);
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        private void SetActions(DispatchingDictionary<string, EvtedorApi.gameData.ResearchItem, EvtedorApi.gameData.ResearchItem> actions)
        {
            // A null collection is ignored, leaving the previous copy and subscription in place.
            if (actions == null)
            {
                return;
            }

            // Because of the copy, the local view changes afterwards only through
            // OnActionLevelChanged or another SetActions call.
            _actions = new Dictionary<string, EvtedorApi.gameData.ResearchItem>(actions);
            // The handler moves from the previous collection to this one; Dispose removes it.
            if (_actionsSource != null) _actionsSource.ItemChanged -= OnActionLevelChanged;
            _actionsSource = actions;
            actions.ItemChanged += OnActionLevelChanged;
        }

        private void SetUnits(DispatchingDictionary<string, EvtedorApi.gameData.ResearchItem, EvtedorApi.gameData.ResearchItem> units)
        {
            if (units == null)
            {
                return;
            }

            _units = new Dictionary<string, EvtedorApi.gameData.ResearchItem>(units);
            // Detaches from the old collection first so a replaced collection cannot keep updating
            // _units.
            if (_unitsSource != null) _unitsSource.ItemChanged -= OnUnitLevelChanged;
            _unitsSource = units;
            units.ItemChanged += OnUnitLevelChanged;
        }

        private void SetMines(DispatchingDictionary<string, EvtedorApi.gameData.ResearchItem, EvtedorApi.gameData.ResearchItem> mines)
        {
            if (mines == null)
            {
                return;
            }

            _mines = new Dictionary<string, EvtedorApi.gameData.ResearchItem>(mines);
            // Same replacement order as for units and actions.
            if (_minesSource != null) _minesSource.ItemChanged -= OnMineLevelChanged;
            _minesSource = mines;
            mines.ItemChanged += OnMineLevelChanged;
        }

        private void OnActionLevelChanged(string defId, EvtedorApi.gameData.ResearchItem action)
        {
            OnResearchItemLevelChanged(defId, action, _actions, ActionChanged);
        }

        private void OnUnitLevelChanged(string defId, EvtedorApi.gameData.ResearchItem unit)
        {
            OnResearchItemLevelChanged(defId, unit, _units, UnitChanged);
        }

        private void OnMineLevelChanged(string defId, EvtedorApi.gameData.ResearchItem mine)
        {
            OnResearchItemLevelChanged(defId, mine, _mines, MineChanged);
        }

        /// <summary>
        /// Inserts ids that were not in the original copy and replaces known ones, then raises the
        /// event, so subscribers that query this model already see the new item.
        /// </summary>
        private void OnResearchItemLevelChanged(string defId, EvtedorApi.gameData.ResearchItem item, Dictionary<string, EvtedorApi.gameData.ResearchItem> items, Action<string, EvtedorApi.gameData.ResearchItem> evnt)
        {
            if (items.ContainsKey(defId))
            {
                items[defId] = item;
            }
            else
            {
                items.Add(defId, item);
            }

            if (evnt != null)
            {
                evnt(defId, item);
            }
        }
    }
}
