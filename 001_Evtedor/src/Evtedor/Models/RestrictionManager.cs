/*
 * Evaluates a RestrictionsDef against the player level, the player's map item levels, the clan
 * headquarters level, global map cell state and the clan level. It can return one pass/fail answer
 * or a flag set naming every check that failed. Callers can also register watch entries. When the
 * player level or the map headquarters level changes, all live entries are re-checked, and each
 * satisfied entry fires its Satisfied event once and removes itself from the shared list. Dispose
 * unsubscribes from both model events and disposes every entry still waiting.
 */
using System;
using System.Collections.Generic;
using Evtedor.Extension;
using Evtedor.GlobalMap;
using lanvetor.evtedor.defData;

namespace Evtedor.Models
{
    public class RestrictionManager : IDisposable
    {
        private readonly PlayerModel _playerModel;
        private readonly MapModel _mapModel;
        private readonly ClanManager _clanManager;
        private readonly GlobalMapModel _globalMapModel;
        /// <summary>
        /// This list is shared with every RestrictionEntry, and each entry removes itself on
        /// Dispose, so it holds only entries that are still waiting to be satisfied.
        /// </summary>
        private readonly LinkedList<RestrictionEntry> _entries = new LinkedList<RestrictionEntry>();

        public RestrictionManager(PlayerModel playerModel, MapModel mapModel, GlobalMapModel globalMapModel, ClanManager clanManager)
        {
            _globalMapModel = globalMapModel;
            _playerModel = playerModel;
            _mapModel = mapModel;
            _clanManager = clanManager;

            // These two events are the only triggers for re-checking watched entries, so changes
            // to cells or the clan alone do not fire Satisfied. Both subscriptions are undone in
            // Dispose.
            _playerModel.LevelChanged += OnPlayerLevelChanged;
            _mapModel.HeadquartersLevelChanged += OnHeadquartersLevelChanged;
        }

        /// <summary>
        /// A null restriction counts as satisfied. The &amp;&amp; chain short-circuits, so the
        /// first failing check skips the rest.
        /// </summary>
        public bool IsRestrictionSatisfied(RestrictionsDef restriction)
        {
            if (restriction == null)
                return true;
            
            return CheckPlayerLevel(restriction) && CheckBuildingsLevel(restriction) && CheckOpenCell(restriction) &&
                CheckCaptureCell(restriction) && CheckClanLevel(restriction);
        }

        /// <summary>
        /// Unlike the overload above, this runs every check so the failures accumulate. For
        /// example, a low player level plus a closed cell yields PlayerLevel | OpenCell and returns
        /// false.
        /// </summary>
        public bool IsRestrictionSatisfied(RestrictionsDef restriction, out RestrictionFlags unsatisfied)
        {
            unsatisfied = RestrictionFlags.None;
            if (restriction == null)
                return true;

            if (!CheckPlayerLevel(restriction))
                unsatisfied |= RestrictionFlags.PlayerLevel;

            if (!CheckBuildingsLevel(restriction))
                unsatisfied |= RestrictionFlags.BuildingsLevel;

            if (!CheckOpenCell(restriction))
                unsatisfied |= RestrictionFlags.OpenCell;

            if (!CheckCaptureCell(restriction))
                unsatisfied |= RestrictionFlags.CaptureCell;

            if (!CheckClanLevel(restriction))
                unsatisfied |= RestrictionFlags.ClanLevel;
            
            return unsatisfied == RestrictionFlags.None;
        }

        private bool CheckPlayerLevel(RestrictionsDef restriction)
        {
            return !restriction.IsRestrictedWithPlayerLevel(_playerModel.Level);
        }

        /// <summary>
        /// A null mapItems passes. The clanHeadquarters minimum is compared with ClanManager's
        /// headquarters level, and every other key needs the player's item level to be at least its
        /// value. For example, {barracks: 3} with barracks at level 2 returns false.
        /// </summary>
        private bool CheckBuildingsLevel(RestrictionsDef restriction)
        {
            if (restriction.mapItems != null)
            {
                const string clanHeadquarters = "clanHeadquarters";

                int minClanHqLvl;
                if (restriction.HasClanHeadquartersRestriction(out minClanHqLvl))
                {
                    int clanHqLvl = _clanManager.ClanHeadquartersLevel;

                    if (clanHqLvl < minClanHqLvl)
                        return false;
                }

                foreach (var itemType in restriction.mapItems)
                {
                    // The clanHeadquarters key is skipped here because it was already checked
                    // against the clan's level, not the player's own map items.
                    if ((itemType.Key != clanHeadquarters) && (_playerModel.GetMapItemLevel(itemType.Key) < itemType.Value))
                        return false;
                }
            }

            return true;
        }

        private bool CheckOpenCell(RestrictionsDef restriction)
        {
            if (restriction?.openCell != null)
                if (!_globalMapModel.IsCellOpen(restriction.openCell.id))
                    return false;
            
            return true;
        }

        /// <summary>
        /// The cell must be open and also have IsEverTakeover set. The open check runs first, so
        /// GetOpenCell is only reached for an open cell.
        /// </summary>
        private bool CheckCaptureCell(RestrictionsDef restriction)
        {
            if (restriction?.captureCell != null)
            {
                if (!_globalMapModel.IsCellOpen(restriction.captureCell.id))
                    return false;

                var cell = _globalMapModel.GetOpenCell(restriction.captureCell.id);
                if (!cell.IsEverTakeover)
                    return false;
            }
            return true;
        }

        private bool CheckClanLevel(RestrictionsDef restriction)
        {
            return !restriction.IsRestrictedWithClanLevel(_clanManager.GetCurrentLevel());
        }

        /// <summary>
        /// The entry is not evaluated now. It fires only on the next player or headquarters level
        /// change, and the caller can dispose it to stop watching.
        /// </summary>
        public IRestrictionEntry WatchRestriction(RestrictionsDef restriction)
        {
            var entry = new RestrictionEntry(restriction, _entries);
            _entries.AddLast(entry);
            return entry;
        }

        public void Dispose()
        {
            _playerModel.LevelChanged -= OnPlayerLevelChanged;
            _mapModel.HeadquartersLevelChanged -= OnHeadquartersLevelChanged;

            // Iterating over a copy is required because entry.Dispose removes the entry from
            // _entries, and changing a LinkedList while enumerating it throws
            // InvalidOperationException.
            foreach (var entry in new List<RestrictionEntry>(_entries))
            {
                entry.Dispose();
            }
            _entries.Clear();
        }

        private void CheckEntries()
        {
            // Next is cached before a possible Dispose, because Dispose unlinks the current node
            // from the list.
            var entryNode = _entries.First;
            while (entryNode != null)
            {
                var nextNode = entryNode.Next;
                var entry = entryNode.Value;

                if (IsRestrictionSatisfied(entry.Def))
                {
                    // Dispatch must come before Dispose, since Dispose clears the Satisfied
                    // handlers.
                    entry.DispatchSatisfied();
                    entry.Dispose();
                }

                entryNode = nextNode;
            }
        }

        void OnPlayerLevelChanged(int level)
        {
            CheckEntries();
        }

        void OnHeadquartersLevelChanged(int level)
        {
            CheckEntries();
        }

        /// <summary>
        /// This is a handle returned to the caller. It owns no state beyond its def, its Satisfied
        /// handlers and a reference to the manager's list, which it leaves on Dispose.
        /// </summary>
        private class RestrictionEntry : IRestrictionEntry, IDisposable
        {
            private readonly LinkedList<RestrictionEntry> _container;
            public readonly RestrictionsDef Def;

            public RestrictionEntry(RestrictionsDef def, LinkedList<RestrictionEntry> container)
            {
                Def = def;
                _container = container;
            }

            public event Action Satisfied;
            public void DispatchSatisfied()
            {
                Satisfied?.Invoke();
            }

            public void Dispose()
            {
                // Clearing the handlers makes any later DispatchSatisfied a no-op.
                // LinkedList.Remove returns false for an absent item, so repeated disposal is
                // harmless.
                Satisfied = null;
                _container.Remove(this);
            }
        }
    }
}
